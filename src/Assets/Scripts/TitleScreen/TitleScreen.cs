/*
 * Builds the title screen as one container with two pages side by side: the title page centred at
 * the origin and an options page one screen width to the right. A full-screen curtain covers both.
 * The constructor lays out the letter ring, the bottom button row, the mode selector and the
 * options page, then starts music. The screen stays dark and untouchable until FadeCurtain, also
 * the last step of ResetTitleScreen, fades the curtain out. Each tap goes to
 * HandleSingleTouchBegan, which acts on the first of titleActive, optionsActive or modeInfoActive
 * that is set. Slides, the help overlay and the quit menu clear those flags, and tween completions
 * set them again, while game mode and saved settings live in the shared GamePlay object.
 */
using System;
using UnityEngine;

public class TitleScreen : FContainer, FCapturedTouchableInterface, FSingleTouchableInterface
{
    /// <summary>
    /// Records which page a finished slide should activate. SetActivePage maps titlePage,
    /// optionsPage and helpPage to their input flags and has no case for scoresPage.
    /// </summary>
    private enum pageTypes {titlePage = 1, optionsPage, helpPage, scoresPage};
    private pageTypes currentPage;
    /// <summary>
    /// Input flags for the touch handler. Transitions clear them, so a tap made while all are false
    /// falls through and does nothing.
    /// </summary>
    private bool titleActive = true , optionsActive;
    private bool modeInfoActive;
    /// <summary>
    /// On-screen copy of the music setting. It follows the options toggle at once, while GamePlay
    /// is updated only when ExitOptions finds a difference.
    /// </summary>
    private bool titleMusicOn;
    
    /// <summary>
    /// Endless alpha pulse on the TOUCH TO START label. PlayButtonPressed removes it from Go and
    /// ResetTitleScreen adds it back.
    /// </summary>
    private GoTween touchToStartFadeSeq;
    
    Color cBlack = new Color(0.0f,0.0f,0.0f);
    
    /// <summary>
    /// True only when the link row was built; it guards every test against twClickZone.
    /// </summary>
    private bool twClickable;
	/// <summary>
	/// Set when the opening curtain fade completes and cleared by ResetTitleScreen and
	/// PlayButtonPressed; BackPressed opens the quit menu only while it is true.
	/// </summary>
	private bool titleScreenReady;
    
    /// <summary>
    /// Expressed in options-page coordinates, matching the shifted touch position used in the
    /// options branch.
    /// </summary>
    private Rect twClickZone;
    
	private GamePlay sharedGameplay = GamePlay.sharedGamePlay;
	
	//titleScreen stuff
	private MyButton optionsButton;
	private MyButton scoreButton;
	private MyButton costumeButton;
	private MyButton exitOptionsButton;
	private MyButton SFXButton;
	private MyButton musicButton;
	private MyButton helpButton;
	private MyButton achButton;
    private QuitMenu _quitMenu;
	
	private FLabel pressStart;
	private FLabel modeSelectText;
    private FLabel sfxLabel, musicLabel;
    
    /// <summary>
    /// Tap bands for changing game mode. The first sits around the selector's resting place; the
    /// second sits at its raised position during the help overlay and is built on the first
    /// ShowInstructions call.
    /// </summary>
    private Rect modeSelectArea;
    private Rect modeSelectArea2;
    
    private FSprite leftArrow, rightArrow;
    private FSprite instructions;
    private FSprite curtain;
    
    /// <summary>
    /// Groups both arrows and the mode label, so the help overlay can move them together by
    /// tweening only this container's y.
    /// </summary>
    private FContainer gameModeContainer;
    
    private LetterRing titleLetters;

	public TitleScreen()
	{
		titleScreenReady = false;
        
		currentPage = pageTypes.titlePage;
        
        titleLetters = new LetterRing();
        titleLetters.y = 50.0f;
        AddChild(titleLetters);
        
        // MakeMenus reads titleLetters' y to place the start label, so the ring has to exist
        // before this call.
        MakeMenus();
        
        CreateOptionsPage();
        
        // Must be read before PlayMusic below, which plays only when this copy is true.
        titleMusicOn = sharedGameplay.musicOn;
        
        // Full-screen cover added after everything else, so it draws on top; it starts opaque and
        // stays so until FadeCurtain runs.
        curtain = new FSprite(Futile.whiteElement);
        curtain.sortZ = 1.0f;
        curtain.color = cBlack;
        
        // Scaling to screen size plus 6 points overlaps each edge by 3 so no border shows; e.g. a
        // 480-wide screen and a 16-wide element give scaleX 486 / 16 = 30.375.
        curtain.scaleX = (Futile.screen.width + 6.0f) / curtain.textureRect.width;
        curtain.scaleY = (Futile.screen.height + 6.0f) / curtain.textureRect.height;
        curtain.alpha = 1.0f;
        AddChild(curtain);
        
        PlayMusic();
        
    }
    
