/*
 * Builds a background layer of five tinted planets plus a thin ring attached to the cloudy planet,
 * then animates them on beats. Beat types 1 and 3 squash planet widths alternately around 1, and
 * type 1 also turns the ring; types 5 and 6 hop every other planet. Because switchFlag toggles
 * once per planet and there are five, its value is inverted after each beat, so the planets' and
 * the ring's directions swap on the next beat.
 */
using UnityEngine;

public class BGPara1LayerScr11 : BGObjectsContainerX {
	private AnimObject p5Ring;
	private AnimObject[] pArray;
	
	public BGPara1LayerScr11(Vector2 cSize) : base(cSize) {
		
		CalcBeatStrengthRangeFromOneTo(1.1f);
		
		AnimObject stripeyPlanet = new AnimObject("stripeyTexturedBG");
		stripeyPlanet.SetColor(GamePlay.planetDkerBlue);
		stripeyPlanet.SetPosition(98f, 241f);
		stripeyPlanet.scale = 0.5f * hdScale;
		stripeyPlanet.StoreInitialShapeAndPos();
		AddChild(stripeyPlanet);
		
		AnimObject softGasPlanet = new AnimObject(GamePlay.softGas);
		softGasPlanet.SetColor(GamePlay.planetDkBlue);
		softGasPlanet.SetPosition(39f, 63f);
		softGasPlanet.scale = 0.65f * hdScale;
		softGasPlanet.StoreInitialShapeAndPos();
		AddChild(softGasPlanet);
		
		AnimObject patchyPlanet = new AnimObject("patchyTexturedBG");
		patchyPlanet.SetColor(GamePlay.planetDkerBlue);
		patchyPlanet.SetPosition(-112f, -117f);
		patchyPlanet.scale = 0.45f * hdScale;
		patchyPlanet.StoreInitialShapeAndPos();
		AddChild(patchyPlanet);
		
		AnimObject dottyPlanet = new AnimObject("dottySwirlyBG");
		dottyPlanet.SetColor(GamePlay.planetDkerBlue);
		dottyPlanet.SetPosition(-105f, 175f);
		dottyPlanet.scale = 0.54f * hdScale;
		dottyPlanet.StoreInitialShapeAndPos();
		AddChild(dottyPlanet);
		
		AnimObject cloudyPlanet = new AnimObject("cloudyLandmassBG");
		cloudyPlanet.SetColor(GamePlay.planetDkBlue);
		cloudyPlanet.SetPosition(143f, -156f);
		cloudyPlanet.scale = 0.62f * hdScale;
		cloudyPlanet.StoreInitialShapeAndPos();
		AddChild(cloudyPlanet);
		
		p5Ring = new AnimObject("thinRing");
		p5Ring.rotation = -56f;
		p5Ring.SetColor(GamePlay.planetDkBlue);
		p5Ring.opacity = 100f;
		p5Ring.StoreInitialShapeAndPos();
		// As a child of cloudyPlanet, the ring follows that planet's position, scale and squash
		// rather than being placed on its own.
		cloudyPlanet.AddChild(p5Ring);
		
		pArray = new AnimObject[] {stripeyPlanet, softGasPlanet, patchyPlanet, dottyPlanet, cloudyPlanet};
	}
	
	public override void BeatAction(int beatType, int songLev, float singleBeatTime, float parentYPos)	{
		float wX = (songLev * normM) + normA;
		float wYReverse = 2 - wX;
		float t = singleBeatTime * 0.95f;
		
		if(beatType == 1 || beatType == 3) {
			foreach(AnimObject pPart in pArray) {
				if(switchFlag) {
					pPart.SquishXScaleTo(wX, t);
				} else {
					pPart.SquishXScaleTo(wYReverse, t);
				}
				
				switchFlag = !switchFlag;
			}
			// This runs after the loop, so the flag here is the inverted start value; with wX 1.1
			// the ring turns 4.4 degrees one way this beat and the other way on the next.
			if(beatType == 1) {
				if(switchFlag) {
					p5Ring.RotateBy(4f * wX, t);
				} else {
					p5Ring.RotateBy(-4f * wX, t);
				}
			}
		} else if(beatType == 5 || beatType == 6) {
			float wY = 6f * wX;
			foreach(AnimObject pPart in pArray) {
				if(switchFlag) {
					pPart.MoonHopWithHeight(wY,t,wX);
				}
				switchFlag = !switchFlag;
			}
		}
		
	}
}
