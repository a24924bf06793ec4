/*
 * Builds a two-planet scene and animates it on each beat. A ringed planet (with the ring added as
 * its child) and a second planet with an orbiting moon are created once in the constructor.
 * BeatAction then maps beat types 1 to 6 to moves, squishes and face changes. The inherited
 * switchFlag carries over between calls, so planet1's tilt on beat 5 alternates direction from one
 * cycle to the next.
 */
using UnityEngine;

public class BGTopLayerScr10 : BGObjectsContainerX{
	
	private Planet planet1;
	private Planet planet2;
	private AnimObject ring1;
	private Satellite moon;
	private AnimObject moonSpr;
	
	public BGTopLayerScr10(Vector2 cSize):base(cSize){
		
		CalcBeatStrengthRangeFromOneTo(1.5f);
		
		planet1 = new Planet("pinkGas", true, 1, true);
		planet1.SetPosition(-55, 230);
		planet1.scale = 0.95f*hdScale;
		planet1.flipX = true;
		// Call this after scale, position and flip are final, so later beat moves have the
		// finished pose to work from.
		planet1.StoreInitialShapeAndPos();
		AddChild(planet1);
		
		planet2 = new Planet("earthLike", false, 2, false);
		planet2.SetPosition(55, -90);
		planet2.scale = 0.85f*hdScale;
		planet2.StoreInitialShapeAndPos();
		AddChild(planet2);
		
		ring1 = new AnimObject("bigRings2");
		ring1.SetColor(GamePlay.planetDkBlue);
		ring1.SetAlpha(0.75f);
		ring1.rotation = 0;
		ring1.elasticity = 0;
		ring1.scale = 1f;
		ring1.StoreInitialShapeAndPos();
		// The ring is parented to planet1, so any move or rotation of planet1 also carries the
		// ring.
		planet1.AddChild(ring1);
		
		// The moon orbits around planet2's position as it is at this moment, so planet2 must
		// already be placed.
		moon = new Satellite("greenMoon", planet2.GetPosition(), 130, 1.5f, 40, 0.1f, 2f, false, true, Futile.white);
		moonSpr = moon.AccessPuppetSprite();
		moonSpr.scale = 0.65f*hdScale;
		moonSpr.flipX = true;
		moonSpr.StoreInitialShapeAndPos();
		AddChild(moon);
		
		FSprite moonFace = new FSprite(GamePlay.moonWakeFace);
		moonFace.scale = 0.5f;
		moonFace.alpha = moonFaceOpac;
		moonFace.flipX = true;
		// The face is a child of the moon sprite, so it follows every move and scale applied to
		// moonSpr.
		moonSpr.AddChild(moonFace);
		
		switchFlag = false;
		
	}
	
	public override void BeatAction(int beatType, int songLev, float singleBeatTime, float parentYPos){
		// All durations are fractions of one beat. For example, a 0.5 s beat gives 0.45 s, 0.25 s
		// and 0.375 s.
		float motionTime = singleBeatTime*0.9f;
		float motionTime2 = singleBeatTime*0.5f;
		float motionTime3 = singleBeatTime*0.75f;
		switch(beatType){
			// Beats 1 and 5 swap which planet shows the awake face.
			case 1:
				ring1.RotateBy(-10, motionTime);
				planet1.SetFaceAwake();
				planet2.SetFaceAsleep();
				planet2.SquishXScaleTo(1.12f, motionTime);
				planet2.MoveBy(-6, 0, motionTime);
			break;
			case 2:
				moonSpr.MoveBy(0, 16, motionTime2);
				moonSpr.ScaleXAndY(0.8f, 1.2f, motionTime2);
				planet1.SquishXScaleTo(0.9f, motionTime2);
				planet1.MoveBy(0, 12, motionTime2);
				ring1.RotateBy(30, motionTime);
			break;
			case 3:
				ring1.RotateBy(-10, motionTime);
				planet2.SquishXScaleTo(1.12f, motionTime);
				planet2.MoveBy(6, 0, motionTime);
			break;
			case 4:
				moonSpr.MoveBy(0, 8, motionTime2);
				planet1.SquishXScaleTo(1.1f, motionTime2);
				planet1.MoveBy(0, -8, motionTime2);
				ring1.RotateBy(30, motionTime);
			break;
			case 5:
				planet1.SetFaceAsleep();
				planet2.SetFaceAwake();
				// The first beat 5 finds switchFlag false, so it takes the else branch and tilts
				// -12 and moves -10. The next beat 5 mirrors this with +12 and +10.
				if(switchFlag == true){
					planet1.RotateBy(12, motionTime3);
					planet1.MoveBy(10, 14, motionTime3);
					planet1.SquishXScaleTo(0.85f, motionTime3);
					ring1.RotateBy(30, motionTime);
				}else{
					planet1.RotateBy(-12, motionTime3);
					planet1.MoveBy(-10, 14, motionTime3);
					planet1.SquishXScaleTo(0.85f, motionTime3);
					ring1.RotateBy(-30, motionTime);
				}
				switchFlag = !switchFlag;
				moonSpr.SquishXScaleTo(1.2f, motionTime2);
			break;
			case 6:
				planet2.SquishXScaleTo(0.9f, motionTime3);
				planet2.MoveBy(0, 6, motionTime3);
			break;
		}
	}
	
}