    /// <summary>
    /// Undoes what PlayButtonPressed changed (container and letter scale, pulse tween, curtain,
    /// current page), then restarts the spin and music and fades back in.
    /// </summary>
    public void ResetTitleScreen()
    {
        titleScreenReady = false;
        titleMusicOn = sharedGameplay.musicOn;
        
        // Re-syncs both toggles with the stored settings so the options page shows what GamePlay
        // holds.
        SFXButton.SetButtonStatus(sharedGameplay.sfxON);
        musicButton.SetButtonStatus(titleMusicOn);
        
        scale = 1.0f;
		titleLetters.scale = 1.0f; //put the letters back in place

        curtain.isVisible = true;
        curtain.alpha = 1.0f;
        
        currentPage = pageTypes.titlePage;
        
        isVisible = true;
        
        // The badge is added only when GamePlay reports new unlocks; ShowCostumes and
        // PlayButtonPressed remove it.
        bool newCostumes = sharedGameplay.CheckNewCostumeUnlocks(0, false);
        if(newCostumes)
        {
            costumeButton.ShowNewIndicatorWithColor(GamePlay.colButtonPurple);
        }
        
        // Re-adds the pulse that PlayButtonPressed removed from Go.
        Go.addTween(touchToStartFadeSeq);
        
        titleLetters.StartSpin();  
        PlayMusic();
        
        FadeCurtain();
    }
    
    /// <summary>
    /// Input stays off until the 0.4 s fade completes; only then is the curtain hidden, the screen
    /// marked ready and single touch enabled.
    /// </summary>
    public void FadeCurtain()
    {
        Go.to(curtain, 0.4f, 
            new GoTweenConfig().fAlpha(0.0f).onComplete(c =>
                {
                    curtain.isVisible = false;
                    titleScreenReady = true;
                    EnableSingleTouch();
                }
            )
        );
            
        
    }
    
