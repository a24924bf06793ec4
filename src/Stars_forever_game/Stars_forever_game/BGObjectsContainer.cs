using UnityEngine;

public class BGObjectsContainerX : FContainer {

	protected float hdScale;
	protected bool slowerDev;
	protected float screenWidth, screenHeight, contWidth, contHeight, moonFaceOpac = 0.55f;
	protected int sLevel;
	protected float normA, normM;
	protected int spriteTotal, lastBeat;
	protected bool switchFlag, RWBeatActive;

	public BGObjectsContainerX(Vector2 containerSize) {
		GamePlay sharedGamePlay = GamePlay.sharedGamePlay;
		hdScale = sharedGamePlay.hdScale;
		slowerDev = sharedGamePlay.olderDevice;
		screenWidth = Futile.screen.width;
		screenHeight = Futile.screen.height;
		contWidth = containerSize.x;
		contHeight = containerSize.y;
	}

	protected void CalcBeatStrengthRangeFromOneTo(float animIntensityLimit) {
		//use this to adjust up and down the scale of anims per big animIntensityLimit? etc
		float upLimit = 18f;
		normA = (upLimit - animIntensityLimit) / (upLimit - 1f);
		normM = 1 - normA;
	}

	protected FAtlasElement GetPlanetFaceWithID(int pID) {
		//a zero ID picks a random face between 1 and 3 inclusive
		if(pID == 0) {
			pID = RXRandom.Int(3) + 1;
		}
		if(IsPlanetAwake()) {
			return Futile.atlasManager.GetElementWithName("wakeFace" + pID);
		}
		return Futile.atlasManager.GetElementWithName("sleepFace" + pID);
	}

	protected bool IsPlanetAwake() {
		if(sLevel >= 12) {
			if(sLevel >= 16 || RXRandom.Int(2) == 1) {
				return true;
			}
			return false;
		}
		return false;
	}

	public virtual void BeatAction(int beatType, int songLev, float singleBeatTime, float parentYPos)	{
		//each inherited container re-writes this at runtime
	}



}
