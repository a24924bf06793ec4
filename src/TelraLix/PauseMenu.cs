/*
 * A pause bar across the top of the screen with continue, restart, quit, effects and music buttons
 * over a backdrop panel. SlideOn drops the bar into place, and touch is enabled only when that
 * slide ends. Touches are matched against each button to record an exit action, and the bar slides
 * off before ExitPauseMenu runs. ExitPauseMenu saves any changed audio options and tells GamePlay
 * to restart, quit or unpause.
 */
using System;
using UnityEngine;

public class PauseMenu : FContainer, FCapturedTouchableInterface, FSmartTouchableInterface {
	MyButton continueButton;
	MyButton restartButton;
	MyButton quitButton;
	MyButton sfxButton, musicButton;
	GUIPanel backdrop;
	float offscreenY;
	bool _musicOn, _sfxOn;
	int exitMenuAction;
	GoTweenConfig slideTween;
	
	public PauseMenu() {
		_musicOn = GamePlay.sharedGamePlay.musicOn;
		_sfxOn = GamePlay.sharedGamePlay.sfxON;
		DisableSmartTouch();
		exitMenuAction = 0;
		UnityEngine.Color buttonColBlue = GamePlay.colButtonBlue;
		
		continueButton = new MyButton("symbolPlay", GamePlay.colButtonPurple, 1f);
		restartButton = new MyButton("symbolRestart", buttonColBlue, 0.75f);
		quitButton = new MyButton("symbolHome", buttonColBlue, 0.75f);
		sfxButton = new MyButton("symbolSFX", buttonColBlue, 0.75f);
		musicButton = new MyButton("symbolMusic", buttonColBlue, 0.75f);
		
		// Coordinates are centred on the screen. With a 768-high screen and 100-wide buttons, the
		// row sits at y = 384 - 60 = 324. Music and effects pack against the left edge, quit and
		// restart against the right, and continue stays at x 0.
		float btnSize = continueButton.AccessContainerSprite().textureRect.width;
		float sWidth = Futile.screen.width * 0.5f;
		float sHeight = Futile.screen.height * 0.5f;
		float bYPos = sHeight - (btnSize * 0.6f);
		continueButton.y = bYPos;
		musicButton.x = -sWidth + (btnSize * 0.5f);
		musicButton.y = bYPos;
		sfxButton.x = musicButton.x + btnSize*0.875f;
		sfxButton.y = bYPos;
		quitButton.x = sWidth - (btnSize * 0.5f);
		quitButton.y = bYPos;
		restartButton.x = quitButton.x - btnSize*0.875f;
		restartButton.y = bYPos;
		
		backdrop = new GUIPanel(new Vector2(Futile.screen.width * 1.15f, btnSize * 1.75f),GamePlay.colBlueTextBase,GamePlay.guiBGFill, false);
		backdrop.y = sHeight - (btnSize * 0.5f);
		this.AddChild(backdrop);
		
		this.AddChild(continueButton);
		this.AddChild(restartButton);
		this.AddChild(quitButton);
		this.AddChild(sfxButton);
		this.AddChild(musicButton);
		
		// Raising the container by 1.5 button widths lifts the bar above the top edge. SlideOn
		// starts from this position.
		offscreenY = btnSize * 1.5f;
		
		isVisible = false;
		
		// Touch stays disabled from the constructor until this slide completes. The independent
		// update type lets the slide run regardless of Time.timeScale.
		slideTween = new GoTweenConfig()
					.fPositionY(0f, false)
					.onComplete( (c) => { EnableSmartTouch (); } )
					.setUpdateType(GoUpdateType.TimeScaleIndependentUpdate);
	}
	
	/// <summary>
	/// Setting either property updates the matching button at once, without animation.
	/// </summary>
	public bool musicOn {
		get {
			return _musicOn;
		}
		set {
			_musicOn = value;
			musicButton.SetButtonStatus(_musicOn);
		}
	}
	public bool sfxOn {
		get {
			return _sfxOn;
		}
		set {
			_sfxOn = value;
			sfxButton.SetButtonStatus(_sfxOn);
		}
	}
	
	public void SlideOn () {
		y = offscreenY;
		this.isVisible = true;
		exitMenuAction = 0;
		GoTween slideTween = Go.to(this, 0.1f, this.slideTween);
	}
		