    private void CreateOptionsPage()
    {
		float screenHeight = Futile.screen.height;
		float screenHeightHalf = screenHeight/2;

		float screenWidth = Futile.screen.width;
        // Holds the full screen width: with Futile's origin at the screen centre, x = screenWidth
        // centres this page one screen to the right, where SlideToOptions brings it into view.
        float screenWidthHalf = screenWidth ;
        
        FLabel header = new FLabel("HeaderFontBase", "OPTIONS");
        // With the label centred on its position, y = half the screen height minus half the text
        // height puts the header's top at the top edge.
        header.SetPosition(screenWidthHalf, (screenHeight/2) - header.textRect.height/2);
		header.color = GamePlay.colBlueTextBase;
        
        // Copy of the header in the top font, drawn additively over the base label and raised by
        // 4% of its text height.
        FLabel headerTop = new FLabel("HeaderFontTop", header.text);
        float headerTopOffset = headerTop.textRect.height * 0.04f;
        headerTop.SetPosition(screenWidthHalf ,header.y + headerTopOffset);
        headerTop.color = GamePlay.colBlueTextTop;
        headerTop.shader = FShader.Additive;
        
        
        SFXButton = new MyButton("symbolSFX", GamePlay.colButtonBlue);
        // Uses the full sprite width, unlike the 0.4 factor in MakeMenus; e.g. width 100 puts SFX
        // at +110 and music at -110 from the page centre, both 135 below the header.
        float buttonWidth = SFXButton.AccessContainerSprite().width;
        SFXButton.SetPosition(screenWidthHalf + buttonWidth * 1.1f, headerTop.y - buttonWidth * 1.35f);
        sfxLabel = new FLabel("SmallFontTop", "SOUND FX");
        sfxLabel.SetPosition(SFXButton.x, SFXButton.y - buttonWidth*0.75f);

        
        musicButton = new MyButton("symbolMusic", GamePlay.colButtonBlue);
        musicButton.SetPosition(screenWidthHalf - buttonWidth * 1.1f, SFXButton.y);
        musicLabel = new FLabel("SmallFontTop", "MUSIC");
        musicLabel.SetPosition(musicButton.x, sfxLabel.y);
		
		AddChild(SFXButton);
        SFXButton.SetButtonStatus(sharedGameplay.sfxON); 
		
		AddChild(musicButton);
        musicButton.SetButtonStatus(sharedGameplay.musicOn);

        // Translucent panel behind the credits block; its y, width and height are set below once
        // the text is measured.
        FSprite buttonsBack = new FSprite(Futile.whiteElement);
        buttonsBack.color = GamePlay.colButtonBlue;
        buttonsBack.alpha = 0.25f;
        AddChild(buttonsBack);
        

        
        //twitter stuff
        bool buttonLinkOn = true;
        FLabel creditsLabel = new FLabel("SmallFontTop", "Created by Jane Doe");
        creditsLabel.anchorY = 1.0f;
        creditsLabel.SetPosition(screenWidthHalf, buttonWidth * 0.8f);
        // With anchorY 1 each label's y is its top edge, so the next line starts 2.1 label heights
        // below the credit line's top.
        float nextTextOffset = creditsLabel.y - creditsLabel.textRect.height*2.1f;
        if(buttonLinkOn)
        {
            MyButton twitterButton = new MyButton("symbolTwitter", GamePlay.colButtonTeal, 0.34f);
            FLabel twitterLabel = new FLabel("SmallFontTop", "@ExampleStudio");
            twitterLabel.SetPosition(screenWidthHalf + twitterLabel.textRect.width * 0.1f, nextTextOffset);
            twitterButton.SetPosition(twitterLabel.x - twitterLabel.textRect.width*0.58f,nextTextOffset);
            AddChild(twitterButton);
            AddChild(twitterLabel);
            
            // The zone starts at the button's left and bottom edges and spans the label's width
            // plus half a button, one label height tall.
            twClickable = true;
            Rect buttonRect = twitterButton.BoundingBox;
            twClickZone = new Rect(twitterButton.x - buttonRect.width*0.5f, twitterButton.y - buttonRect.height*0.5f, twitterLabel.textRect.width + buttonRect.width*0.5f, twitterLabel.textRect.height);
        }
        else
        {
            nextTextOffset = creditsLabel.y;
            twClickable = false;
        }
        
        
        FLabel paLabel = new FLabel("SmallFontTop", "Dedicated to Kim :)");
        paLabel.anchorY = 1.0f;
        paLabel.SetPosition(screenWidthHalf, nextTextOffset- paLabel.textRect.height * 1.2f);
        float backTextY;
        
        if(twClickable)
        {
            backTextY = paLabel.y - paLabel.textRect.height*2.0f;
            FLabel thanksToLabel = new FLabel("SmallFontTop", "Thanks to:\n\nAlex Sample  -  Futile open source framework\nprime31  -  GoKit tween library\nSam Example  -  free font Titan One");
            thanksToLabel.anchorY = 1.0f;
            thanksToLabel.scale = 0.75f;
            thanksToLabel.SetPosition(screenWidthHalf, backTextY);
            // Panel centre is the midpoint between the credit line's top and a point 0.8 list
            // heights below the list's top.
            buttonsBack.y = ( creditsLabel.y + (backTextY - thanksToLabel.textRect.height*0.8f) ) * 0.5f;
            AddChild(thanksToLabel);
            
            // Panel width is 80% of the list width, clamped to leave 4 points per side; e.g. a
            // 600-wide list on a 480 screen gives 480, clamped to 472.
            buttonsBack.width = thanksToLabel.textRect.width * 0.8f;
            if(buttonsBack.width > (screenWidth-8.0f) )
            {
                buttonsBack.width = (screenWidth-8.0f);
            }
            // Height runs from half a credit line above the credit label's y to 0.85 list heights
            // below backTextY.
            buttonsBack.height = creditsLabel.y +creditsLabel.textRect.height*0.5f - (backTextY - thanksToLabel.textRect.height*0.85f );
        }
        else
        {
            creditsLabel.y = buttonWidth * 0.5f;
            paLabel.y = creditsLabel.y - paLabel.textRect.height * 1.5f;
            backTextY = paLabel.y - paLabel.textRect.height*0.5f;
            buttonsBack.y = (creditsLabel.y + (paLabel.y- paLabel.textRect.height)) * 0.5f;
            buttonsBack.width = creditsLabel.textRect.width;
            buttonsBack.height = creditsLabel.y + creditsLabel.textRect.height*0.5f - (paLabel.y - paLabel.textRect.height);
        }

        AddChild(paLabel);
        AddChild(creditsLabel);

        
        
        //end twitter stuff
        buttonsBack.x = screenWidth;
        
        FLabel copywriteText = new FLabel("SmallFontTop", "\u00A9 2014, 2015 Jane Doe");
        copywriteText.scale = 0.7f;
        
        copywriteText.SetPosition(screenWidthHalf, -screenHeightHalf + copywriteText.textRect.height/2);
        AddChild(copywriteText);

        AddChild(sfxLabel);
        AddChild(musicLabel);
        AddChild(header);
        
        // Initial label colours follow the saved toggle states; later toggles tween the colour
        // instead.
        if(SFXButton.toggledOn)
        {sfxLabel.color = Color.white;}
        else
        {sfxLabel.color = Color.grey;}
        
        if(musicButton.toggledOn)
        {musicLabel.color = Color.white;}
        else
        {musicLabel.color = Color.grey;}
        
        // Added after the base header, so the additive copy draws above it.
        AddChild(headerTop);
        
    }
    
    
    private void MakeMenus()
    {
		float screenWidth = Futile.screen.width;
		float screenWidthHalf = screenWidth / 2;
		float screenHeight = Futile.screen.height;
		float screenHeightHalf = screenHeight / 2;
        
        
        
        bool newCostumes = sharedGameplay.CheckNewCostumeUnlocks(0, false);
		float buttonScale = 0.55f;
        
        // Null means no quit menu is open; BackPressed uses this to choose between opening the
        // menu and quitting.
        _quitMenu = null;
        
        exitOptionsButton = new MyButton("symbolBack", GamePlay.colButtonBlue, buttonScale);
        // The spacing unit is 40% of the scaled sprite width. With a 100-wide sprite it is 40,
        // putting scores, achievements, help, options and costumes at x = -160, -80, 0, 80 and
        // 160, all one unit above the bottom edge.
        float buttonWidth = exitOptionsButton.AccessContainerSprite().width * 0.4f;
        float buttonY = buttonWidth - (screenHeightHalf);
        // Half a screen plus one unit lands near the left edge of the options page, which is
        // centred one full screen right.
        exitOptionsButton.SetPosition(screenWidthHalf + buttonWidth, buttonY);
        AddChild(exitOptionsButton);
        
        optionsButton  = new MyButton("symbolOptions", GamePlay.colButtonBlue, buttonScale);
        optionsButton.SetPosition(buttonWidth * 2,buttonY);
        AddChild(optionsButton);
        
        helpButton  = new MyButton("symbolHelp", GamePlay.colButtonPurple, buttonScale);
        helpButton.SetPosition(0,buttonY);
        AddChild(helpButton);
        
        costumeButton = new MyButton("symbolCostume", GamePlay.colButtonBlue, buttonScale);
        costumeButton.SetPosition(buttonWidth * 4,buttonY);
        AddChild(costumeButton);
        if(newCostumes)
        {
            costumeButton.ShowNewIndicatorWithColor(GamePlay.colButtonPurple);
        }

        scoreButton = new MyButton("symbolRanking", GamePlay.colButtonBlue, buttonScale);
        scoreButton.SetPosition(buttonWidth * -4, buttonY);
        AddChild(scoreButton);
        
        achButton  = new MyButton("symbolTrophy", GamePlay.colButtonBlue, buttonScale);
        achButton.SetPosition(buttonWidth * -2, buttonY);
        AddChild(achButton);
        
        float buttonContainerW = helpButton.AccessContainerSprite().GetTextureRectRelativeToContainer().width;

		pressStart = new FLabel("HeaderFontTop", "TOUCH TO START" ); 
		pressStart.scale = 0.75f;
        
        modeSelectText = new FLabel("SmallFontTop", "60 SECOND CHALLENGE");
        modeSelectText.alpha = 0.9f;
        modeSelectText.y = helpButton.GetPosition().y + buttonContainerW*0.85f;
        
        // Places the start label midway between the mode label and a point 2.25 button widths
        // below the letter ring.
        pressStart.y = (titleLetters.GetPosition().y - buttonContainerW*2.25f + modeSelectText.y) * 0.5f;

        
        // Iterations of -1 repeat without end; PingPong swings alpha from its current value to 0.5
        // and back, one second each way.
        touchToStartFadeSeq = new GoTween(pressStart, 1.0f,
            new GoTweenConfig()
            .fAlpha(0.5f)
            .setIterations(-1, GoLoopType.PingPong)
        );
        Go.addTween(touchToStartFadeSeq);
        
        Rect modeSelectTextRect = modeSelectText.textRect;
        
        
        // Band 10 points in from each screen edge, reaching from 1.75 text heights below the
        // label's y to 0.25 above it; that top edge is also the threshold above which a tap starts
        // play.
        modeSelectArea = new Rect(10.0f-screenWidthHalf,modeSelectText.y-modeSelectTextRect.height*1.75f,screenWidth-20.0f,modeSelectTextRect.height*2.0f);
        
        switch(sharedGameplay.gameMode)
        {
            case GamePlay.gameModes.classicMode:
                modeSelectText.text = "CLASSIC MODE";
                break;
            case GamePlay.gameModes.sixtySecChallenge:
                modeSelectText.text = "60 SECOND CHALLENGE";
                break;
        }
        
        leftArrow = new FSprite("leftTextArrow");
        // Left arrow 14 points left of the text's left edge; the right one mirrors it across x =
        // 0, matching the label, which stays at x 0.
        leftArrow.SetPosition(modeSelectText.x - modeSelectText.textRect.width*0.5f - 14.0f, modeSelectText.y - 3.2f);
        rightArrow = new FSprite("leftTextArrow");
        rightArrow.width = -rightArrow.width;//set the arrow orientation
        rightArrow.SetPosition(-leftArrow.x, leftArrow.y);
        
        gameModeContainer = new FContainer();
        AddChild(gameModeContainer);
        gameModeContainer.AddChild(leftArrow);
        gameModeContainer.AddChild(rightArrow);
        gameModeContainer.AddChild(modeSelectText);
        
        AddChild(pressStart);
    }
    
