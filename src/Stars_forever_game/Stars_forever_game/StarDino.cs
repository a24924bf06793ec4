/*
 * Draws a glowing walking dinosaur from three stacked additive layers, each a body sprite with a
 * matching legs sprite. Every frame, UpdateDino cycles the three layers' opacities out of phase
 * and brightens each layer's colour with its opacity. Walking is driven from outside: the beat
 * methods fade the whole container out, take one step at the dip and fade back in. Each step flips
 * facing if needed, swaps between two leg poses and moves x by dStep, wrapping around past xLimit.
 */
using UnityEngine;

public class StarDino: FContainer {
	
	private FSprite bodyFrame1;
	private FSprite bodyFrame2;
	private FSprite bodyFrame3;
	private FSprite legsFrame1;
	private FSprite legsFrame2;
	private FSprite legsFrame3;
	private Color dColor;
	private FAtlasElement dinoLegs1F1,dinoLegs1F2,dinoLegs1F3,dinoLegs2F1,dinoLegs2F2,dinoLegs2F3;
	private float dStep, bodyPos1x, bodyPos1y, bodyPos2x, bodyPos2y, bodyRot1, bodyRot2;

	private float xStep, xStep2, xLimit, pathGradient;
	private float masterOpacPercentage;
	private int masterFading;
	private float opacPercentageChange;
	private int currentFrame;
	private float body1Opac, body2Opac, body3Opac, redFactor, greenFactor, blueFactor;
	private bool b1Fading, b2Fading, b3Fading, headingLeft;
	private float totalDelta, timeToStartFading;

	#region Public Methods
	
	public StarDino(Color dinoColor, float dBrightness, float dScale, float stepDist) {
		
		bodyFrame1 = new FSprite("dbodyF1");
		bodyFrame2 = new FSprite("dbodyF2");
		bodyFrame3 = new FSprite("dbodyF3");
		FAtlasManager fAtlManager = Futile.atlasManager;
		dinoLegs1F1 = fAtlManager.GetElementWithName("dlegs1F1");
		dinoLegs1F2 = fAtlManager.GetElementWithName("dlegs1F2");
		dinoLegs1F3 = fAtlManager.GetElementWithName("dlegs1F3");
		dinoLegs2F1 = fAtlManager.GetElementWithName("dlegs2F1");
		dinoLegs2F2 = fAtlManager.GetElementWithName("dlegs2F2");
		dinoLegs2F3 = fAtlManager.GetElementWithName("dlegs2F3");
		legsFrame1 = new FSprite(dinoLegs2F1);
		legsFrame2 = new FSprite(dinoLegs2F2);
		legsFrame3 = new FSprite(dinoLegs2F3);

		scale = dScale;
		dStep = stepDist;
		
		// A zero step defaults to -20 times the scale, so the dino heads left; scale must be set
		// first, e.g. scale 0.5 gives -10.
		if(dStep == 0) {
			
			//if there is no step distance set calculate one
			dStep = -20f * scale;
		}

		int sign = 1;
		// A negative step means heading left, the sprites' unflipped direction; otherwise they are
		// flipped and the offsets below are mirrored through sign -1.
		if(dStep < 0) {
			headingLeft = true;
		}
		if(!headingLeft) {
			bodyFrame1.flipX = true;
			bodyFrame2.flipX = true;
			bodyFrame3.flipX = true;
			legsFrame1.flipX = true;
			legsFrame2.flipX = true;
			legsFrame3.flipX = true;
			sign = -1;
		}
		// Pose 1 shifts and tilts the body, e.g. a 100-wide texture gives x offset 10 and 8
		// degrees when facing left, and -10 and -8 when facing right; pose 2 keeps it centred.
		bodyPos1x = bodyFrame1.textureRect.width * 0.1f * sign;
		bodyPos2x = 0f;
		bodyRot1 = 8f * sign;
		bodyRot2 = 0f;
		legsFrame1.SetPosition(legsFrame1.textureRect.width * 0.1f * sign, legsFrame1.textureRect.height * -0.65f);
		legsFrame2.SetPosition(legsFrame1.GetPosition());
		legsFrame3.SetPosition(legsFrame1.GetPosition());


		// Half the container width plus half the scaled dino width, so wrapping happens once the
		// dino is fully off screen: a container 640 wide, texture 100 and scale 1 give 370.
		xLimit = GamePlay.sharedGamePlay.objectContainerSize.x * 0.5f + bodyFrame1.textureRect.width * 0.5f * dScale;
		xStep = 10f * dScale;

		bodyFrame1.shader = FShader.Additive;
		bodyFrame2.shader = FShader.Additive;
		bodyFrame3.shader = FShader.Additive;
		legsFrame1.shader = FShader.Additive;
		legsFrame2.shader = FShader.Additive;
		legsFrame3.shader = FShader.Additive;

		AddChild(bodyFrame1);
		AddChild(bodyFrame2);
		AddChild(bodyFrame3);
		AddChild(legsFrame1);
		AddChild(legsFrame2);
		AddChild(legsFrame3);
		
		dColor = dinoColor;
		masterOpacPercentage = 100;

		// Staggered starts keep the three layers out of phase: layer 1 rises from 0, layer 2 rises
		// from 0.666 and layer 3 falls from 0.666.
		body1Opac = 0; //make it appear over dur
		b1Fading = false;
		body2Opac = 0.666f;
		b2Fading = false;
		body3Opac = 0.666f;
		b3Fading = true;

		// Clamping keeps each channel at most 1 below. Each factor is the gap to white times
		// brightness, e.g. red 0.4 and brightness 0.5 give 0.3, so at full alpha red reaches 0.7.
		dBrightness = Mathf.Clamp(dBrightness,0,1);
		currentFrame = 2;
		//do brightness rgb calcs
		redFactor = (1-dColor.r) * dBrightness;
		greenFactor = (1-dColor.g) * dBrightness;
		blueFactor = (1-dColor.b) * dBrightness;

		ListenForUpdate(UpdateDino);
	}

