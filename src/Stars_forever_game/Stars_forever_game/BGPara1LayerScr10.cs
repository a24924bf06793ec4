/*
 * Builds a background layer of three tinted planets and makes them react to beats. Beat types 1
 * and 3 squash each planet's width, alternating direction from one planet to the next, and types 5
 * and 6 make every other planet hop. The shared switchFlag flips once per planet, so with three
 * planets it ends each beat inverted, and each planet's response alternates from beat to beat.
 */
using UnityEngine;

public class BGPara1LayerScr10 : BGObjectsContainerX {
	private AnimObject[] pArray;
	
	public BGPara1LayerScr10(Vector2 cSize) : base(cSize) {
		
		CalcBeatStrengthRangeFromOneTo(1.3f);
		
		AnimObject softGasPlanet = new AnimObject(GamePlay.softGas);
		softGasPlanet.SetPosition(142f, 90f);
		softGasPlanet.scale = 0.74f * hdScale;
		softGasPlanet.StoreInitialShapeAndPos();
		softGasPlanet.SetColor(GamePlay.planetDkerBlue);
		
		AnimObject stripeyPlanet = new AnimObject("stripeyTexturedBG");
		stripeyPlanet.SetPosition(-132f, 250f);
		stripeyPlanet.scale = 0.7f * hdScale;
		stripeyPlanet.SetColor(GamePlay.planetDkerBlue);
		stripeyPlanet.StoreInitialShapeAndPos();
		
		AnimObject cloudyPlanet = new AnimObject("cloudyLandmassBG");
		cloudyPlanet.SetPosition(-68f, -214f);
		cloudyPlanet.SetColor(GamePlay.planetDkBlue);
		cloudyPlanet.scale = 0.64f * hdScale;
		cloudyPlanet.StoreInitialShapeAndPos();
		
		AddChild(softGasPlanet);
		AddChild(stripeyPlanet);
		AddChild(cloudyPlanet);
		
		pArray = new AnimObject[] {softGasPlanet, stripeyPlanet, cloudyPlanet};
	}
	
	public override void BeatAction(int beatType, int songLev, float singleBeatTime, float parentYPos)	{
		//each inherited container re-writes this at runtime
		float wX = (songLev * normM) + normA;
		// Mirrors wX around 1, so wX 1.2 gives 0.8 and neighbouring planets squash opposite ways.
		float wYReverse = 2 - wX;
		// Tweens run for 95% of a beat, e.g. a 0.5 s beat gives 0.475 s.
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