    /// <summary>
    /// Used as the delayed callback that gives input back after the leaderboard or achievements
    /// view is requested.
    /// </summary>
    private void RestoreTouch()
    {
        EnableSingleTouch();
    }
    
     //return true if you absorbed the event
    public bool HandleSingleTouchBegan( FTouch touch)
    {
        // Button animation time; delayed touch restores wait three times this, 0.3 s.
        float anim = 0.1f;

        Vector2 touchPosition = touch.position;
        
        // Order matters: buttons are tested first, then the mode band, and only a tap above the
        // band that hit nothing else starts the game; unmatched taps below the band do nothing.
        if(titleActive)
        {
            if(scoreButton.BoundingBox.Contains(touchPosition))
            {
                DisableSingleTouch();
                scoreButton.ButtonClickWithSpeed(anim);
                PlayKit.ShowLeaderboard();
                //delay regaining single touch to wait 'til the leaderboard menu definitely closed
                Futile.instance.StartDelayedCallback(RestoreTouch, anim * 3);
            }
            else if(achButton.BoundingBox.Contains(touchPosition))
            {
                DisableSingleTouch();
                achButton.ButtonClickWithSpeed(anim);
                PlayKit.ShowAchievements();
                Futile.instance.StartDelayedCallback(RestoreTouch, anim * 3);
            }
			
            else if(optionsButton.BoundingBox.Contains(touchPosition))
            {
                // Flags are cleared now; SetActivePage turns optionsActive on from currentPage
                // when the slide ends.
                currentPage = pageTypes.optionsPage;
                titleActive = false;
                modeInfoActive = false;
                optionsButton.ButtonClickWithSpeed(anim);
                
                SlideToOptions();
            }
            else if(helpButton.BoundingBox.Contains(touchPosition))
            {
                // modeInfoActive is set only when the selector finishes rising in
                // ShowInstructions, so taps during the rise are ignored.
                Futile.gamePaused = false;
                
                currentPage = pageTypes.helpPage; 

                titleActive = false;
                optionsActive = false;
                
                helpButton.ButtonClickWithSpeed(anim);
                ShowInstructions();
            }
			else if(costumeButton.BoundingBox.Contains(touchPosition))
			{
                // Touch is not re-enabled here.
                DisableSingleTouch();
                costumeButton.ButtonClickWithSpeed(anim);
                ShowCostumes();
			} 
            else if(modeSelectArea.Contains(touchPosition))
            {

                // Right half of the band passes true to GamePlay.ChangeModeNext, left half passes
                // false.
                if(touchPosition.x > 0.0f)
                {
                    ChangeGameModeNext(true);
                }
                else
                {
                    ChangeGameModeNext(false);
                }
            }
            else if(touchPosition.y > (modeSelectText.y + modeSelectText.textRect.height * 0.25f))
            {
                DisableSingleTouch();
                PlayButtonPressed();
            }
        }
        else if(optionsActive)
        {
            //offset the box in case we're transitioning
            touchPosition.x += Futile.screen.width;
				
            // The options page is centred one screen width right of the origin, so the shifted
            // touch is in the coordinates its buttons and twClickZone were laid out in.
            if(musicButton.BoundingBox.Contains(touchPosition))
            {
                musicButton.ButtonToggleWithSpeed(anim);
                if(musicButton.toggledOn)
                {
                    // titleMusicOn is set right away and PlayMusic runs 0.5 s later, playing only
                    // if it is still true; toggling off within that time keeps the music silent.
                    Futile.instance.StartDelayedCallback(PlayMusic, 0.5f);
                    titleMusicOn = true;
                    Go.to(musicLabel, anim,
                        new GoTweenConfig().fLabelColor(Color.white)
                    );
                }
                else
                {
                    FSoundManager.StopMusic1();
                    titleMusicOn = false;
                    Go.to(musicLabel, anim,
                        new GoTweenConfig().fLabelColor(new Color(0.5f, 0.5f, 0.75f))
                    );
                }
            }
				
            else if(SFXButton.BoundingBox.Contains(touchPosition))
            {
                // SFX only changes the button and label here; ExitOptions is what writes the
                // setting to GamePlay.
                SFXButton.ButtonToggleWithSpeed(anim);
                
                if(SFXButton.toggledOn)
                {
                    Go.to(sfxLabel, anim,
                        new GoTweenConfig().fLabelColor(Color.white)
                    );
                }
                else
                {
                    Go.to(sfxLabel, anim,
                        new GoTweenConfig().fLabelColor(new Color(0.5f, 0.5f, 0.75f))
                    );
                }
            }
            else if(twClickable && twClickZone.Contains(touchPosition))
            {
                Application.OpenURL("http://twitter.com/examplestudio");
            }
            else if(exitOptionsButton.BoundingBox.Contains(touchPosition))
            {
                exitOptionsButton.ButtonClickWithSpeed(anim);

                ExitOptions();
            }
        }
        else if(modeInfoActive)
        {
            // While the overlay is open the help button shows an OK symbol and closes it.
            if(helpButton.BoundingBox.Contains(touchPosition))
            {
                helpButton.ButtonClickWithSpeed(anim);
                HideInstructions();
            }
            else if(modeSelectArea2.Contains(touchPosition))
            {
                if(touchPosition.x > 0.0f)
                {
                    ChangeGameModeNext(true);
                }
                else
                {
                    ChangeGameModeNext(false);
                }
            }
        }
        
        // Always reports the touch as absorbed, even when nothing was hit.
        return(true);
        
    }
    
    
    /// <summary>
    /// GamePlay is updated only when a toggle differs from its stored value, so an unchanged visit
    /// saves nothing.
    /// </summary>
    private void ExitOptions()
    {
        optionsActive = false;
        currentPage = pageTypes.titlePage;
        
        if(musicButton.toggledOn != sharedGameplay.musicOn || SFXButton.toggledOn != sharedGameplay.sfxON)
        {
            sharedGameplay.ApplyAndSaveOptions(musicButton.toggledOn, SFXButton.toggledOn);
        }
        
        SlideToTitle();
    }
    
