/*
 * Builds a background layer of one dotty planet and four soft-gas planets in two blues, and
 * animates them on beats. Beat types 1 and 3 alternate width squashes between wX and 2 - wX, and
 * types 5 and 6 lift alternate planets. Any other beat type leaves the layer still.
 */
using UnityEngine;

public class BGPara1LayerScr12 : BGObjectsContainerX {
	private AnimObject[] pArray;
	
	public BGPara1LayerScr12(Vector2 cSize) : base(cSize) {
		
		CalcBeatStrengthRangeFromOneTo(1.1f);
		
		AnimObject dottyPlanet = new AnimObject("dottySwirlyBG");
		dottyPlanet.SetColor(GamePlay.planetDkBlue);
		dottyPlanet.SetPosition(-119f, 193f);
		dottyPlanet.scale = 0.82f * hdScale;
		dottyPlanet.StoreInitialShapeAndPos();
		AddChild(dottyPlanet);
		
		AnimObject softGasPlanet1 = new AnimObject(GamePlay.softGas);
		softGasPlanet1.SetColor(GamePlay.planetDkerBlue);
		softGasPlanet1.SetPosition(176f, -78f);
		softGasPlanet1.scale = 0.44f * hdScale;
		softGasPlanet1.StoreInitialShapeAndPos();
		AddChild(softGasPlanet1);
		
		AnimObject softGasPlanet2 = new AnimObject(GamePlay.softGas);
		softGasPlanet2.SetColor(GamePlay.planetDkBlue);
		softGasPlanet2.SetPosition(-43f, -211f);
		softGasPlanet2.scale = 0.56f * hdScale;
		softGasPlanet2.StoreInitialShapeAndPos();
		AddChild(softGasPlanet2);
		
		AnimObject softGasPlanet3 = new AnimObject(GamePlay.softGas);
		softGasPlanet3.SetColor(GamePlay.planetDkBlue);
		softGasPlanet3.SetPosition(51f, 130f);
		softGasPlanet3.scale = 0.54f * hdScale;
		softGasPlanet3.StoreInitialShapeAndPos();
		AddChild(softGasPlanet3);
		
		AnimObject softGasPlanet4 = new AnimObject(GamePlay.softGas);
		softGasPlanet4.SetColor(GamePlay.planetDkerBlue);
		softGasPlanet4.SetPosition(-167f, 78f);
		softGasPlanet4.scale = 0.42f * hdScale;
		softGasPlanet4.StoreInitialShapeAndPos();
		AddChild(softGasPlanet4);
		
		// Order here sets the alternation pattern, not draw order; with five entries switchFlag
		// ends each beat inverted, so every planet swaps squash direction and hop turn on the next
		// beat.
		pArray = new AnimObject[] {dottyPlanet, softGasPlanet1, softGasPlanet2, softGasPlanet3, softGasPlanet4};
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
		} else if(beatType == 5 || beatType == 6) {
			// Hop height is six times the beat strength, e.g. wX 1.05 gives 6.3.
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
