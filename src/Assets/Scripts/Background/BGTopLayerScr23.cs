/*
 * Builds one background layer of ten gherkin sprites with faces, three planets, and four moons
 * orbiting the largest planet, then animates them on each beat. The constructor places every
 * object and records its starting shape and position with StoreInitialShapeAndPos, and the beat
 * animations scale and move each object relative to that state. BeatAction handles beat types 1 to
 * 6. The fields lastBeat, switchFlag and RWBeatActive carry state between calls: they drop beats
 * that arrive out of order, and they pair a face toggle on beat 5 with the toggle back on the next
 * beat 1. gArray keeps the gherkins so the beat cases can walk them by index and treat even and
 * odd indices as two alternating groups.
 */
using UnityEngine;

public class BGTopLayerScr23 : BGObjectsContainerX
{
	private Planet p1;
	private Planet p2;
	private Planet bigPlanet;

	private Satellite moon1;
	private AnimObject moon1Spr;
	private FSprite moon1Face;

	private Satellite moon2;
	private AnimObject moon2Spr;
	private FSprite moon2Face;

	private Satellite moon3;
	private AnimObject moon3Spr;
	private FSprite moon3Face;

	private Satellite moon4;
	private AnimObject moon4Spr;
	private FSprite moon4Face;

	AnimObject[] gArray;