	public void FlipDino() {
		int sign;
		// Sign is read before toggling: a flipped dino becomes unflipped, facing left, which uses
		// sign 1 as in the constructor. The new offsets apply at the next ChangeDinoFrame, which
		// both step methods call right after flipping.
		if(bodyFrame1.flipX) {
			sign = 1;
		} else {
			sign = -1;
		}
		bodyFrame1.flipX = !bodyFrame1.flipX;
		bodyFrame2.flipX = !bodyFrame2.flipX;
		bodyFrame3.flipX = !bodyFrame3.flipX;
		legsFrame1.flipX = !legsFrame1.flipX;
		legsFrame2.flipX = !legsFrame2.flipX;
		legsFrame3.flipX = !legsFrame3.flipX;
		
		bodyPos1x = bodyFrame1.textureRect.width * 0.1f * sign;
		bodyPos2x = 0f;
		bodyRot1 = 8f * sign;
		bodyRot2 = 0f;
		legsFrame1.SetPosition(legsFrame1.textureRect.width * 0.1f * sign, legsFrame1.textureRect.height * -0.65f);
		legsFrame2.SetPosition(legsFrame1.GetPosition());
		legsFrame3.SetPosition(legsFrame1.GetPosition());
	}

	private void UpdateDino(){
		
		float timeStep = Time.deltaTime;
		// About 0.425 s from 0 to 1, so a full cycle takes about 0.85 s regardless of frame rate.
		float opacStep = 2.353f * timeStep;
		//watch out HARDCODED body opacities are hard coded hereafter
		if(b1Fading) {
			body1Opac -= opacStep;
			if(body1Opac <= 0) {
				// Reflects an undershoot back into range, e.g. -0.02 becomes 0.02, and reverses
				// direction; the overshoot branches reflect 1.03 to 0.97 the same way.
				body1Opac = -1 * body1Opac;
				b1Fading = false;
			}
		} else {
			body1Opac += opacStep;
			if(body1Opac >= 1) {
				body1Opac = 1 - (body1Opac - 1);
				b1Fading = true;
			}
		}

		if(b2Fading) {
			body2Opac -= opacStep;
			if(body2Opac <= 0) {
				body2Opac = -1 * body2Opac;
				b2Fading = false;
			}
		} else {
			body2Opac += opacStep;
			if(body2Opac >= 1) {
				body2Opac = 1 - (body2Opac - 1);
				b2Fading = true;
			}
		}

		if(b3Fading) {
			body3Opac -= opacStep;
			if(body3Opac <= 0) {
				body3Opac = -1 * body3Opac;
				b3Fading = false;
			}
		} else {
			body3Opac += opacStep;
			if(body3Opac >= 1) {
				body3Opac = 1 - (body3Opac - 1);
				b3Fading = true;
			}
		}



		// Multiplying by the container's alpha lets the beat fade tweens dim all layers together
		// while the layer cycle continues.
		bodyFrame1.alpha = body1Opac * alpha;
		bodyFrame2.alpha = body2Opac * alpha;
		bodyFrame3.alpha = body3Opac * alpha;
		legsFrame1.alpha = bodyFrame1.alpha;
		legsFrame2.alpha = bodyFrame2.alpha;
		legsFrame3.alpha = bodyFrame3.alpha;
		
		// Uses the already combined alpha, so a layer brightens toward white as it becomes visible
		// and the beat fade also darkens it; the legs copy the colour only after this, so they
		// match.
		bodyFrame1.ChangeColor(dColor.r + bodyFrame1.alpha * redFactor, dColor.g + bodyFrame1.alpha * greenFactor, dColor.b + bodyFrame1.alpha * blueFactor);
		bodyFrame2.ChangeColor(dColor.r + bodyFrame2.alpha * redFactor, dColor.g + bodyFrame2.alpha * greenFactor, dColor.b + bodyFrame2.alpha * blueFactor);
		bodyFrame3.ChangeColor(dColor.r + bodyFrame3.alpha * redFactor, dColor.g + bodyFrame3.alpha * greenFactor, dColor.b + bodyFrame3.alpha * blueFactor);
		
		legsFrame1.color = bodyFrame1.color;
		legsFrame2.color = bodyFrame2.color;
		legsFrame3.color = bodyFrame3.color;
	}
	
	
	//this is now done by GamePlay to control rhythm
	public void ForwardStep() {
		
		// Facing left means unflipped, so equality means the sprites face the wrong way for
		// forward travel.
		if(headingLeft == bodyFrame1.flipX) {
			FlipDino();
		}

		ChangeDinoFrame();

		float newXPos = x + dStep;

		// Wraps to the opposite side: with xLimit 370, x -365 and step -20 give -385, which is
		// placed at 355.
		if(newXPos <= -xLimit) {
			newXPos = newXPos + (xLimit * 2f);
		} else if(newXPos >= xLimit) {
			newXPos = newXPos - (xLimit * 2f);
		}

		x = newXPos;

	}

