/*
 * Builds a static background of six tinted planet and ring sprites plus two moons created through
 * Satellite, each with a sleeping-face sprite on top. Layout comes from parallel position and
 * scale arrays walked by a running index. Only the two moon sprites animate: BeatAction maps beat
 * types 1, 2, 4 and 5 to small scale tweens and vertical nudges, and ignores every other type.
 */
using UnityEngine;

public class BGPara1LayerScr2 : BGObjectsContainerX {

	private AnimObject moon1Spr, moon2Spr;

	public BGPara1LayerScr2(Vector2 cSize) : base (cSize) {
		
		switchFlag = false;
		
		FAtlasElement stripeyGas = Futile.atlasManager.GetElementWithName("stripeyGasBG");
		FSprite deepBluestripeyGasPlanet = new FSprite(stripeyGas);
		FSprite maroonstripeyPlanet = new FSprite("testStripeyBG");
		FSprite tealSoftPlanet = new FSprite(GamePlay.softGas);
		FSprite dDpBlueThinRing = new FSprite("thinRing");
		FSprite puptexturedpat = new FSprite("dottySwirlyBG");
		FSprite dPuppetSteel = new FSprite(stripeyGas);
		
		// Walks the three arrays in step with the sprite setup below. Entry 3 belongs to the ring,
		// which skips it and copies the dotty planet instead, so entries 3 and 4 match and the
		// index must still advance past it.
		int x = 0;
		float[] xPositions = new float[] {-98.25f, 77f, 132f, -119.45f, -119.45f, 170.05f};
		float[] yPositions = new float[] {-189f, -331f, -48.1f, 114f, 114f, 199.15f};
		float[] planetScale = new float[] {0.8f, 1f, 1f, 0.76f, 0.76f, 0.7f};
		
		deepBluestripeyGasPlanet.x = xPositions[x];
		deepBluestripeyGasPlanet.y = yPositions[x];
		deepBluestripeyGasPlanet.scale = planetScale[x] * hdScale;
		deepBluestripeyGasPlanet.color = GamePlay.planetDkBlue;
		x++;
		maroonstripeyPlanet.x = xPositions[x];
		maroonstripeyPlanet.y = yPositions[x];
		maroonstripeyPlanet.scale = planetScale[x] * hdScale;
		maroonstripeyPlanet.color = GamePlay.planetMaroon;
		x++;
		tealSoftPlanet.x = xPositions[x];
		tealSoftPlanet.y = yPositions[x];
		tealSoftPlanet.scale = planetScale[x] * hdScale;
		tealSoftPlanet.color = GamePlay.planetTeal;
		x++;
		dDpBlueThinRing.rotation = 160f;
		dDpBlueThinRing.alpha = 0.75f;
		dDpBlueThinRing.color = GamePlay.planetDkerBlue;
		x++;
		puptexturedpat.x = xPositions[x];
		puptexturedpat.y = yPositions[x];
		puptexturedpat.scale = planetScale[x] * hdScale;
		puptexturedpat.color = GamePlay.planetPurple;
		x++;
		dPuppetSteel.x = xPositions[x];
		dPuppetSteel.y = yPositions[x];
		dPuppetSteel.scale = planetScale[x] * hdScale;
		dPuppetSteel.color = GamePlay.planetDkBlue;
		x++;
		
		//rings
		dDpBlueThinRing.x = puptexturedpat.x;
		dDpBlueThinRing.y = puptexturedpat.y;
		dDpBlueThinRing.scale = puptexturedpat.scale;
		
		AddChild(deepBluestripeyGasPlanet);
		AddChild(maroonstripeyPlanet);
		AddChild(tealSoftPlanet);
		AddChild(puptexturedpat);
		AddChild(dDpBlueThinRing);
		AddChild(dPuppetSteel);

		//make moon 1
		Satellite moonY = new Satellite("crateredMoonBG", deepBluestripeyGasPlanet.GetPosition(),90,0.4f,-10f,0.3f,0,false,false,GamePlay.moonLtBlue);
		// The returned sprite is what BeatAction tweens; the face is added as its child so it
		// follows every squash and move.
		moon1Spr = moonY.AccessPuppetSprite();
		moon1Spr.scale = 0.5f * hdScale;
		moon1Spr.StoreInitialShapeAndPos();
		AddChild(moonY);

		FSprite moonface1Block = new FSprite(GamePlay.moonSleepFace);

		moonface1Block.scale = 0.5f;
		moonface1Block.alpha = 0.7f;
		moon1Spr.AddChild(moonface1Block);
		
		//make moon 2

		Satellite moon2 = new Satellite("patchyMoonBG", maroonstripeyPlanet.GetPosition(),120,0.35f,-8f,0.25f, 180f,true, true, GamePlay.moonRose);
		moon2Spr = moon2.AccessPuppetSprite();
		moon2Spr.scale = 0.54f * hdScale;
		moon2Spr.StoreInitialShapeAndPos();
		AddChild(moon2);
		
		
		FSprite moonface2Block = new FSprite(GamePlay.moonSleepFace);
		moonface2Block.scale = 0.43f;
		moonface2Block.alpha = 0.7f;
		moon2Spr.AddChild(moonface2Block);

	}
	
	public override void BeatAction(int beatType, int songLev, float singleBeatTime, float parentYPos)	{
		
		//use tweens to keep frame rate isolation
		float wT = singleBeatTime * 0.95f; 
		// About two beats long, so the moves that use it keep easing into the following beat.
		float wT2 = singleBeatTime * 1.9f;

		switch(beatType)
		{
		case 1:
		{
			// Moon 1 drops 6 here and rises 6 on beat type 5, and moon 2 rises 3 here and drops 3
			// on type 2, so equal counts of those beats leave the moons where they started.
			moon1Spr.MoveBy(0,-6,wT2);
			moon2Spr.SquishXScaleTo(0.95f,wT);
			moon2Spr.MoveBy(0,3,wT);
			break;
		}
		case 2:
		{
			moon1Spr.SquishXScaleTo(1.1f,wT);
			moon2Spr.MoveBy(0,-3,wT2);
			break;
		}
		case 4:
		{
			moon1Spr.SquishXScaleTo(0.9f,wT);
			moon2Spr.SquishXScaleTo(1.05f,wT);
			break;
		}
		case 5:
		{
			moon1Spr.SquishXScaleTo(0.9f,wT);
			moon1Spr.MoveBy(0,6,wT);
			moon2Spr.SquishXScaleTo(0.95f,wT);
			break;
		}
		default:
		{
			break;
		}
		}
		
	}
}
