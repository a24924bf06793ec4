/*
 * Animates two tilted gas planets that bounce together and swap sides on beat 2. Four int fields
 * hold the sideways jump and the tilt for each planet. Each field changes sign after use, so one
 * beat 2 sends the planets across and the next sends them back. Every move lasts about half a
 * beat, and a lastBeat guard drops repeated or backward beats before beat 4.
 */
using UnityEngine;

public class BGTopLayerScr14 : BGObjectsContainerX{
	
	private AnimObject planet1;
	private AnimObject planet2;
	
	private int p2XJump;
	private int p1XJump;
	private int p1Rot;
	private int p2Rot;
	
	public BGTopLayerScr14(Vector2 cSize):base(cSize){
		
		planet1 = new AnimObject("tealGas");
		planet1.SetPosition(-45, 25);
		planet1.scale = 0.88f*hdScale;
		planet1.flipX = true;
		// Sideways and rotation elasticity are both off for the two planets, and the side swaps on
		// beat 2 depend on that.
		planet1.xMoveElastic = false;
		planet1.rotElastic = false;
		planet1.rotation = -15;
		planet1.StoreInitialShapeAndPos();
		AddChild(planet1);
		
		planet2 = new AnimObject("yellowGas");
		planet2.SetPosition(45, 30);
		planet2.scale = 0.95f*hdScale;
		planet2.xMoveElastic = false;
		planet2.rotElastic = false;
		planet2.rotation = 15;
		planet2.StoreInitialShapeAndPos();
		AddChild(planet2);
		
		FSprite face1 = new FSprite("wakeFace3");
		face1.scale = 0.5f;
		planet1.AddChild(face1);
		
		FSprite face2 = new FSprite("wakeFace1");
		face2.scale = 0.5f;
		planet2.AddChild(face2);
		
		// The planets start at x -45 and 45, so a 90 px jump carries each one to the other's
		// starting x. The ±30 rotations turn the -15 and 15 tilts into their mirror images.
		p2XJump = -90;
		p1XJump = 90;
		p1Rot = 30;
		p2Rot = -30;
		
	}
	
	public override void BeatAction(int beatType, int songLev, float singleBeatTime, float parentYPos){
		// Beats 1 to 4 store themselves in lastBeat. Until it reaches 4, any beat type not above
		// the stored one is skipped.
		if(lastBeat < 4 && beatType <= lastBeat){
			return;
		}
		// A single duration of 0.49 beats is used for every motion in this layer.
		float motionTime = singleBeatTime*0.49f;
		switch(beatType){
			case 1:
				planet2.SquishXScaleTo(1.15f, motionTime);
				planet2.MoveBy(0, -15, motionTime);
				planet1.SquishXScaleTo(1.15f, motionTime);
				planet1.MoveBy(0, -15, motionTime);
				lastBeat = beatType;
			break;
			case 2:
				planet2.MoveBy(p2XJump, 50, motionTime);
				// The sign flips after each use, so planet2 jumps -90 on one beat 2 and +90 on the
				// next. The same happens with the rotation and with planet1's values.
				p2XJump *= -1;
				planet2.SquishXScaleTo(0.85f, motionTime);
				planet2.RotateBy(p2Rot, motionTime);
				p2Rot *= -1;
				planet1.MoveBy(p1XJump, 50, motionTime);
				p1XJump *= -1;
				planet1.SquishXScaleTo(0.85f, motionTime);
				planet1.RotateBy(p1Rot, motionTime);
				p1Rot *= -1;
				lastBeat = beatType;
			break;
			case 3:
				planet2.SquishXScaleTo(1.1f, motionTime);
				planet1.SquishXScaleTo(1.1f, motionTime);
				lastBeat = beatType;
			break;
			case 4:
				planet2.MoveBy(0, 30, motionTime);
				planet2.SquishXScaleTo(0.9f, motionTime);
				planet1.MoveBy(0, 30, motionTime);
				planet1.SquishXScaleTo(0.9f, motionTime);
				lastBeat = beatType;
			break;
			// Beats 5 and 6 leave lastBeat unchanged.
			case 5:
				planet1.MoveBy(0, 50, motionTime);
				planet1.SquishXScaleTo(0.85f, motionTime);
			break;
			case 6:
				planet2.MoveBy(0, 50, motionTime);
				planet2.SquishXScaleTo(0.85f, motionTime);
			break;
		}
	}
	
}
