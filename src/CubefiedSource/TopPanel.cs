/*
 * Builds and animates the strip across the top of the play screen. It holds a pause button, a
 * heart indicator, an x2 indicator made of a digit and three ring pieces (each with an additive
 * glow copy), and a countdown ring used only in sixtySecChallenge mode. The constructor creates
 * every sprite and the reusable tween configs once, and ResetTopPanel then picks which group is
 * visible for the current game mode. LightUpComponent flashes indicators through two-step tween
 * chains, and KillX2Indicator and KillHeartIndicator fade them back out. StartTimer registers
 * UpdateLoop for per-frame updates; UpdateLoop accumulates frame time and calls TimerCountdown
 * once per tick until zero, which calls GamePlay.TimeUp. PauseTimer and StopTimer both halt
 * counting, but only StopTimer unregisters UpdateLoop.
 */
using UnityEngine;

public class TopPanel : FContainer
{
	private FSprite topBorder;
	private FSprite pauseButton;
	private FSprite heartIndicator;
	private FSprite heartIndicatorGlow;
	private FSprite x2Number;
	private FSprite x2NumberGlow;
	private FSprite x2RingPiece1;
	private FSprite x2RingPiece2;
	private FSprite x2RingPiece3;
	private FSprite x2RingPieceGlow1;
	private FSprite x2RingPieceGlow2;
	private FSprite x2RingPieceGlow3;
	private FSprite timerBase;
	private FSprite timerActivity;
	private FSprite timeBonus;
	private FLabel countdown;
	private Color heartColor;
	private Color x2Color;
	/// <summary>
	/// Base duration for indicator animations: a light-up takes animTiming then twice animTiming,
	/// and kill glows take 1.5 times it.
	/// </summary>
	private float animTiming = 0.15f;
	private float activeOpac;
	private float inactiveOpac;
	private float glowOpac;
	/// <summary>
	/// timerActive gates the countdown, while timerUpdateActive records whether UpdateLoop is
	/// registered so it is added and removed only once.
	/// </summary>
	private bool timerActive;
	private bool timerUpdateActive;
	private bool showTimerPausedAnim;
	private GoTweenConfig killGlowRingPiece;
	private GoTweenConfig killRingPieceFade;
	private GoTweenConfig killRingPieceScale;
	private GoTweenConfig fadeOut;
	private GoTweenConfig scaleTo60pc;
	private GoTweenConfig bonusAppearPt1;
	private GoTweenConfig bonusAppearPt2;
	private GoTweenConfig bonusAppearPt3;
	/// <summary>
	/// timerTick is the seconds until the next decrement; timeSinceLastTick accumulates frame time
	/// toward it.
	/// </summary>
	private float timerTick;
	private float timeSinceLastTick;
	private bool reachedFirstGoal; // flag for submitting achievement for reaching the first goal in a level, for it to be submitted only once.
	private bool threeTensInARow; // flag for achievement.
	private bool cuttingItFine; // flag for achievement.

