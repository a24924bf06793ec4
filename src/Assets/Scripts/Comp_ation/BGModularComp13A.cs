/*
 * Builds two ringed-or-mooned gas planets, each with a moon floating above it, and animates them
 * through a beat cycle. The moons are added to the container and not to their planets, so every
 * step that moves a planet moves its moon separately. RWBeatActive acts as a latch: it lets beat 1
 * and beat 5 each toggle both planet faces only once, however often that beat repeats. The
 * lastBeat guard drops repeated or backward beat types until beat 4 is reached.
 */
using UnityEngine;

public class BGTopLayerScr13 : BGObjectsContainerX{
	
	private Planet planet1;
	private Planet planet2;
	private AnimObject moon1;
	private AnimObject moon2;
	private AnimObject p2Ring;
	
	private FSprite p1Face;
	private FSprite p2Face;
	
	public BGTopLayerScr13(Vector2 cSize):base(cSize){
		
		planet1 = new Planet("rustyGas", IsPlanetAwake(), 1, false);
		planet1.SetPosition(-70, -190);
		planet1.scale = 1f*hdScale;
		planet1.flipX = true;
		planet1.StoreInitialShapeAndPos();
		AddChild(planet1);
		
		moon1 = new AnimObject("greenMoon");
		// The moon sits 113 px above planet1's centre, so planet1 must be placed first.
		moon1.SetPosition(planet1.x, planet1.y+113);
		moon1.scale = 0.9f*hdScale;
		moon1.SetColorRGB(0.8627f, 0.8627f, 0.98f);
		moon1.StoreInitialShapeAndPos();
		
		FSprite moon1Face = new FSprite(GamePlay.moonWakeFace);
		moon1Face.scale = 0.5f;
		moon1Face.alpha = moonFaceOpac;
		moon1.AddChild(moon1Face);
		AddChild(moon1);
		
		planet2 = new Planet("purpleGas", IsPlanetAwake(), 3, false);
		planet2.SetPosition(70, 140);
		planet2.scale = 0.69f*hdScale;
		planet2.StoreInitialShapeAndPos();
		AddChild(planet2);
		
		moon2 = new AnimObject("blueMoon");
		// Placed 81 px above planet2, so this also relies on planet2's position being set already.
		moon2.SetPosition(planet2.x, planet2.y+81);
		moon2.scale = 0.75f*hdScale;
		moon2.SetColorRGB(0.745f, 0.745f, 0.831f);
		moon2.StoreInitialShapeAndPos();
		
		FSprite moon2Face = new FSprite(GamePlay.moonSleepFace);
		moon2Face.scale = 0.5f;
		moon2Face.alpha = moonFaceOpac;
		moon2.AddChild(moon2Face);
		AddChild(moon2);
		
		p2Ring = new AnimObject("bigRings2");
		p2Ring.alpha = 0.55f;
		p2Ring.SetColor(GamePlay.planetLtBlue);
		p2Ring.elasticity = 0f;
		p2Ring.StoreInitialShapeAndPos();
		// The ring is a child of planet2, so it moves with planet2 and also rotates by itself on
		// beat 3.
		planet2.AddChild(p2Ring);
		
		// The latch starts out true, which lets the first beat 1 toggle the faces.
		RWBeatActive = true;
	}
	
	public override void BeatAction(int beatType, int songLev, float singleBeatTime, float parentYPos){
		// Only beats 1 to 4 update lastBeat, so until it reaches 4, a beat type at or below the
		// last recorded one is skipped.
		if(lastBeat < 4 && beatType <= lastBeat){
			return;
		}
		float motionTime = singleBeatTime*0.98f;
		float motionTime2 = singleBeatTime*0.49f;
		float motionTime3 = singleBeatTime*0.3f;
		switch(beatType){
			case 1:
				// The faces toggle here only if beat 5 has set the latch since the previous
				// toggle. This keeps the faces flipping in strict pairs: beat 1 flips them once,
				// and beat 5 flips them back once.
				if(RWBeatActive == true){
					planet1.ToggleFace();
					planet2.ToggleFace();
					RWBeatActive = false;
				}
				// Planet1 rises 40 px and its moon rises 100 px, so the moon ends up further above
				// the planet.
				planet1.MoveBy(0, 40, motionTime);
				planet1.SquishXScaleTo(0.9f, motionTime2);
				moon1.MoveBy(0, 100, motionTime);
				moon1.SquishXScaleTo(1.1f, motionTime2);
				planet2.SquishXScaleTo(1.15f, motionTime2);
				moon2.MoveBy(0, -10, motionTime2);
				moon2.SquishXScaleTo(1.1f, motionTime2);
				lastBeat = beatType;
			break;
			case 2:
				moon1.SquishXScaleTo(0.8f, motionTime2);
				planet2.SquishXScaleTo(1.03f, motionTime2);
				moon2.MoveBy(0, 8, motionTime3);
				lastBeat = beatType;
			break;
			case 3:
				planet1.SquishXScaleTo(1.15f, motionTime2);
				moon1.MoveBy(0, -15, motionTime2);
				moon1.SquishXScaleTo(1.1f, motionTime2);
				planet2.MoveBy(0, 40, motionTime);
				planet2.SquishXScaleTo(0.9f, motionTime2);
				moon2.MoveBy(0, 130, motionTime);
				moon2.SquishXScaleTo(1.1f, motionTime2);
				// The half turn runs for twice motionTime, which is 1.96 beats, so it carries on
				// through the following beat.
				p2Ring.RotateBy(180, motionTime*2);
				lastBeat = beatType;
			break;
			case 4:
				planet1.SquishXScaleTo(1.03f, motionTime2);
				moon1.MoveBy(0, 10, motionTime3);
				moon2.SquishXScaleTo(0.8f, motionTime2);
				lastBeat = beatType;
			break;
			case 5:
				if(RWBeatActive == false){
					planet1.ToggleFace();
					planet2.ToggleFace();
					RWBeatActive = true;
				}
				// Beats 5 and 6 do not record lastBeat, so the guard ignores them.
				planet1.SquishXScaleTo(1.3f, motionTime);
				moon1.MoveBy(0, -24, motionTime);
			break;
			case 6:
				planet2.SquishXScaleTo(1.3f, motionTime);
				moon2.MoveBy(0, -20, motionTime);
			break;
		}
	}
	
}
