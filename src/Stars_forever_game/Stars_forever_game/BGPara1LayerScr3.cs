/*
 * Builds a background layer of eight tinted planets, two of them carrying a thin ring, and pulses
 * them on beats. Positions and scales come from parallel arrays indexed by planetArray order,
 * while the separate AddChild order decides drawing, with the cloudy planet at the back.
 * BeatAction squashes every planet wider and shorter on type 1, narrower and taller on type 3, and
 * widens it on type 5; other types do nothing.
 */
using UnityEngine;

public class BGPara1LayerScr3 : BGObjectsContainerX {

	private AnimObject[] planetArray;
	private AnimObject ring1, ring2;

	public BGPara1LayerScr3(Vector2 cSize):base(cSize) {

		CalcBeatStrengthRangeFromOneTo(1.1f);
		
		float[] xPositions = new float[] {28f, -82f, 110f, 79f, -123f, 160f, -90f, 117f};
		float[] yPositions = new float[] {-337f, -176f, -19f, 0f, 310f, -207f, 105f, 230f};
		float[] planetScale = new float[] {0.5f, 0.65f, 0.4f, 0.3f, 1f, 0.45f, 0.55f, 0.62f};


		AnimObject testStripeyBlue = new AnimObject("stripeyTexturedBG");
		AnimObject tealSoft = new AnimObject(GamePlay.softGas);
		AnimObject tealSoft2 = new AnimObject(GamePlay.softGas);
		AnimObject cloudyBlue = new AnimObject("cloudyLandmassBG");
		AnimObject purpleSoft = new AnimObject(GamePlay.softGas);
		AnimObject puppetRaspPurple = new AnimObject("patchyTexturedBG");
		AnimObject puppetRaspPat = new AnimObject("dottySwirlyBG");
		AnimObject dpBlueStripey = new AnimObject("stripeyTexturedBG");
		
		
		testStripeyBlue.SetColor(GamePlay.planetDkBlue);
		tealSoft.SetColor(GamePlay.planetDkBlue);
		tealSoft2.SetColor(GamePlay.planetPurple);
		cloudyBlue.SetColor(GamePlay.planetDkBlue);
		purpleSoft.SetColor(GamePlay.planetMaroon);
		puppetRaspPurple.SetColor(GamePlay.planetPurple);
		puppetRaspPat.SetColor(GamePlay.planetPurple);
		dpBlueStripey.SetColor(GamePlay.planetDkBlue);
		
		// This order must match the eight entries of each layout array: index 0 takes x 28, y
		// -337, scale 0.5.
		planetArray = new AnimObject[] {testStripeyBlue, tealSoft, tealSoft2, cloudyBlue, 
			 purpleSoft, puppetRaspPurple, puppetRaspPat, dpBlueStripey};
		
		
		AddChild(cloudyBlue);
		AddChild(testStripeyBlue);
		AddChild(tealSoft);
		AddChild(tealSoft2);
		AddChild(purpleSoft);
		AddChild(puppetRaspPurple);
		AddChild(puppetRaspPat);
		AddChild(dpBlueStripey);
		
		testStripeyBlue.rotation = 12;
		cloudyBlue.flipX = true;
		cloudyBlue.rotation = 8;
		
		// The bound of 8 is tied to the array lengths; adding a planet means extending all three
		// arrays and the bound.
		for(int x = 0; x < 8; x++) {
			AnimObject outs = planetArray[x];
			outs.SetPosition(xPositions[x],yPositions[x]);
			outs.scale = planetScale[x] * hdScale;
			outs.StoreInitialShapeAndPos();
		}
		
		
		ring1 = new AnimObject("thinRing");
		ring1.SetColor(GamePlay.planetDkerBlue);
		ring1.rotation = 45f;
		ring1.SetAlpha(0.784f);
		
		// Each ring is a child of its planet, so it takes on that planet's position and scale and
		// squashes with it on beats.
		puppetRaspPat.AddChild(ring1);
		ring1.StoreInitialShapeAndPos();
		
		ring2 = new AnimObject("thinRing");
		ring2.SetColor(GamePlay.planetPurple);
		ring2.rotation = -40f;
		ring2.SetAlpha(0.55f);
		dpBlueStripey.AddChild(ring2);
		ring2.StoreInitialShapeAndPos();
	}

	public override void BeatAction(int beatType, int songLev, float singleBeatTime, float parentYPos)	{
		//each inherited container re-writes this at runtime
		
		float tA = singleBeatTime * 0.95f;
		
		switch(beatType)
		{
		case 1:
		{
			foreach(AnimObject aSprite in planetArray) {
				aSprite.ScaleXAndY(1.03f, 0.97f, tA);
			}
			break;
		}
		case 3:
		{
			foreach(AnimObject aSprite in planetArray) {
				aSprite.ScaleXAndY(0.97f, 1.03f, tA);
			}
			break;
		}
		case 5:
		{
			foreach(AnimObject aSprite in planetArray) {
				// Uses three quarters of the tween time, e.g. a 0.5 s beat gives 0.356 s.
				aSprite.SquishXScaleTo(1.1f, tA * 0.75f);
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