    /// <summary>
    /// Completion handler for both slides: it turns on only the flag for currentPage, which the
    /// caller set before sliding.
    /// </summary>
    private void SetActivePage(AbstractGoTween tween)
    {
        switch(currentPage)
        {
            case pageTypes.titlePage:
                titleActive = true;
                break;
            case pageTypes.optionsPage:
                optionsActive = true;
                break;
            case pageTypes.helpPage:
                modeInfoActive = true;
                break;
        }
    }
    
     private void PlayMusic()
    { 
        if(titleMusicOn)
        {
			FSoundManager.PlayMusic1("music/titleTune", 1.0f, true, true);
		}
    }
    
	/// <summary>
	/// Swaps to the next or previous mode with a short animation. GamePlay changes mode at once,
	/// while the label text changes midway through the fade.
	/// </summary>
	private void ChangeGameModeNext(bool direction)
	{
        // Touch stays off until fadeIn completes, so a second tap cannot start an overlapping
        // swap.
        DisableSingleTouch();
        FSoundManager.PlaySound("sfx/pop", 0.75f, 1.5f);
        sharedGameplay.ChangeModeNext(direction);
        
        // Pulses the help button to 1.2x and back over 0.2 s; the chain removes itself when done.
        float origScale = helpButton.scale;
        GoTween forward = new GoTween(helpButton, 0.1f, new GoTweenConfig().fScale(origScale * 1.2f));
        GoTween back = new GoTween(helpButton, 0.1f, new GoTweenConfig().fScale(origScale));
        
        GoTweenChain buttonSizeUp = new GoTweenChain()
            .append(forward)
            .append(back);
        buttonSizeUp.autoRemoveOnComplete = true;
        buttonSizeUp.play();
        //set fade out
        float fadeTime = 0.1f;

        Go.to(leftArrow, fadeTime, new GoTweenConfig().fAlpha(0.0f));
        Go.to(rightArrow, fadeTime, new GoTweenConfig().fAlpha(0.0f));
        
        if(modeInfoActive)
        {
            Go.to(instructions, fadeTime, new GoTweenConfig().fAlpha(0.0f));
        }
        // The text swap happens in UpdateGameModeText when this fade-out ends, while the label is
        // invisible.
        GoTween fadeOut = new GoTween(modeSelectText, fadeTime,
            new GoTweenConfig()
                .fScale(0.95f)
                .fAlpha(0.0f)
                .onComplete(this.UpdateGameModeText)
        );
        
        GoTween fadeIn = new GoTween(modeSelectText, fadeTime, 
            new GoTweenConfig()
                .fScale(1.0f)
                .fAlpha(0.9f)
        );
        
        fadeIn.setOnCompleteHandler(c => { EnableSingleTouch();});//to avoid toucch until buttons enabled
        
        GoTweenChain wordZoom = new GoTweenChain()
            .append(fadeOut)
            .append(fadeIn);
        wordZoom.autoRemoveOnComplete = true;
        wordZoom.play();
		
	}
    /// <summary>
    /// Runs at the midpoint of the mode swap. It sets the new label, moves the arrows to fit it,
    /// and, only while the overlay is open, loads the matching instructions image and fades it back
    /// in. A mode with no case leaves everything unchanged.
    /// </summary>
    private void UpdateGameModeText(AbstractGoTween tw)
    {
        string instructionImageName = null;
        
        switch(sharedGameplay.gameMode)
        {
            case GamePlay.gameModes.classicMode:
                modeSelectText.text = "CLASSIC MODE";
                UpdateArrowPositions();
                if(modeInfoActive)
                {
                    instructionImageName = "classicMode";
                }
                break;
            case GamePlay.gameModes.sixtySecChallenge:
                modeSelectText.text = "60 SECOND CHALLENGE";
                UpdateArrowPositions();
                if(modeInfoActive)
                {
                    instructionImageName = "challengeMode";
                }
                break;
        }
        
        if(instructionImageName != null)
        {
            instructions.element = Futile.atlasManager.GetElementWithName(instructionImageName);
            Go.to(instructions, 0.1f, new GoTweenConfig().fAlpha(1.0f));
        }
    }
    
