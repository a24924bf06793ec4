/*
 * A tappable button: a tinted base with a symbol sprite and an optional pulsing flare, animated
 * with GoKit tweens. toggledOn tracks an on/off state. The off look halves the base colour and the
 * symbol opacity. It is either tweened (ButtonOff/On/ToggleWithSpeed) or set at once
 * (SetButtonStatus). The constructor prebuilds the press, press-down and release configs that the
 * other methods reuse.
 */
using UnityEngine;

public class MyButton : FContainerSprite {
	float defSymbolOpac = 0.8f, origScale;
	UnityEngine.Color origColor;
	float symbolOpac;
	FSprite buttonSymbol;
	FSprite buttonFlare;
	GoTweenConfig bAnim;
	GoTweenConfig bDown;
	GoTweenConfig bUp;
	GoTween newIndicatorTween;
	
	public MyButton(string symbolName, UnityEngine.Color buttonColor, float buttonScale = 1f) : base("buttonBaseb") {
		toggledOn = true;
		bAnim = null;
		color = buttonColor;
		origColor = buttonColor;
		scale = buttonScale;
		origScale = scale;
		symbolOpac = defSymbolOpac;
		buttonFlare = null;
		
		buttonSymbol = new FSprite(symbolName);
		this.AddChildAtIndex(buttonSymbol,1);
		buttonSymbol.alpha = symbolOpac;
		
		// Each channel is blended halfway toward white for the press highlight, so r 0.2 becomes
		// 0.2 + 0.8 × 0.5 = 0.6.
		UnityEngine.Color lightCol = new UnityEngine.Color(origColor.r + (1f-origColor.r)*0.5f, origColor.g + (1f-origColor.g)*0.5f, origColor.b + (1f-origColor.b)*0.5f);
		// Two ping-pong iterations shrink the button to 85% while lightening it, then play back to
		// the start. The time-scale-independent update type keeps the tween running when
		// Time.timeScale is 0.
		bAnim = new GoTweenConfig()
				.fScale(origScale * 0.85f, false)
				.fContainerSpriteColor(lightCol, false)
				.setIterations(2,GoLoopType.PingPong)
				.setUpdateType(GoUpdateType.TimeScaleIndependentUpdate);
		bDown = new GoTweenConfig()
				.fScale(origScale * 0.85f, false)
				.fContainerSpriteColor(lightCol, false);
		bUp = new GoTweenConfig()
				.fScale(origScale, false);
	}
	
	public bool toggledOn {get; set;}
	
	public void ShowNewIndicatorWithColor (UnityEngine.Color flareColor) {
		// Only the first call creates the flare. Later calls, even with another colour, change
		// nothing until RemoveNewIndicator clears it. Index 0 puts the flare below the symbol. Its
		// two endless tweens pulse the scale between 4.5 and 4 every 0.75 s and spin it once every
		// 12 s.
		if (buttonFlare == null) {
			buttonFlare = new FSprite("buttonFlare");
			buttonFlare.color = flareColor;
			buttonFlare.scale = 4.5f;
			buttonFlare.shader = FShader.Additive;
			buttonFlare.alpha = 0.5f;
			this.AddChildAtIndex(buttonFlare,0);
			GoTween flareTween1 = Go.to(buttonFlare, 0.75f,
			                     new GoTweenConfig()
			                     .fScale(4f,false)
			                     .setIterations(-1,GoLoopType.PingPong)
			                     );
			GoTween flareTween2 = Go.to(buttonFlare, 12f,
			                     new GoTweenConfig()
			                     .fRotation (360f,false)
			                     .setIterations(-1,GoLoopType.RestartFromBeginning)
			                     );
		}
	}
	
	public void RemoveNewIndicator () {
		if (buttonFlare != null) {
			// The endless tweens are killed before removal. The field is nulled so that a later
			// ShowNewIndicatorWithColor builds a fresh flare.
			Go.killAllTweensWithTarget(buttonFlare);
			buttonFlare.RemoveFromContainer();
			buttonFlare = null;
		}
	}
	
	public FSprite AccessSymbol () {
		if (buttonSymbol != null) {
			return buttonSymbol;
		} else {
			return null;
		}
	}
	
	public void ChangeButtonSymbolWithAnim (string newSymbol, float animSpeed) {
		// The symbol is swapped in the completion callback, only after the press-down shrink and
		// lighten has finished. The button keeps that pressed look afterwards.
		GoTween symTween = Go.to(this, animSpeed, bDown.onComplete((c) => { ChangeButtonSymbol(newSymbol); }));
	}
	
