/*
 * Builds a background layer of seven planets, all tinted the same dark blue, and pulses them
 * together on beat types 2, 4 and 5, ignoring the rest. Layout arrays are indexed by pArray order;
 * the dotty planet is index 0 but is added last, so it draws on top.
 */
using UnityEngine;

public class BGPara1LayerScr4 : BGObjectsContainerX {
	
	private AnimObject[] pArray;
	
	
	public BGPara1LayerScr4 (Vector2 cSize) : base(cSize) {
		
		CalcBeatStrengthRangeFromOneTo(1.1f);
		
		float[] xPositions = new float[] {136f, 22f, -158f, 49.45f, 112f, -85.3f, 91.25f};
		float[] yPositions = new float[] {196f, -242f, -123f, 18.7f, -156f, 116f, 160.35f};
		float[] planetScale = new float[] {0.82f, 0.44f, 0.56f, 0.54f, 0.52f, 0.34f, 0.35f};

		
		FAtlasElement prBlueSoftGasInner = GamePlay.softGas;
		AnimObject dpbtexturedPattern = new AnimObject("dottySwirlyBG");
		AnimObject prSoftGasPurple = new AnimObject(prBlueSoftGasInner);
		AnimObject prSoftGasCyan = new AnimObject(prBlueSoftGasInner);
		AnimObject testStripeyBlue = new AnimObject("testStripeyBG");
		AnimObject prSoftGasPurple2 = new AnimObject(prBlueSoftGasInner);
		AnimObject prSoftGasCyan2 = new AnimObject(prBlueSoftGasInner);
		AnimObject prSoftGasPurple3 = new AnimObject(prBlueSoftGasInner);
		
		AddChild(prSoftGasPurple);
		AddChild(prSoftGasCyan);
		AddChild(testStripeyBlue);
		AddChild(prSoftGasPurple2);
		AddChild(prSoftGasCyan2);
		AddChild(prSoftGasPurple3);
		AddChild(dpbtexturedPattern);
		
		pArray = new AnimObject[7];
		pArray[0] = dpbtexturedPattern;
		pArray[1] = prSoftGasPurple;
		pArray[2] = prSoftGasCyan;
		pArray[3] = testStripeyBlue;
		pArray[4] = prSoftGasPurple2;
		pArray[5] = prSoftGasCyan2;
		pArray[6] = prSoftGasPurple3;
		
		// The loop bound of 7 matches pArray and the three layout arrays; they must grow together.
		for(int x = 0; x < 7; x++) {
			AnimObject outs = pArray[x];
			outs.SetColor(GamePlay.planetDkBlue);
			outs.SetPosition(xPositions[x],yPositions[x]);
			outs.scale = planetScale[x] * hdScale;
			outs.StoreInitialShapeAndPos();
		}
		switchFlag = false;
	}
	
	public override void BeatAction(int beatType, int songLev, float singleBeatTime, float parentYPos)	{
		
		// Tween time is 90% of a beat, shorter than the 95% the other layers use.
		float tA = singleBeatTime * 0.9f;
		
		switch(beatType)
		{
		case 2:
		{
			foreach(AnimObject aSprite in pArray) {
				// Type 2 stretches wide and short and type 4 does the reverse, so alternating
				// those beats rocks each planet between the two shapes.
				aSprite.ScaleXAndY(1.05f, 0.95f, tA);
			}
			break;
		}
		case 4:
		{
			foreach(AnimObject aSprite in pArray) {
				aSprite.ScaleXAndY(0.95f, 1.05f, tA);
			}
			break;
		}
		case 5:
		{
			foreach(AnimObject aSprite in pArray) {
				aSprite.SquishXScaleTo(1.1f, tA);
			}
			break;
		}
		default:
		{
			break;
		}
		}
		
	}


}