	public TopPanel (int panelHeight) : base ()
	{
		// Half-extents, since positions here are measured from the screen centre, so -screenWidth
		// is the left edge.
		float screenWidth = Futile.screen.width * 0.5f;
		float screenHeight = Futile.screen.height * 0.5f;

		// non screen indepenent Go.to animation configurations
		fadeOut = new GoTweenConfig ().fAlpha (0f, false);
		scaleTo60pc = new GoTweenConfig ().fScale (0.6f, false);
		
		// The bonus label fades in while growing to 2.5x, settles to 1x, and after a delay widens
		// while squashing flat and fading out.
		bonusAppearPt1 = new GoTweenConfig ().fAlpha (1f, false).fScale (2.5f, false);
		bonusAppearPt2 = new GoTweenConfig ().fScale (1f, false);
		bonusAppearPt3 = new GoTweenConfig ().fAlpha (0f, false).fScaleX (1.8f, false).fScaleY (0f, false);
		
		// sprites
		topBorder = new FSprite ("topBorder");
		// Stretches the border to 1.3 screen widths, e.g. a 960-wide screen gives 480 * 2.6 = 1248
		// pixels, so it overhangs both sides.
		topBorder.scaleX = screenWidth * 2.6f / topBorder.textureRect.width;
		// Bottom-anchored so the border rests on the top of the playfield.
		topBorder.anchorY = 0f;
		topBorder.alpha = 0.47f;
		topBorder.y = GamePlay.sharedGamePlay.playfieldHeight + GamePlay.sharedGamePlay.playfieldYOffset;
		topBorder.sortZ = -1f;
		AddChild (topBorder);
		
		pauseButton = new FSprite ("pauseButton");
		pauseButton.alpha = 0.27f;
		// A negative anchor puts the sprite's left edge half its width inside the left screen
		// edge.
		pauseButton.anchorX = -0.5f;
		pauseButton.x = -screenWidth;
		// panelHeight / 2 is integer division, e.g. 45 gives 22, so the button sits 20 units below
		// the top.
		pauseButton.y = screenHeight - panelHeight / 2 + 2f;
		pauseButton.sortZ = 15f;
		AddChild (pauseButton);
		
		heartIndicator = new FSprite ("heartSymbol");
		heartIndicatorGlow = new FSprite ("heartSymbolBlur");
		heartColor = new Color (0.9f, 0.337f, 0.294f);
		heartIndicatorGlow.color = heartColor;
		activeOpac = 0.706f;
		inactiveOpac = 0.275f;
		glowOpac = 0.784f;
		// Heart sits 0.65 of its width in from the right edge; timerBase uses the same formula, so
		// in challenge mode the timer takes the heart's place.
		heartIndicator.x = screenWidth - heartIndicator.textureRect.width * 0.65f;
		heartIndicator.y = pauseButton.y;
		heartSymbolPos = new Vector2 (heartIndicator.x, heartIndicator.y);
		float yAxis = heartIndicator.y;
		// The x2 cluster is centred 1.1 heart widths left of the heart, and glows are raised by
		// 2.6% of that width.
		float divPosition = heartIndicator.textureRect.width * 1.1f;
		float yAxisGlows = yAxis + (heartIndicator.textureRect.width * 0.026f);
		heartIndicatorGlow.SetPosition (heartIndicator.x, yAxisGlows);
		
		x2Number = new FSprite ("x2Digit");
		x2NumberGlow = new FSprite ("x2DigitBlur");
		x2RingPiece1 = new FSprite ("x2Piece");
		x2RingPiece2 = new FSprite ("x2Piece");
		x2RingPiece3 = new FSprite ("x2Piece");
		x2RingPieceGlow1 = new FSprite ("x2PieceBlur");
		x2RingPieceGlow2 = new FSprite ("x2PieceBlur");
		x2RingPieceGlow3 = new FSprite ("x2PieceBlur");
		
		x2Color = new Color (0.784f, 0.549f, 0.196f);
		x2NumberGlow.color = x2Color;
		x2RingPieceGlow1.color = x2Color;
		x2RingPieceGlow2.color = x2Color;
		x2RingPieceGlow3.color = x2Color;

		float temp3 = heartIndicator.x - divPosition;
		
		x2Number.SetPosition (temp3, yAxis);
		x2NumberGlow.SetPosition (temp3, yAxis);
		x2SymbolPos = x2Number.GetPosition ();
		float yDeg = 1.7f;
		
		// An anchorY of 1.7 puts each piece's pivot below the sprite, so the rotations 240, 0 and
		// 120 swing three identical pieces into a ring around the digit.
		x2RingPiece1.anchorY = yDeg;
		x2RingPiece2.anchorY = yDeg;
		x2RingPiece3.anchorY = yDeg;
		x2RingPieceGlow1.anchorY = yDeg;
		x2RingPieceGlow2.anchorY = yDeg;
		x2RingPieceGlow3.anchorY = yDeg;

		x2RingPiece1.rotation = 240f;
		x2RingPiece1.SetPosition (temp3, yAxis);
		x2RingPieceGlow1.rotation = 240f;
		x2RingPieceGlow1.SetPosition (temp3, yAxisGlows);

		x2RingPiece2.SetPosition (temp3, yAxis);
		x2RingPieceGlow2.SetPosition (temp3, yAxisGlows);
		
		x2RingPiece3.rotation = 120f;
		x2RingPiece3.SetPosition (temp3, yAxis);
		x2RingPieceGlow3.SetPosition (temp3, yAxisGlows);
		x2RingPieceGlow3.rotation = 120f;
		
		// Additive blending makes the coloured glows brighten whatever is beneath them.
		heartIndicatorGlow.shader = FShader.Additive;
		x2NumberGlow.shader = FShader.Additive;
		x2RingPieceGlow1.shader = FShader.Additive;
		x2RingPieceGlow2.shader = FShader.Additive;
		x2RingPieceGlow3.shader = FShader.Additive;
		
		// timer elements
		timerBase = new FSprite ("timerRingBase");
		timerBase.x = screenWidth - timerBase.textureRect.width * 0.65f;
		timerBase.y = pauseButton.y;
		timerBase.color = GamePlay.colBlueTextBase;
		timerBase.shader = FShader.Additive;
		timerBase.scale = 0.9f;
		timerActivity = new FSprite ("timerRing");
		timerActivity.SetPosition (timerBase.GetPosition ());
		timerActivity.alpha = 0.5f;
		timerActivity.color = timerBase.color;
		timerActivity.shader = FShader.Additive;
		timerActivity.scale = 0.9f;
		// Starts at "60", matching the timeRemaining value set on reset in challenge mode.
		countdown = new FLabel ("HeaderFontTop", "60");
		countdown.x = timerActivity.x + 0.5f;
		countdown.y = timerActivity.y + timerActivity.textureRect.height * 0.075f;
		countdown.scale = 0.6f;
		countdown.shader = FShader.Additive;
		countdown.alpha = 1f;
		timeBonus = new FSprite ("plus10s");
		// With anchorY 0.25, the vertical squash in bonusAppearPt3 collapses toward a line a
		// quarter of the way up the sprite.
		timeBonus.anchorY = 0.25f;
		timeBonus.x = countdown.x - 1f;
		timeBonus.y = countdown.y - timeBonus.textureRect.height * 1.85f;
		timeBonus.isVisible = false;
		
		AddChild (countdown);
		
		// glows
		AddChild (heartIndicator);
		AddChild (x2Number);
		AddChild (x2RingPiece1);
		AddChild (x2RingPiece2);
		AddChild (x2RingPiece3);
		AddChild (timeBonus);
		AddChild (heartIndicatorGlow);
		AddChild (x2NumberGlow);
		AddChild (x2RingPieceGlow1);
		AddChild (x2RingPieceGlow2);
		AddChild (x2RingPieceGlow3);
		AddChild (timerBase);
		AddChild (timerActivity);
		
		// used when power up indicators get killed
		killGlowRingPiece = new GoTweenConfig ().fScale (2.5f, false).fAlpha (0f, false);
		killRingPieceFade = new GoTweenConfig ().fAlpha (inactiveOpac, false);
		killRingPieceScale = new GoTweenConfig ().fScale (0.75f, false).setIterations (2, GoLoopType.PingPong);
	}