	public bool HandleSmartTouchBegan(int touchInd, FTouch touch) {
		bool canTouch = false;
		// A hidden menu only reappears on the next touch. Every touch is consumed, because the
		// method always returns true.
		if (this.isVisible == false) {
			this.isVisible = true;
			return true;
		}
		Vector2 touchLoc = touch.position;
		float clickAnimSpeed = 0.1f;
		// Touch is disabled first, so nothing else is handled before ExitPauseMenu. Continue waits
		// 0.2 s, the length of the two-iteration click animation, then slides off over 0.1 s.
		// Restart and quit use the same delay but move off almost instantly.
		if (continueButton.BoundingBox.Contains(touchLoc)) {
			this.DisableSmartTouch();
			continueButton.ButtonClickWithSpeed(clickAnimSpeed);
			exitMenuAction = 0;
			GoTween slideOff = Go.to(this, 0.1f,
			                         new GoTweenConfig()
			                         .fPositionY(offscreenY, false)
			                         .onComplete ( (c) => { ExitPauseMenu (); })
			                         .setDelay(clickAnimSpeed*2)
			                         .setUpdateType(GoUpdateType.TimeScaleIndependentUpdate)
			                         );
			canTouch = false;
		} else if (restartButton.BoundingBox.Contains(touchLoc)) {
			this.DisableSmartTouch();
			exitMenuAction = 1;
			restartButton.ButtonClickWithSpeed(clickAnimSpeed);
			GoTween slideOff = Go.to(this, 0.0001f,
			                         new GoTweenConfig()
			                         .fPositionY(offscreenY, false)
			                         .onComplete ( (c) => { ExitPauseMenu (); })
			                         .setDelay(clickAnimSpeed*2)
			                         .setUpdateType(GoUpdateType.TimeScaleIndependentUpdate)
			                         );
			canTouch = false;
		} else if (quitButton.BoundingBox.Contains(touchLoc)) {
			this.DisableSmartTouch();
			exitMenuAction = 2;
			quitButton.ButtonClickWithSpeed(clickAnimSpeed);
			GoTween slideOff = Go.to(this, 0.0001f,
			                         new GoTweenConfig()
			                         .fPositionY(offscreenY, false)
			                         .onComplete ( (c) => { ExitPauseMenu (); })
			                         .setDelay(clickAnimSpeed*2)
			                         .setUpdateType(GoUpdateType.TimeScaleIndependentUpdate)
			                         );
			canTouch = false;
		} else if (musicButton.BoundingBox.Contains(touchLoc)) {
			// A toggle changes only the local field. GamePlay learns of it in ExitPauseMenu.
			musicButton.ButtonToggleWithSpeed(clickAnimSpeed);
			_musicOn = musicButton.toggledOn;
			canTouch = false;
			
		} else if (sfxButton.BoundingBox.Contains(touchLoc)) {
			sfxButton.ButtonToggleWithSpeed(clickAnimSpeed);
			_sfxOn = sfxButton.toggledOn;
			canTouch = false;

		} else if (touchLoc.y < Futile.screen.height * 0.5f - (backdrop.guiPanelSize.y*0.8f) &&
			touchLoc.x > Futile.screen.width * -0.5f + (10f) &&
			touchLoc.x < Futile.screen.width * 0.5f - (10f) &&
			this.isVisible) {
			// A touch below the panel's lower part and more than 10 units from either side hides
			// the menu without leaving the pause.
			canTouch = true;
		}
		
		if (canTouch == true) {
			this.isVisible = false;
		}
		return true;
	}
	
	public void BackButtonExit () {
		// The back button always acts as continue. If the menu is hidden, it exits at once without
		// sliding.
		exitMenuAction = 0;
		if (this.isVisible == true) {
			GoTween slideOff = Go.to(this, 0.1f,
			                         new GoTweenConfig()
			                         .fPositionY(offscreenY, false)
			                         .onComplete ( (c) => { ExitPauseMenu (); })
			                         .setUpdateType(GoUpdateType.TimeScaleIndependentUpdate)
			                         );
		} else {
			ExitPauseMenu ();
		}
	}
	
	void ExitPauseMenu () {
		var GP = GamePlay.sharedGamePlay;
		this.isVisible = false;
		// Options are saved once if either setting differs from GamePlay's. musicChanged is set
		// only for music, because only music decides the song action passed on continue.
		bool musicChanged = false;
		if (_musicOn != GP.musicOn) {
			musicChanged = true;
			GP.ApplyAndSaveOptions(_musicOn,_sfxOn);
		} else if (_sfxOn != GP.sfxON) {
			GP.ApplyAndSaveOptions(_musicOn,_sfxOn);
		}
		
		// Take care of exit menu actions
		switch (exitMenuAction) {
		case 1:	// Restart
			GP.ResetGame();
			break;
		case 2:	// Quit
			GP.QuitGame();
			break;
		default:	// Continue, don't unpause here, let calling method do it
			int songAction;
			if (musicChanged) {
				if (_musicOn == true) {
					songAction = 1; // Play
				} else {
					songAction = 2; // Stop
				}
			} else {
				songAction = 0; // Resume or do nothing
			}
			GP.UnpauseGameWithSongAction(songAction);
			break;
		}
	}
	
	/// <summary>
	/// The remaining interface handlers do nothing; all the work happens when a touch begins.
	/// </summary>
	public void HandleSmartTouchMoved(int touchInd, FTouch touch) {
	}
	
	public void HandleSmartTouchEnded(int touchInd, FTouch touch) {
	}
	
	public void HandleSmartTouchCanceled(int touchInd, FTouch touch) {
	}
}