    /// <summary>
    /// e.g. a 200-wide label at x 0 gives arrows at -114 and +114; both fade back in after the
    /// fade-out in ChangeGameModeNext.
    /// </summary>
    private void UpdateArrowPositions()
    {
        leftArrow.x = modeSelectText.x - modeSelectText.textRect.width*0.5f - 14.0f;
        rightArrow.x = -leftArrow.x;
        
        Go.to(leftArrow, 0.1f, new GoTweenConfig().fAlpha(1.0f));
        Go.to(rightArrow, 0.1f, new GoTweenConfig().fAlpha(1.0f));
    }
    
    /// <summary>
    /// Slides the whole container left one screen width over 0.3 s and scrolls the shared
    /// background by the same distance in the same time; SetActivePage runs when the slide ends.
    /// </summary>
    private void SlideToOptions()
    {
        Go.to(this, 0.3f, new GoTweenConfig().fPositionX(0.0f-Futile.screen.width).onComplete(this.SetActivePage));
        sharedGameplay.ScrollBGSideways(0.0f-Futile.screen.width, 0.3f);
    }
    
    /// <summary>
    /// Returns the container to x 0 while the background scrolls back by one screen width.
    /// </summary>
    private void SlideToTitle()
    {
        Go.to(this, 0.3f, new GoTweenConfig().fPositionX(0.0f).onComplete(this.SetActivePage));
        sharedGameplay.ScrollBGSideways(Futile.screen.width, 0.3f);
    }
    
    
    //shows the extra help text for the current game mode
    private void ShowInstructions()
    {
        string imageName;
        switch(sharedGameplay.gameMode)
        {  
            case GamePlay.gameModes.classicMode:
                imageName = "classicMode";
                break;
            case GamePlay.gameModes.sixtySecChallenge:
                imageName = "challengeMode";
                break;
            default:
                imageName = "classicMode";
                break;
        }
        
        // The sprite is created on first use and reused afterwards; the second mode band is built
        // in the same step, so it exists before modeInfoActive can be set.
        if(instructions != null)
        {
            instructions.element = Futile.atlasManager.GetElementWithName(imageName);
        }
        else
        {
            instructions = new FSprite(imageName);
            instructions.anchorY = 1.0f;
            instructions.sortZ = 1.0f;
            instructions.y = modeSelectText.y - modeSelectText.textRect.height;
            AddChild(instructions);

            // Same x and size as the first band, with its bottom set from the same offset above
            // helpButton.y that bottomOfButton uses below.
            modeSelectArea2 = new Rect(modeSelectArea.x, helpButton.y +320f - modeSelectText.textRect.height*0.90f, modeSelectArea.width, modeSelectArea.height);
        }
        instructions.alpha = 0.0f;
        
        float time = 0.2f;
        
        float bottomOfButton = helpButton.y + 320f;
        Go.to(instructions, time, 
            new GoTweenConfig()
            .fPositionY(bottomOfButton - modeSelectText.textRect.height)
            .fAlpha(1.0f)
        );
        
        // The container moves by the distance from the label's own y to the target, so the label
        // ends at bottomOfButton; e.g. label at -100 and target 150 move the container to 250.
        float gameModeFinalPos = bottomOfButton - modeSelectText.y;
        Go.to(gameModeContainer, time, 
            new GoTweenConfig()
                .fPositionY(gameModeFinalPos)
                .onComplete(c =>
                {
                    // The button becomes OK and the overlay accepts taps only after the rise
                    // finishes.
                    helpButton.ChangeButtonSymbol("symbolOK");
                    modeInfoActive = true;
                })

        );
        
        curtain.color = GamePlay.bgColor;
        curtain.isVisible = true;
        Go.to(curtain, time,
            new GoTweenConfig()
                .fAlpha(0.9f)
        );
        
        // Lifts the selector and help button above the curtain's sortZ of 1 and asks the container
        // to re-sort.
        gameModeContainer.sortZ = 2.0f;
        helpButton.sortZ = 2.0f;
        shouldSortByZ = true;
    }
    