	public Vector2 heartSymbolPos { get; private set; }
	
	public Vector2 x2SymbolPos { get; private set; }
	
	public int timeRemaining { get; private set; }

	public void FadePauseButton ()
	{
		// Skips the tween when the button is already fully transparent.
		if (pauseButton.alpha > 0f) {
			Go.to (pauseButton, 0.25f, fadeOut);
		}
	}

	public void ResetTopPanel ()
	{
		// The countdown is visible only in challenge mode, so only there is the timer stopped and
		// UpdateLoop unregistered.
		if (countdown.isVisible) {
			StopTimer ();
		}
		SetSpritesToDefaults ();
	}
	
	private void SetSpritesToDefaults ()
	{
		x2RingPieceGlow1.isVisible = false;
		x2RingPieceGlow2.isVisible = false;
		x2RingPieceGlow3.isVisible = false;
		x2NumberGlow.isVisible = false;
		heartIndicatorGlow.isVisible = false;
		// Challenge mode hides the power-up indicators and shows the timer, resetting
		// timeRemaining to 60 and clearing GamePlay's timeIsUp.
		if (GamePlay.sharedGamePlay.gameMode == GamePlay.gameModes.sixtySecChallenge) {
			x2RingPiece1.isVisible = false;
			x2RingPiece2.isVisible = false;
			x2RingPiece3.isVisible = false;
			heartIndicator.isVisible = false;
			x2Number.isVisible = false;
			timeRemaining = 60;
			timerActive = false;
			GamePlay.sharedGamePlay.timeIsUp = false;
			timeBonus.isVisible = false;
			timerBase.isVisible = true;
			timerActivity.isVisible = true;
			countdown.text = timeRemaining.ToString ();
			countdown.isVisible = true;
			timerActivity.alpha = 0.5f;
			countdown.scale = 0.6f;
			countdown.alpha = 1f;
		} else {
			x2RingPiece1.isVisible = true;
			x2RingPiece2.isVisible = true;
			x2RingPiece3.isVisible = true;
			heartIndicator.isVisible = true;
			x2Number.isVisible = true;
			// Other modes restore each indicator's inactive opacity, colour and scale, undoing
			// values left behind by light-up and kill tweens.
			x2RingPiece1.alpha = inactiveOpac;
			x2RingPiece2.alpha = inactiveOpac;
			x2RingPiece3.alpha = inactiveOpac;
			x2Number.alpha = inactiveOpac;
			x2RingPiece1.color = x2Color;
			x2RingPiece2.color = x2Color;
			x2RingPiece3.color = x2Color;
			x2Number.color = x2Color;
			x2RingPiece1.scale = 1f;
			x2RingPiece2.scale = 1f;
			x2RingPiece3.scale = 1f;
			x2Number.scale = 1f;
			heartIndicatorGlow.scale = 1f;
			heartIndicator.scale = 1f;
			heartIndicator.alpha = inactiveOpac;
			heartIndicator.color = heartColor;
			heartIndicatorGlow.color = heartColor;
			timeBonus.isVisible = false;
			timerBase.isVisible = false;
			timerActivity.isVisible = false;
			countdown.isVisible = false;
		}
		pauseButton.alpha = 0.27f;
	}
	