	public void ChangeDinoFrame() {
		// Alternates poses on each call; frame 2 resets the body to zero offset and rotation.
		if(currentFrame == 2) {
			currentFrame = 1;
			legsFrame1.element = dinoLegs1F1;
			legsFrame2.element = dinoLegs1F2;
			legsFrame3.element = dinoLegs1F3;
			bodyFrame1.rotation = bodyRot1;
			bodyFrame2.rotation = bodyRot1;
			bodyFrame3.rotation = bodyRot1;
			bodyFrame1.x = bodyPos1x;
			bodyFrame2.x = bodyPos1x;
			bodyFrame3.x = bodyPos1x;
		} else {
			currentFrame = 2;
			legsFrame1.element = dinoLegs2F1;
			legsFrame2.element = dinoLegs2F2;
			legsFrame3.element = dinoLegs2F3;
			bodyFrame1.rotation = bodyRot2;
			bodyFrame2.rotation = bodyRot2;
			bodyFrame3.rotation = bodyRot2;
			bodyFrame1.x = bodyPos2x;
			bodyFrame2.x = bodyPos2x;
			bodyFrame3.x = bodyPos2x;
		}
	}

	public void BeatActionWithTiming(float beatLength) {

		//replacing vertical hop with a fade on body layers - owwww my peepers
		GoTweenChain myChain = new GoTweenChain();

		// Fades the whole container out over 30% of the beat, steps while it is invisible, then
		// fades back in over another 30%, so the jump in position is hidden.
		GoTween fadePeak = new GoTween(this,  beatLength * 0.3f, new GoTweenConfig().fAlpha(0, false).onComplete(anim => {
			ForwardStep();
		}));
		GoTween fadeBack = new GoTween(this,  beatLength * 0.3f, new GoTweenConfig().fAlpha(1f, false));
		myChain.autoRemoveOnComplete = true;
		myChain.append(fadePeak).append(fadeBack);
		myChain.play();
	}
	public void RWBeatActionWithTiming(float beatLength) {
		
		//replacing vertical hop with a fade on body layers - owwww my peepers
		GoTweenChain myChain = new GoTweenChain();
		
		// Same fade-step-fade pattern at 25% of the beat per half, stepping backwards.
		GoTween fadePeak = new GoTween(this,  beatLength * 0.25f, new GoTweenConfig().fAlpha(0, false).onComplete(anim => {
			BackwardsStep();
		}));
		GoTween fadeBack = new GoTween(this,  beatLength * 0.25f, new GoTweenConfig().fAlpha(1f, false));
		myChain.autoRemoveOnComplete = true;
		myChain.append(fadePeak).append(fadeBack);
		myChain.play();
	}

	public void BackwardsStep() {
		// The opposite test to ForwardStep, so the dino turns to face the direction it now moves,
		// against dStep.
		if(headingLeft != bodyFrame1.flipX) {
			FlipDino();
		}
		
		ChangeDinoFrame();
		
		float newXPos = x - dStep;
		
		if(newXPos <= -xLimit) {
			newXPos = newXPos + (xLimit * 2f);
		} else if(newXPos >= xLimit) {
			newXPos = newXPos - (xLimit * 2f);
		}
		
		x = newXPos;
	}
	#endregion
	
}