    /// <summary>
    /// Clears modeInfoActive at once, leaving every input flag off until FinishedHidingInstructions
    /// sets titleActive.
    /// </summary>
    private void HideInstructions()
    {
        currentPage = pageTypes.titlePage;
        modeInfoActive = false;
        
        float time = 0.2f;
        
		float bottomOfButton = helpButton.y + helpButton.BoundingBox.height * 0.7f;
        Go.to(instructions, time, 
            new GoTweenConfig()
            .fPositionY(bottomOfButton -  modeSelectText.textRect.height)
            .fAlpha(0.0f)
        );

		Go.to(gameModeContainer, time, 
            new GoTweenConfig()
                .fPositionY(0.0f)
                .onComplete(this.FinishedHidingInstructions)

        );
        
        Go.to(curtain, time,
            new GoTweenConfig()
                .fAlpha(0.0f)
        );

    }
    
    /// <summary>
    /// Puts the curtain back to a hidden black cover, lowers the raised z values with a re-sort and
    /// restores the help symbol.
    /// </summary>
    private void FinishedHidingInstructions(AbstractGoTween tw)
    {
        curtain.isVisible = false;
        curtain.color = cBlack;
        
        gameModeContainer.sortZ = 0.0f;
        helpButton.sortZ = 0.0f;
        shouldSortByZ = true;
        
        helpButton.ChangeButtonSymbol("symbolHelp");
        
        titleActive = true;//make sure we don't reactivate before the info window returns
    }
    