	/// <summary>
	/// IDs: 0 heart, 1 x2 digit, 2 to 4 ring pieces. Any other value plays no sound or animation.
	/// The peak scale is 2 for the heart and digit and 1.5 for ring pieces.
	/// </summary>
	public void LightUpComponent (int componentID)
	{
		Color disColor;
		float scaleSize2;
		if (componentID == 0) {
			disColor = heartColor;
			scaleSize2 = 2f;
		} else if (componentID == 1) {
			disColor = x2Color;
			scaleSize2 = 2f;
		} else {
			disColor = x2Color;
			scaleSize2 = 1.5f;
		}
		
		FSprite targetedSprite = null;
		FSprite targetedSpriteGlow = null;
		
		switch (componentID) {
		case 0: // shield/insurance
			// Each glow is reset to invisible-at-scale-1 before its tween, so a light-up always
			// starts from a known state.
			heartIndicatorGlow.alpha = 0f;
			heartIndicatorGlow.scale = 1f;
			heartIndicatorGlow.isVisible = true;
			targetedSprite = heartIndicator;
			targetedSpriteGlow = heartIndicatorGlow;
			FSoundManager.PlaySound ("sfx/cecho1", 0.9f, 1f);
			// The achievement flags are never cleared in this class, so each submission happens at
			// most once per TopPanel instance.
			if (!reachedFirstGoal) {
				PlayKit.SubmitAchievement ("ACHIEVEMENT_ID_INSURANCE_POLICY");
				reachedFirstGoal = true;
			}
			break;
		case 1: // x2
			x2NumberGlow.alpha = 0f;
			x2NumberGlow.scale = 1f;
			x2NumberGlow.isVisible = true;
			targetedSprite = x2Number;
			targetedSpriteGlow = x2NumberGlow;
			FSoundManager.PlaySound ("sfx/cecho2", 0.5f, 1f);
			if (!threeTensInARow) {
				PlayKit.SubmitAchievement ("ACHIEVEMENT_ID_THREE_TENS_IN_A_ROW");
				threeTensInARow = true;
			}                
			break;
		case 2: // 1st ring
			x2RingPieceGlow1.alpha = 0f;
			x2RingPieceGlow1.scale = 1f;
			x2RingPieceGlow1.isVisible = true;
			x2RingPieceGlow1.scale = 1f;
			targetedSprite = x2RingPiece1;
			targetedSpriteGlow = x2RingPieceGlow1;
			FSoundManager.PlaySound ("sfx/blip1", 0.3f, 0.8f);
			break;
		case 3: // 2nd ring
			x2RingPieceGlow2.alpha = 0f;
			x2RingPieceGlow2.scale = 1f;
			x2RingPieceGlow2.isVisible = true;
			targetedSprite = x2RingPiece2;
			targetedSpriteGlow = x2RingPieceGlow2;
			FSoundManager.PlaySound ("sfx/blip1", 0.3f, 1f);
			break;
		case 4: // 3rd ring
			x2RingPieceGlow3.alpha = 0f;
			x2RingPieceGlow3.scale = 1f;
			x2RingPieceGlow3.isVisible = true;
			targetedSprite = x2RingPiece3;
			targetedSpriteGlow = x2RingPieceGlow3;
			FSoundManager.PlaySound ("sfx/blip1", 0.3f, 1.2f);
			// Completing the ring lights the x2 digit 0.3 s later, via LightUpX2.
			Futile.instance.StartDelayedCallback (LightUpX2, animTiming * 2f);
			break;
		default:
			break;
		}

		if (targetedSprite != null) {
			// light it up
			GoTween partOne = new GoTween (targetedSprite, animTiming, new GoTweenConfig ()
				.fScale (scaleSize2, false).fAlpha (1f, false).fSpriteColor (Color.white, false));

			GoTween partTwo = new GoTween (targetedSprite, animTiming * 2f, new GoTweenConfig ()
				.fScale (1f, false).fAlpha (activeOpac, false).fSpriteColor (disColor, false));

			GoTweenChain lightSpriteUp = new GoTweenChain ().append (partOne).append (partTwo);
			lightSpriteUp.autoRemoveOnComplete = true;
			
			// light up the glow that goes with it
			GoTween glowPartOne = new GoTween (targetedSpriteGlow, animTiming, new GoTweenConfig ()
				.fAlpha (1f, false).fScale (scaleSize2, false));

			GoTween glowPartTwo = new GoTween (targetedSpriteGlow, animTiming * 2f, new GoTweenConfig ()
				.fAlpha (glowOpac, false).fScale (1f, false));

			GoTweenChain ringGlow = new GoTweenChain ().append (glowPartOne).append (glowPartTwo);
			ringGlow.autoRemoveOnComplete = true;

			// play the animation
			lightSpriteUp.play ();
			ringGlow.play ();
		}
	}
	
