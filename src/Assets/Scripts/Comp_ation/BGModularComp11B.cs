/*
 * Places a two-planet scene where each planet has its own orbiting moon, and animates the scene in
 * a fixed beat order. The constructor fixes faces onto both planets. It also adds sleeping faces
 * on the two moon sprites, which BeatAction switches to the waking image and back. A lastBeat
 * guard drops beat types that repeat or go backward before beat 4. Beats 2 and 4 shift the planets
 * sideways by equal and opposite amounts, so each planet's net sideways shift over those two beats
 * is zero.
 */
using UnityEngine;

public class BGTopLayerScr11 : BGObjectsContainerX{
	
	private AnimObject planet1;
	private AnimObject planet2;
	private Satellite p1Moon;
	private AnimObject p1MoonSpr;
	private Satellite p2Moon;
	private AnimObject p2MoonSpr;
	
	private FSprite face1;
	private FSprite face2;
	
	public BGTopLayerScr11(Vector2 cSize):base(cSize){
		
		planet1 = new AnimObject("bigOrangeCratered");
		planet1.SetPosition(118, 170);
		planet1.scale = 0.8f*hdScale;
		planet1.flipX = true;
		planet1.StoreInitialShapeAndPos();
		AddChild(planet1);
		
		planet2 = new AnimObject("greenGas");
		planet2.SetPosition(-56, -64);
		planet2.scale = 1f*hdScale;
		planet2.StoreInitialShapeAndPos();
		AddChild(planet2);
		
		// The moon orbits planet1's current position, so planet1 has to be placed before this.
		p1Moon = new Satellite("mauveMoon", planet1.GetPosition(), 
			146f, 1.3477f, 30f, 0.4f, 0f, 
			false, false, Color.white);
		
		p1MoonSpr = p1Moon.AccessPuppetSprite();
		p1MoonSpr.scale = 0.72f*hdScale;
		p1MoonSpr.flipX = true;
		p1MoonSpr.StoreInitialShapeAndPos();
		AddChild(p1Moon);
		
		p2Moon = new Satellite("blueMoonL", planet2.GetPosition(), 
			130f, 1.2f, -30f, 0.4f, 180f, 
			false, false, Color.white);
		
		p2MoonSpr = p2Moon.AccessPuppetSprite();
		p2MoonSpr.scale = 0.68f*hdScale;
		p2MoonSpr.StoreInitialShapeAndPos();
		AddChild(p2Moon);
		
		FSprite moonFace = new FSprite("wakeFace2");
		moonFace.scale = 0.5f;
		planet1.AddChild(moonFace);
		
		FSprite moonFace2 = new FSprite("wakeFace3");
		moonFace2.scale = 0.5f;
		planet2.AddChild(moonFace2);
		
		// These two face sprites are kept in fields because BeatAction swaps their element between
		// the sleep and wake images.
		face1 = new FSprite(GamePlay.moonSleepFace);
		face1.scale = 0.5f;
		face1.alpha = moonFaceOpac;
		p1MoonSpr.AddChild(face1);
		face2 = new FSprite(GamePlay.moonSleepFace);
		face2.scale = 0.5f;
		face2.alpha = moonFaceOpac;
		p2MoonSpr.AddChild(face2);
		
		// Both planets have xMoveElastic turned off, and their sideways moves on beats 2 and 4
		// depend on that setting.
		planet2.xMoveElastic = false;
		planet1.xMoveElastic = false;
		lastBeat = 0;
		switchFlag = false;
	}
	public override void BeatAction(int beatType, int songLev, float singleBeatTime, float parentYPos){
		// Beats 1 to 4 record themselves in lastBeat, while 5 and 6 do not. Until lastBeat reaches
		// 4, a beat type at or below it is skipped. For example, with lastBeat 2, a beat 1 or 2 is
		// ignored and beat 3 runs. Once lastBeat is 4 nothing is skipped, and beat 1 starts the
		// count again.
		if(lastBeat < 4 && beatType <= lastBeat){
			return;
		}
		float motionTime = singleBeatTime*0.95f;
		float motionTime2 = singleBeatTime*0.45f;
		float motionTime3 = singleBeatTime*0.3f;
		switch(beatType){
			case 1:
				planet2.SquishXScaleTo(1.075f, motionTime3);
				planet1.SquishXScaleTo(1.075f, motionTime3);
				p1MoonSpr.MoveBy(0, 15, motionTime2);
				p1MoonSpr.ScaleXAndY(0.8f, 1.2f, motionTime2);
				face1.element = GamePlay.moonWakeFace;
				lastBeat = beatType;
			break;
			case 2:
				// Two MoveBy calls with different durations: the 16 px rise uses the shorter
				// motionTime2 and the 18 px shift uses the nearly full-beat motionTime.
				planet2.MoveBy(0, 16, motionTime2);
				planet2.MoveBy(18, 0, motionTime);
				planet2.SquishXScaleTo(0.9f, motionTime2);
				planet1.MoveBy(0, 16, motionTime2);
				planet1.MoveBy(-18, 0, motionTime);
				planet1.SquishXScaleTo(0.9f, motionTime2);
				p1MoonSpr.MoveBy(0, 6, motionTime2);
				p1MoonSpr.ScaleXAndY(0.9f, 1.1f, motionTime2);
				// Moon 1 wakes on beat 1 and sleeps again on beat 2, and beats 3 and 4 do the same
				// for moon 2.
				face1.element = GamePlay.moonSleepFace;
				lastBeat = beatType;
			break;
			case 3:
				planet2.SquishXScaleTo(1.05f, motionTime3);
				planet1.SquishXScaleTo(1.05f, motionTime3);
				p2MoonSpr.MoveBy(0, 15, motionTime2);
				p2MoonSpr.ScaleXAndY(0.8f, 1.2f, motionTime2);
				face2.element = GamePlay.moonWakeFace;
				lastBeat = beatType;
			break;
			case 4:
				planet2.MoveBy(0, 16, motionTime2);
				// These are the mirror of beat 2's sideways shifts. Planet2 moves -18 here after
				// +18, and planet1 moves +18 after -18.
				planet2.MoveBy(-18, 0, motionTime);
				planet2.SquishXScaleTo(0.9f, motionTime2);
				planet1.MoveBy(0, 16, motionTime2);
				planet1.MoveBy(18, 0, motionTime);
				planet1.SquishXScaleTo(0.9f, motionTime2);
				p2MoonSpr.MoveBy(0, 6, motionTime2);
				p2MoonSpr.ScaleXAndY(0.9f, 1.1f, motionTime2);
				face2.element = GamePlay.moonSleepFace;
				lastBeat = beatType;
			break;
			// Beats 5 and 6 leave lastBeat untouched, so they never change which later beats the
			// guard lets through.
			case 5:
				planet1.SquishXScaleTo(1.15f, motionTime2);
				planet2.SquishXScaleTo(1.15f, motionTime2);
			break;
			case 6:
				p1MoonSpr.SquishXScaleTo(0.8f, motionTime2);
				p2MoonSpr.SquishXScaleTo(0.8f, motionTime2);
			break;
		}
	}
	
}
