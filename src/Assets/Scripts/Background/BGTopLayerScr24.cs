/*
 * Builds a layer of two gas planets, a ring attached to the upper planet, one moon orbiting the
 * lower planet's starting point and sixteen drifting asteroids, then animates them by beat type.
 * Beats 2 and 4 swing the ring 8 degrees either side of an offset that each beat 5 steps by -45.
 * The moon's face wakes on beat 2 and sleeps on beat 3. RWBeatActive pairs a planet face toggle on
 * beat 5 with the toggle back on the next beat 1. BeatAction has no ordering check, so every beat
 * type runs whenever it arrives.
 */
using UnityEngine;

public class BGTopLayerScr24 : BGObjectsContainerX
{
	private Planet planet1;
	private Planet planet2;
	private AnimObject planetRing;
	
	private Satellite p1moon1;
	private AnimObject p1moon1Spr;
	private FSprite singleMoonFace;
	
	/// <summary>
	/// This is the accumulated ring angle offset. It drops by 45 on each beat 5 and wraps so that
	/// it stays between -180 and 135.
	/// </summary>
	private float ringAdditionalRot;

	private AnimObject[] astArray;
	
	#region UpdateAndCons
	public BGTopLayerScr24(Vector2 cSize): base(cSize)
	{
		CalcBeatStrengthRangeFromOneTo(1.4f);
		
		ringAdditionalRot = 0;
		
		planet1 = new Planet("tealGas", IsPlanetAwake(), 0, false);
		
		Vector2 planetpos1 = new Vector2(-75f, -80f);
		planet1.SetPosition(planetpos1);
		planet1.scale = 0.88f * hdScale;
		
		Vector2 planetpos2 = new Vector2(80f, 180);
		planet2 = new Planet("orangeGas", IsPlanetAwake(), 0, true);
		planet2.SetPosition(planetpos2);
		planet2.scale = 0.94f * hdScale;
		
		planetRing = new AnimObject("bigRings2");
		planetRing.SetColorRGB(0.765f, 0.698f, 0.569f);
		planetRing.rotation = 8;
		planetRing.alpha = 0.75f;
		planetRing.elasticity = 0;
		// The ring is a child of planet2, so it follows that planet's position, scale and
		// rotation.
		planet2.AddChild(planetRing);

		// The orbit centre is a copy of planet1's position at this moment, so later moves of
		// planet1 do not shift it.
		p1moon1 = new Satellite("mauveMoon", planet1.GetPosition(), 120, 0.6f, 20f, 0.15f, 60f, false, true, Color.white);
		p1moon1Spr = p1moon1.AccessPuppetSprite();
		p1moon1Spr.scale = 0.7f * hdScale;
		p1moon1Spr.StoreInitialShapeAndPos();
		
		float faceOpac = 0.55f;
		
		singleMoonFace = new FSprite(GamePlay.moonSleepFace);
		singleMoonFace.scale = 0.5f;
		singleMoonFace.alpha = faceOpac;
		
		p1moon1Spr.AddChild(singleMoonFace);
		
		// The add order sets the draw order, so the moon is drawn above both planets.
		AddChild(planet1);
		AddChild(planet2);
		AddChild(p1moon1);
		
		planet1.elasticity = 0.75f;
		planet2.elasticity = 1.1f;

		planet1.StoreInitialShapeAndPos();
		planet2.StoreInitialShapeAndPos();
		planetRing.StoreInitialShapeAndPos();
		
		// This holds a type per asteroid. Types 4 to 9 pick asteroidb4 to asteroidb9, and 3 or any
		// other value falls through to asteroidb3.
		int[] theAsteroidTypes = new int[]{8,4,3,9,7,7,6,6,4,4,5,5,3,9,8,3};
		float[] theAsteroidXs = new float[]{-24f, -235.35f, -173.3f, -208.95f, -126.4f, 75.65f, 125.05f, -58.95f, 130.5f, 39.35f, -161.7f, 166.8f, 18.9f, -98.1f, 207f, -98.1f};
		float[] theAsteroidYs = new float[]{278.15f, 188.3f, 184.95f, 174.95f, 206.6f, 307.95f, 306.55f, 249.7f, 331.35f, 282.05f, 217.45f, 330.2f, 300.8f, 266.25f, 346.85f, 222.45f};
		
		astArray = new AnimObject[16];
		
		FAtlasManager a = Futile.atlasManager;
		FAtlasElement ae2 = a.GetElementWithName("asteroidb3");
		FAtlasElement ae3 = a.GetElementWithName("asteroidb4");
		FAtlasElement ae4 = a.GetElementWithName("asteroidb5");
		FAtlasElement ae5 = a.GetElementWithName("asteroidb6");
		FAtlasElement ae6 = a.GetElementWithName("asteroidb7");
		FAtlasElement ae7 = a.GetElementWithName("asteroidb8");
		FAtlasElement ae8 = a.GetElementWithName("asteroidb9");
		
		for (int i = 0 ; i < 16; i++)
		{
			AnimObject as2;
			
			switch(theAsteroidTypes[i])
			{
			case 4:
				as2 = new AnimObject(ae3);
				break;
			case 5:
				as2 = new AnimObject(ae4);
				break;
			case 6:
				as2 = new AnimObject(ae5);
				break;
			case 7:
				as2 = new AnimObject(ae6);
				break;
			case 8:
				as2 = new AnimObject(ae7);
				break;
			case 9:
				as2 = new AnimObject(ae8);
				break;
			default:
				as2 = new AnimObject(ae2);
				break;
			}
			
			// Every asteroid starts 500 below its table y.
			as2.SetPosition(theAsteroidXs[i],theAsteroidYs[i]-500);
			
			// The drift step is 5 plus RXRandom.Float(9), and the y step is 0.3 of it; for
			// example, r of 10 drifts by (10, 3).
			float r = RXRandom.Float(9) + 5;
			as2.DriftWithStep(r,r*0.3f);
			
			AddChild(as2);
			
			astArray[i] = as2;
		}
		
		RWBeatActive = false;
	}
	