	public void ChangeButtonSymbol (string newSymbol) {
		buttonSymbol.element = Futile.atlasManager.GetElementWithName(newSymbol);
	}
	
	public void ButtonClickWithSpeed(float animSpeed) {
		GoTween clickTween = Go.to(this, animSpeed, bAnim);
	}

	public void ButtonOffWithSpeed(float animSpeed) {
		// The off colour halves each channel with alpha 1, so (0.4, 0.6, 1) becomes (0.2, 0.3,
		// 0.5). The chain shrinks and darkens, then restores only the scale, so the darker colour
		// stays. The whole chain takes twice animSpeed.
		UnityEngine.Color offCol = new UnityEngine.Color(origColor.r*0.5f,origColor.g*0.5f,origColor.b*0.5f);
		GoTween iT = new GoTween(this, animSpeed, 
		                         new GoTweenConfig()
		                         .fScale(origScale*0.85f,false)
		                         .fContainerSpriteColor(offCol,false),
		                         null);
		GoTween oT = new GoTween(this, animSpeed,
		                         bUp,
		                         null);
		GoTweenChain cT = new GoTweenChain(
			new GoTweenCollectionConfig()
			.setUpdateType(GoUpdateType.TimeScaleIndependentUpdate)
			);
		cT.append(iT).append(oT);
		cT.autoRemoveOnComplete = true;
		cT.play();
		
		symbolOpac = defSymbolOpac * .5f;
		buttonSymbol.alpha = symbolOpac;
		
		toggledOn = false;
	}
	
	public void ButtonOnWithSpeed (float animSpeed) {
		// This is the same two-step chain as ButtonOffWithSpeed, except the first step tweens the
		// colour back to the original.
		GoTween iT = new GoTween(this, animSpeed, 
		                         new GoTweenConfig()
		                         .fScale(origScale * 0.85f, false)
		                         .fContainerSpriteColor(origColor,false),
		                         null);
		GoTween oT = new GoTween(this, animSpeed,
		                         bUp,
		                         null);
		GoTweenChain cT = new GoTweenChain(
			new GoTweenCollectionConfig()
			.setUpdateType(GoUpdateType.TimeScaleIndependentUpdate)
			);
		cT.append(iT).append(oT);
		cT.autoRemoveOnComplete = true;
		cT.play();

		buttonSymbol.alpha = defSymbolOpac;

		toggledOn = true;
	}

	public void ButtonToggleWithSpeed (float animSpeed) {
		if (toggledOn == true) {
			ButtonOffWithSpeed(animSpeed);
		} else {
			ButtonOnWithSpeed(animSpeed);
		}
	}

	public void SetButtonStatus (bool newButtonStatus) {
		// This is the instant, untweened form of the toggle. It returns early when the button is
		// already in the requested state.
		if (toggledOn == newButtonStatus) {
			return;
		}
		if (newButtonStatus == true) {
			color = origColor;
			buttonSymbol.alpha = defSymbolOpac;
			symbolOpac = defSymbolOpac;
			toggledOn = true;
		} else {
			UnityEngine.Color offCol = new UnityEngine.Color(origColor.r*0.5f,origColor.g*0.5f,origColor.b*0.5f);
			color = offCol;
			symbolOpac = defSymbolOpac*0.5f;
			buttonSymbol.alpha = symbolOpac;
			toggledOn = false;
		}
	}
	
	public void FadeButton (float fadeSpeed, bool fadeIn) {
		float fadeToOpacity;
		float fadeToScale;
		// Fading in first shows the button fully transparent at half size, then tweens it to full
		// opacity and scale. Fading out tweens to transparent and half size but leaves isVisible
		// true.
		if (fadeIn == true) {
			this.isVisible = true;
			this.alpha = 0f;
			this.scale = origScale * 0.5f;
			fadeToOpacity = 1.0f;
			fadeToScale = origScale;
		} else {
			fadeToOpacity = 0f;
			fadeToScale = origScale * 0.5f;
		}
		
		GoTween fadeInTween = Go.to(this, fadeSpeed, 
		                            new GoTweenConfig()
		                            .fScale(fadeToScale,false)
		                            .fAlpha(fadeToOpacity,false));
	}
}