    /// <summary>
    /// Runs with touch already disabled by the caller and does not re-enable it.
    /// </summary>
    private void ShowCostumes()
	{
        costumeButton.RemoveNewIndicator();
		sharedGameplay.ShowCostumeMenu();
	}
    
	/// <summary>
	/// Starts the move into play. The whole screen zooms to 2x, and the letters to 2.5x with a
	/// 120-degree turn, over 0.55 s. HideTitleScreen fires at 0.45 s, before the zoom ends.
	/// Clearing titleScreenReady stops BackPressed from opening the quit menu meanwhile.
	/// </summary>
	private void PlayButtonPressed()
	{
        titleScreenReady = false;
        
        FSoundManager.StopMusic1();
        sharedGameplay.WakeMoon();
        
        Go.removeTween(touchToStartFadeSeq);
        costumeButton.RemoveNewIndicator();
		
		Go.to(pressStart, 0.25f, 
            new GoTweenConfig().fAlpha(0.0f)
        );
          
		Go.to(this, 0.55f, new GoTweenConfig().fScale(2.0f));
		Go.to(titleLetters, 0.55f, new GoTweenConfig().fScale(2.5f).fRotation(titleLetters.rotation- 120.0f));
		
		Futile.instance.StartDelayedCallback(HideTitleScreen, 0.45f);
		
	}
	
	/// <summary>
	/// Stops the letter ring's updates, then hands over to GamePlay for the transition.
	/// </summary>
	private void HideTitleScreen()
	{
		titleLetters.RemoveListenForUpdate();
		
        sharedGameplay.PreTitleToGameTrans();
	}
    
    /// <summary>
    /// Each press backs out one layer: options, then the help overlay, then a press with the quit
    /// menu open quits. A new quit menu opens only when none of these applies and the screen is
    /// ready.
    /// </summary>
    public void BackPressed()
    {
        if(optionsActive)
        {
            ExitOptions();
        }
        else if(modeInfoActive)
        {
            HideInstructions();
        }
        else if(_quitMenu != null)
        {
            // The menu slides from half a screen plus 160 below centre up to -120, so it must be
            // within 2 points of its place before a press quits.
            if(_quitMenu.y > -122.0f)
            {
                sharedGameplay.QuitApp();
            }
        }
        else if(titleScreenReady)
        {      
            // Touch is disabled below; ClearQuitMenu turns it back on once the menu is gone.
            _quitMenu = new QuitMenu();
            _quitMenu.y = (Futile.screen.height*-0.5f)-160.0f;
            AddChild(_quitMenu);
            
            Go.to(_quitMenu, 0.2f,
                new GoTweenConfig()
                    .fPositionY(-120.0f)
                    .onComplete(c => _quitMenu.ActivateMenu())
            );
            
            
            curtain.color = GamePlay.bgColor;
            curtain.isVisible = true;
            Go.to(curtain, 0.2f,
                new GoTweenConfig()
                    .fAlpha(0.9f)
            );
            DisableSingleTouch();
        }
    }
    
    /// <summary>
    /// Slides the menu back to its start below the screen and fades the curtain; ClearQuitMenu
    /// removes it when the slide ends.
    /// </summary>
    public void RemoveQuitMenu()
    {
        Go.to(_quitMenu, 0.2f, new GoTweenConfig().fPositionY((Futile.screen.height*-0.5f) - 160).onComplete(ClearQuitMenu) );
        
        Go.to(curtain, 0.2f,
            new GoTweenConfig()
                .fAlpha(0.0f)
        );
    }
    
    /// <summary>
    /// Acts only while a menu exists; it detaches it, clears the reference so BackPressed can open
    /// a new one, restores the black curtain colour and re-enables touch.
    /// </summary>
    private void ClearQuitMenu( AbstractGoTween tw)
    {
        if(_quitMenu != null)
        {
            RemoveChild(_quitMenu);
            
            _quitMenu = null;
            
            curtain.color = cBlack;
            EnableSingleTouch();
        }
    }
    

    
    //some required interface methods not used here
    public void HandleSingleTouchMoved(FTouch touch){;}
    public void HandleSingleTouchEnded(FTouch touch){;}
    public void HandleSingleTouchCanceled(FTouch touch){;}
    
}