	public BGTopLayerScr23(Vector2 cSize): base(cSize)
	{
		CalcBeatStrengthRangeFromOneTo(1.25f);

		// These are parallel tables with one entry per gherkin: the sprite type (appended to
		// "gherkin" and used to pick the face placement), the rotation, the x and y position, and
		// the scale. All five tables must stay ten long to match the loop and gArray.
		int[] theGerkTypes    = new int[]{6,2,1,4,1,2,3,4,5,6};
		float[] theGerkRots   = new float[]{11f, 3f, 9f, 9f, 3f, 13f, 3f, 3f, 3f, 3f};
		float[] theGerkXs     = new float[]{198.65f, 21.75f, 27.2f, -132.95f, -204.6f, -46.5f, 99.05f, 131.8f, -216.05f, -73.45f,};
		float[] theGerkYs     = new float[]{-308.25f, -275.5f, -214.8f, -207.7f, -143.2f, -167.9f, -329.3f, -241.7f, -246.75f, -296.65f};
		float[] theGerkScales = new float[]{0.9f, 1f, 1f, 1f, 1f, 0.85f, 1f, 0.9f, 1f, 1f};
		

		FAtlasManager a = Futile.atlasManager;
		FAtlasElement ae1 = a.GetElementWithName("happyFace1");
		FAtlasElement ae2 = a.GetElementWithName("happyFace2");

		gArray = new AnimObject[10];

		for (int i = 0 ; i < 10; i++)
		{
			int theGerkType = theGerkTypes[i];

			AnimObject g = new AnimObject("gherkin" + theGerkType);

			// Every gherkin is raised 30 above its table y, so the first one lands at (198.65,
			// -278.25).
			g.SetPosition(theGerkXs[i],theGerkYs[i]+30);
			g.rotation = theGerkRots[i];
			g.scale = theGerkScales[i];

			FSprite f;


			// A gherkin gets happyFace1 only when RXRandom.Int(3) returns 0, and happyFace2
			// otherwise, so the mix of faces differs from run to run.
			if (RXRandom.Int(3) + 1 == 1)
			{
				f = new FSprite(ae1);
			}
			else
			{
				f = new FSprite(ae2);
			}

			f.alpha = 0.863f;
			g.AddChild(f);

			// The face offset is a fraction of the gherkin's own sprite size, so it follows each
			// sprite type. A type outside 1 to 6 leaves the face at its default position and
			// scale.
			switch(theGerkType)
			{
			case 1:
				f.SetPosition(g.sprWidth * 0.36f, g.sprHeight * -0.11f);
				f.scale = 0.5f;
				break;
			case 2:
				f.SetPosition(g.sprWidth * 0.33f, g.sprHeight * -0.08f);
				f.scale = 0.65f;
				break;
			case 3:
				f.SetPosition(g.sprWidth * 0.36f, g.sprHeight * -0.18f);
				f.scale = 0.65f;
				break;
			case 4:
				f.SetPosition(g.sprWidth * 0.38f, g.sprHeight * -0.12f);
				f.scale = 0.65f;
				break;
			case 5:
				f.SetPosition(g.sprWidth * 0.4f, g.sprHeight * -0.25f);
				f.scale = 0.65f;
				break;
			case 6:
				f.SetPosition(g.sprWidth * 0.34f, g.sprHeight * -0.08f);
				f.scale = 0.8f;
				break;

			}


			// This is captured before the elasticity and drift settings below, so the stored state
			// is the pose as placed.
			g.StoreInitialShapeAndPos();

			AddChild(g);

			g.elasticity = 0.8f;
			g.xMoveElastic = false;
			g.yMoveElastic = false;

			g.DriftWithStep(6, -3);

			gArray[i] = g;
		}
		
		// IsPlanetAwake sets each planet's starting face, and the beat cases later flip it with
		// ToggleFace.
		p2 = new Planet("greenCratered", IsPlanetAwake(), 0, false);
		p2.SetPosition(82f, -10f);
		p2.scale = 0.68f * hdScale;
		p2.rotation = 6f;
		p2.elasticity = 1f;
		p2.StoreInitialShapeAndPos();
		AddChild(p2);
		
		p1 = new Planet("earthLike", IsPlanetAwake(), 0, false);
		p1.SetPosition(-180f, +65);
		p1.scale = 0.74f * hdScale;
		p1.elasticity = 1f;
		p1.flipX = true;
		p1.StoreInitialShapeAndPos();
		AddChild(p1);
		
		bigPlanet = new Planet("purpleGas", IsPlanetAwake(), 3, false);
		bigPlanet.scale = 0.94f * hdScale;

		Vector2 bigPlanetPos = new Vector2(130, 210);

		bigPlanet.SetPosition(bigPlanetPos);
		AddChild(bigPlanet);

		bigPlanet.StoreInitialShapeAndPos();
		
		//moons
		float moonRadius = 160;
		float moonOrbitSpeed = 0.02f; // SLOW DOWN FOR TOP LAYER
		float moonScaleBase = 0.65f;
		
		// All four moons share the centre bigPlanetPos, the radius and the speed. They differ only
		// in the 0, 90, 180 and 270 argument, which spreads them around the big planet.
		moon1 = new Satellite("blueMoon", bigPlanetPos, moonRadius, moonScaleBase, 0, moonOrbitSpeed, 0, true, false, Color.white);
		AddChild(moon1);
		moon1Spr = moon1.AccessPuppetSprite();
		moon1Spr.scale = 0.7f * hdScale;
		
		moon1Face = new FSprite(GamePlay.moonSleepFace);
		moon1Face.alpha = moonFaceOpac;
		moon1Spr.AddChild(moon1Face);
		moon1Face.scale = 0.5f;
		
		Color mauveCol = new Color(0.8627f, 0.8627f, 0.941f);
		
		moon2 = new Satellite("mauveMoon", bigPlanetPos, moonRadius, moonScaleBase, 0, moonOrbitSpeed, 90, true, false, mauveCol);
		AddChild(moon2);
		moon2.MoveToBack(); //behind planets
		moon2Spr = moon2.AccessPuppetSprite();
		moon2Spr.scale = 0.7f * hdScale;
		
		// Moons 2 to 4 reuse moon1's face element, so all four show the same face image at
		// different scales.
		moon2Face = new FSprite(moon1Face.element);
		moon2Face.alpha = moonFaceOpac;
		moon2Face.scale = 0.4f;
		moon2Spr.AddChild(moon2Face);

		moon3 = new Satellite("blueMoon", bigPlanetPos, moonRadius, moonScaleBase, 0, moonOrbitSpeed, 180, true, false, Color.white);
		AddChild(moon3);
		moon3.MoveToBack(); //behind planets
		moon3Spr = moon3.AccessPuppetSprite();
		moon3Spr.scale = 0.7f * hdScale;
		moon3Spr.flipX = true;
		
		moon3Face = new FSprite(moon1Face.element);
		moon3Face.alpha = moonFaceOpac;
		moon3Face.y = moon3Spr.sprHeight * 0.1f;
		moon3Face.scale = 0.53f;
		moon3Spr.AddChild(moon3Face);

		moon4 = new Satellite("mauveMoon", bigPlanetPos, moonRadius, moonScaleBase, 0, moonOrbitSpeed, 270, true, false, mauveCol);
		AddChild(moon4);
		moon4Spr = moon4.AccessPuppetSprite();
		moon4Spr.scale = 0.7f * hdScale;
		
		moon4Face = new FSprite(moon1Face.element);
		moon4Face.alpha = moonFaceOpac;
		moon4Face.flipX = true;
		moon4Face.y = moon4Spr.sprHeight * -0.1f;
		moon4Face.scale = 0.53f;
		moon4Spr.AddChild(moon4Face);

		// These are recorded only after the faces are attached and scaled, so each moon sprite's
		// stored state includes its face child.
		moon1Spr.StoreInitialShapeAndPos();
		moon2Spr.StoreInitialShapeAndPos();
		moon3Spr.StoreInitialShapeAndPos();
		moon4Spr.StoreInitialShapeAndPos();

		bigPlanet.xMoveElastic = false;
		
		// The face swap starts inactive and lastBeat starts at 0, so the first BeatAction of any
		// type passes the order check.
		RWBeatActive = false;
		lastBeat = 0;
	}