	public void IncreaseTime(int extraTime)
	{
		FSoundManager.PlaySound ("sfx/bonus1", 0.5f, 1f);
		// timeRemaining below 1 means the bonus arrived once the count had hit zero; cuttingItFine
		// keeps this to one submission.
		if (timeRemaining < 1 && !cuttingItFine) {
			PlayKit.SubmitAchievement ("ACHIEVEMENT_ID_CUTTING_IT_FINE");
			cuttingItFine = true;
		}
		if (!reachedFirstGoal) {
			PlayKit.SubmitAchievement ("ACHIEVEMENT_ID_INSURANCE_POLICY");
			reachedFirstGoal = true;
		}
		// Only adds time and redraws the label; counting resumes only through StartTimer. The
		// label jumps to 2.5x and shrinks back to 0.6 over 0.5 s.
		timeRemaining += extraTime;
		countdown.text = timeRemaining.ToString ();
		countdown.scale = 2.5f;
		Go.to (countdown, 0.5f, scaleTo60pc);
		
		// timer bonus message
		timeBonus.alpha = 0;
		timeBonus.scaleX = 1f;
		timeBonus.scaleY = 1f;
		timeBonus.isVisible = true;
		
		GoTweenChain timeBonusAppear = new GoTweenChain ().append (
			new GoTween (timeBonus, 0.25f, bonusAppearPt1))
				.append (new GoTween (timeBonus, 0.2f, bonusAppearPt2))
				.appendDelay (1f)
				.append (new GoTween (timeBonus, 0.15f, bonusAppearPt3));
		timeBonusAppear.autoRemoveOnComplete = true;
		timeBonusAppear.play ();
	}