	#endregion
	public override void BeatAction(int beatType, int songLev, float singleBeatTime, float parentYPos) 
	{
		
		float levelMod = (songLev * normM) + normA;
		float animSquishFullbeatTiming = singleBeatTime * 0.9f;
		float animSquishHalfbeatTiming = singleBeatTime * 0.42f;

		// The flap amount is 0.2 of levelMod, for example 0.2 at levelMod 1, and the cases below
		// add it to or subtract it from their squish bases.
		float animFlapAmountFullBeat = 0.2f * levelMod;
		switch (beatType)
		{
		case 1:
			if (RWBeatActive) 
			{
				planet1.ToggleFace();
				planet2.ToggleFace();
				RWBeatActive = false;				
			}
		
			p1moon1Spr.SquishXScaleTo(1-0.05f, animSquishHalfbeatTiming);
			break;
		case 2:

			// The ring targets -8 plus the offset here and +8 plus the offset on beat 4, swinging
			// 16 degrees about the current offset.
			planetRing.RotateTo(-8 + ringAdditionalRot, animSquishFullbeatTiming);
			planet2.SquishXScaleTo(0.85f + animFlapAmountFullBeat, animSquishFullbeatTiming);
			planet1.SquishXScaleTo(0.9f + animFlapAmountFullBeat, animSquishFullbeatTiming);
		
			// The moon shows its wake face for beat 2 only; beat 3 puts the sleep face back.
			singleMoonFace.element = GamePlay.moonWakeFace;
			p1moon1Spr.MoveBy(0, 15, animSquishFullbeatTiming);
			p1moon1Spr.SquishXScaleTo(1.1f-animFlapAmountFullBeat, animSquishHalfbeatTiming);
			break;
		case 3:
			singleMoonFace.element = GamePlay.moonSleepFace;
			p1moon1Spr.SquishXScaleTo(0.85f+animFlapAmountFullBeat, animSquishHalfbeatTiming);
			break;
		case 4:
			planet1.SquishXScaleTo(0.85f + animFlapAmountFullBeat, animSquishFullbeatTiming);
			planetRing.RotateTo(8 + ringAdditionalRot, animSquishFullbeatTiming);
			planet2.SquishXScaleTo(0.9f + animFlapAmountFullBeat, animSquishFullbeatTiming);
			p1moon1Spr.MoveBy(0, 5, animSquishFullbeatTiming);
			p1moon1Spr.SquishXScaleTo(1.1f-animFlapAmountFullBeat, animSquishHalfbeatTiming);
			
			break;
		case 5:

			if (!RWBeatActive) 
			{
				planet1.ToggleFace();
				planet2.ToggleFace();
				RWBeatActive = true;		
			}
			
			planet2.RotateBy(-15, animSquishFullbeatTiming);
			planet2.SquishXScaleTo(1.1f-animFlapAmountFullBeat, animSquishFullbeatTiming);
			planet1.SquishXScaleTo(0.85f + animFlapAmountFullBeat, animSquishFullbeatTiming);
			
			// When the offset passes -180, the -225 becomes the same angle, 135, and the ring's
			// rotation gains a full turn. For example, a ring at -172 becomes 188, turns to 143,
			// and the next beat 2 targets 127, so it makes a short move instead of turning from
			// about -217.
			ringAdditionalRot -= 45;
			if (ringAdditionalRot < -180) {
				ringAdditionalRot = 135;
				planetRing.rotation += 360f;
			}
			planetRing.RotateBy(-45, animSquishFullbeatTiming);
			
			
			break;
		case 6:
			p1moon1Spr.SquishXScaleTo(1.1f+animFlapAmountFullBeat, animSquishHalfbeatTiming);
			planet1.SquishXScaleTo(1.1f-animFlapAmountFullBeat, animSquishFullbeatTiming);
			planet2.SquishXScaleTo(0.85f + animFlapAmountFullBeat, animSquishFullbeatTiming);
			break;
			
		}
		
		
	}
}