	public override void BeatAction(int beatType, int songLev, float singleBeatTime, float parentYPos)
	{	
		// Until a beat 4 has been handled, beat types must arrive in rising order. For example,
		// with lastBeat 2 a 1 or a 2 is dropped and a 3 runs. Beats 5 and 6 never change lastBeat,
		// so once it is 4 every type passes until a beat 1 to 3 lowers it again.
		if (lastBeat < 4 && beatType <= lastBeat)
			return;
		
		// levelMod grows linearly with song level through the base class's normM and normA, and
		// the hop heights and squish amounts below scale with it.
		float levelMod = (songLev * normM) + normA;

		float animSquishFullbeatTiming = singleBeatTime * 0.95f;
		float animSquishHalfbeatTiming = singleBeatTime * 0.48f;
		float animSquishHalfbeatTiming2 = singleBeatTime * 0.3f;
		
		// For example, levelMod 1 gives the moons a hop of 8 and bigPlanet a rise of 16 on beat 2.
		float planetDownMove = 8 * levelMod;
		
		switch (beatType)
		{
		case 1:
			// This undoes the face toggle made on beat 5. The flag keeps a second beat 1 from
			// flipping the faces again.
			if (RWBeatActive)
			{
				bigPlanet.ToggleFace();
				p1.ToggleFace();
				p2.ToggleFace();
				RWBeatActive = false;				
			}
			
			bool leftMoveSwitch = true;
			switchFlag = !switchFlag;
			for (int i = 0; i < 10; i++)
			{
				AnimObject a = gArray[i];
				// This clears the vertical elasticity that beat 6 switched on.
				a.yMoveElastic = false;
				// Because the switch starts true, only the even-indexed gherkins (0, 2, 4 and so
				// on) squish here. Beat 3 starts the switch at false and squishes the odd ones.
				if (leftMoveSwitch)
					a.SquishXScaleTo(0.9f, animSquishFullbeatTiming);
				leftMoveSwitch = !leftMoveSwitch;
			}
			
			bigPlanet.SquishXScaleTo(1.03f + 0.05f * levelMod, animSquishHalfbeatTiming2);

			
			moon1Spr.MoonHopWithHeight(planetDownMove, animSquishHalfbeatTiming, levelMod);
			moon3Spr.MoonHopWithHeight(planetDownMove, animSquishHalfbeatTiming, levelMod);
			
			moon2Spr.MoonHopWithHeight(planetDownMove, animSquishHalfbeatTiming, levelMod);
			moon4Spr.MoonHopWithHeight(planetDownMove, animSquishHalfbeatTiming, levelMod);


			p1.MoonHopWithHeight(12, animSquishFullbeatTiming, levelMod);

			p2.SquishXScaleTo(1 + 0.08f * levelMod, animSquishFullbeatTiming);
			p2.MoveBy(0,-4, animSquishFullbeatTiming);

			lastBeat = 1;
			break;
		case 2:
			
			bool gerkRightStretch = true;
			for (int i = 0; i < 10; i++)
			{
				AnimObject a = gArray[i];
				if (gerkRightStretch)
				{
					a.ScaleXTo(a.initialScale * 1.2f, animSquishFullbeatTiming);
					a.ScaleYTo(a.initialScale * 0.9f, animSquishFullbeatTiming);
					a.MoveBy(8,-4, singleBeatTime);
				}
				gerkRightStretch = !gerkRightStretch;
			}

			bigPlanet.MoveBy(0, planetDownMove * 2, animSquishHalfbeatTiming);
			// The planet moves by the gap between x 110 and its current x, so repeated beats head
			// to the same x instead of adding up. For example, from x 130 it moves by -20. Beat 4
			// returns it to 130 the same way.
			float movetoX = -20 + 130 - bigPlanet.x;
			bigPlanet.MoveBy(movetoX, 0, singleBeatTime * 0.9f);
			
			bigPlanet.SquishXScaleTo(1.05f - 0.1f * levelMod, animSquishHalfbeatTiming);
			         
			lastBeat = 2;
			break;
		
		case 3:
			
			switchFlag = !switchFlag;
			bool leftMoveSwitch2 = false;
			for (int i = 0; i < 10; i++)
			{
				AnimObject a = gArray[i];
				if (leftMoveSwitch2)
					a.SquishXScaleTo(0.9f, animSquishFullbeatTiming);
				leftMoveSwitch2 = !leftMoveSwitch2;
			}

			moon1Spr.MoonHopWithHeight(planetDownMove, animSquishHalfbeatTiming, levelMod);
			moon3Spr.MoonHopWithHeight(planetDownMove, animSquishHalfbeatTiming, levelMod);
			
			moon2Spr.MoonHopWithHeight(planetDownMove, animSquishHalfbeatTiming, levelMod);
			moon4Spr.MoonHopWithHeight(planetDownMove, animSquishHalfbeatTiming, levelMod);

			bigPlanet.SquishXScaleTo(1.03f + 0.05f * levelMod, animSquishHalfbeatTiming2);
			
			// Beat 3 mirrors beat 1 with p1 and p2 swapped: here p1 squishes and sinks while p2
			// hops.
			p1.SquishXScaleTo(1 + 0.08f * levelMod, animSquishFullbeatTiming);
			p1.MoveBy(0,-4, animSquishFullbeatTiming);
			
			p2.MoonHopWithHeight(12, animSquishFullbeatTiming, levelMod);
			
			lastBeat = 3;
			break;
		
		case 4:
			
			bool gerkRightStretch2 = false;
			// Because the switch starts false, only the odd-indexed gherkins stretch, which
			// complements the even ones stretched on beat 2.
			for (int i = 0; i < 10; i++) {
				AnimObject a = gArray[i];
				if (gerkRightStretch2) {
					a.ScaleXTo(a.initialScale * 1.2f, animSquishFullbeatTiming);
					a.ScaleYTo(a.initialScale * 0.9f, animSquishFullbeatTiming);
					a.MoveBy(8,-4, singleBeatTime);
				}
				gerkRightStretch2 = !gerkRightStretch2;
			}

			bigPlanet.MoveBy(0, 16, animSquishHalfbeatTiming);
			float movetoX2 = 130f - bigPlanet.x;
			bigPlanet.MoveBy(movetoX2, 0, singleBeatTime * 0.9f);
			
			bigPlanet.SquishXScaleTo(1f - 0.1f * levelMod, animSquishHalfbeatTiming);

			lastBeat = 4;
			break;
			
		case 5:

			// The faces toggle only on the first beat 5 of a pair, and the flag is set so that the
			// next beat 1 toggles them back.
			if (!RWBeatActive)
			{
				bigPlanet.ToggleFace();
				p1.ToggleFace();
				p2.ToggleFace();
				RWBeatActive = true;
			}
			
			// This squish factor is shared by moons 1 and 3 and the big planet; at levelMod 1 it
			// is 1.1. Beat 6 applies the same value to moons 2 and 4.
			float gg = 1f+0.1f*levelMod;
			moon1Spr.SquishXScaleTo(gg, animSquishHalfbeatTiming);
			moon3Spr.SquishXScaleTo(gg, animSquishHalfbeatTiming);
			
			bigPlanet.SquishXScaleTo(gg*1f, animSquishHalfbeatTiming);

			p1.MoonHopWithHeight(16, animSquishFullbeatTiming, levelMod);
			
			break;
		case 6:
			
			float ggg = 1f+0.1f*levelMod;
			moon2Spr.SquishXScaleTo(ggg, animSquishHalfbeatTiming);
			moon4Spr.SquishXScaleTo(ggg, animSquishHalfbeatTiming);

			p2.MoonHopWithHeight(16, animSquishFullbeatTiming, levelMod);
			for (int i = 0; i < 10; i++) {
				AnimObject a = gArray[i];
				// Vertical elasticity is turned on for every gherkin before the downward move, and
				// beat 1 turns it off again.
				a.yMoveElastic = true;
				a.MoveBy (0,-6,animSquishFullbeatTiming);
				a.RotateBy(8, animSquishFullbeatTiming);
			}
			
			break;
		
		}
		
		
	}
}