	#region x2 and heart indicators
	// helper function for the X2 lighting up
	private void LightUpX2 ()
	{
		LightUpComponent (1);
	}

	// part of the power up kill animation
	public void KillX2Indicator ()
	{
		// Pieces are handled in order, and the method returns at the first piece whose glow is not
		// visible. Later pieces are left alone, and the digit fades only when all three glows are
		// showing. Only the first glow's completion hides all three glows.
		if (x2RingPieceGlow1.isVisible) {
			Go.to (x2RingPieceGlow1, animTiming * 1.5f, killGlowRingPiece).setOnCompleteHandler (SetRingPiecesInvisible);
			Go.to (x2RingPiece1, animTiming * 2f, killRingPieceFade);
			Go.to (x2RingPiece1, animTiming, killRingPieceScale);
		} else {
			return;
		}
		
		if (x2RingPieceGlow2.isVisible) {
			Go.to (x2RingPieceGlow2, animTiming * 1.5f, killGlowRingPiece);
			Go.to (x2RingPiece2, animTiming * 2f, killRingPieceFade);
			Go.to (x2RingPiece2, animTiming, killRingPieceScale);
		} else {
			return;
		}
		
		
		if (x2RingPieceGlow3.isVisible) {
			Go.to (x2RingPieceGlow3, animTiming * 1.5f, killGlowRingPiece);
			Go.to (x2RingPiece3, animTiming * 2.0f, killRingPieceFade);
			Go.to (x2RingPiece3, animTiming, killRingPieceScale);
			Go.to (x2NumberGlow, animTiming * 1.5f, killGlowRingPiece);
			Go.to (x2Number, animTiming * 2.0f, killRingPieceFade);
			Go.to (x2Number, animTiming, killRingPieceScale);
			FSoundManager.PlaySound ("sfx/misc3", 0.5f, 1f);
		}
	}

	public void KillHeartIndicator ()
	{
		// Unlike the x2 kill, this runs regardless of the heart glow's visibility.
		Go.to (heartIndicatorGlow, animTiming * 1.5f, killGlowRingPiece);
		Go.to (heartIndicator, animTiming * 2.0f, killRingPieceFade);
		Go.to (heartIndicator, animTiming, killRingPieceScale);
	}
	
	// set to invisible
	private void SetRingPiecesInvisible (AbstractGoTween tw)
	{
		x2RingPieceGlow1.isVisible = false;
		x2RingPieceGlow2.isVisible = false;
		x2RingPieceGlow3.isVisible = false;
	}
	#endregion

	#region timer laurels

	public void StartTimer ()
	{
		if (!timerActive) {
			// The first interval is 1 s at 60 seconds or exactly 10, and 0.2 s otherwise, so
			// resuming, e.g. at 35, ticks after 0.2 s; UpdateLoop then lengthens it to 0.98 s.
			if (timeRemaining > 59 || timeRemaining == 10) {
				timerTick = 1f;
			} else {
				timerTick = 0.2f;
			}
			timeSinceLastTick = 0;
			// Brightens the ring to at least 0.66 while running, from the 0.5 set on reset.
			if (timerActivity.alpha < 0.66f) {
				timerActivity.alpha = 0.66f;
			}
			timerActive = true;
		}
		if (!timerUpdateActive) {
			ListenForUpdate (UpdateLoop);
			timerUpdateActive = true;
		}
	}

	// callback for when the seconds update
	private void TimerCountdown ()
	{
		// lower the time remaining and check to see where we're at..
		timeRemaining--;
		// In the last ten seconds each tick beeps louder and higher and pops the label: at 10 the
		// pitch is 1.5, the volume about 0.47 and the scale 0.9; at 1 the pitch is 2.4, the volume
		// about 0.77 and the scale 1.35.
		if (timeRemaining > 0) {
			if (timeRemaining < 11) {
				float pitchAdjust = 2.5f - timeRemaining * 0.1f;
				float volAdjust = 0.8f - timeRemaining * 0.0333f;
				FSoundManager.PlaySound ("sfx/c4", volAdjust, pitchAdjust);
				countdown.scale = 0.9f + (10 - timeRemaining) * 0.05f;
				Go.to (countdown, 0.25f, scaleTo60pc);
			}
		} else {
			// At zero the timer unregisters itself, clears both flags, notifies GamePlay, fades
			// the ring and clamps any negative count to 0 before the label is redrawn.
			countdown.scale = 1.5f;
			Go.to (countdown, 0.25f, scaleTo60pc);
			FSoundManager.PlaySound ("sfx/f5", 1f, 1f);
			RemoveListenForUpdate ();
			timerUpdateActive = false;
			timerActive = false;
			GamePlay.sharedGamePlay.TimeUp ();
			FadeTimerRing ();
			if (timeRemaining < 0) {
				timeRemaining = 0;
			}
		}
		countdown.text = timeRemaining.ToString ();
	}

	public void FadeTimerRing ()
	{
		Go.to (timerActivity, 0.5f, fadeOut);
	}

	public void PauseTimer (bool showPauseAnim)
	{
		// UpdateLoop stays registered, so the slow paused spin can run until StartTimer resumes
		// counting.
		timerActive = false;
		showTimerPausedAnim = showPauseAnim;
	}

	public void StopTimer ()
	{
		timerActive = false;
		showTimerPausedAnim = false; // we're resetting the countdown, so no animation needed here.
		// Unregisters only if registered, keeping the add and remove calls paired.
		if (timerUpdateActive) {
			timerUpdateActive = false;
			RemoveListenForUpdate ();
		}
	}

	// update loop
	private void UpdateLoop ()
	{
		if (timerActive) {
			timeSinceLastTick += Time.deltaTime;
			if (timeSinceLastTick >= timerTick) {
				// Subtracting keeps the overshoot, e.g. 1.00 accumulated against a 0.98 tick
				// carries 0.02 into the next second.
				timeSinceLastTick -= timerTick; // doing it this way allows for extremely accurate timing
				// After the first shortened or full tick, every later tick lasts 0.98 s.
				if (timerTick < 0.98f) {
					timerTick = 0.98f;
				}
				TimerCountdown (); // update time.
			}
			// The ring spins one full turn per second while counting, and 20 degrees per second
			// while paused with animation.
			timerActivity.rotation += 360f * Time.deltaTime;
		}
		if (showTimerPausedAnim) {
			timerActivity.rotation += 20f * Time.deltaTime;                        
		}
		// Wraps the rotation back after a full turn so it stays bounded.
		if (timerActivity.rotation > 360f) {
			timerActivity.rotation -= 360f;
		}
	}
	#endregion
}
