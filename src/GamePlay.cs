/*
 * Runs the whole game from a single MonoBehaviour. Start sets up Futile and its atlases and fonts,
 * reads the saved options, best scores and unlocks from PlayerPrefs, and builds the three
 * background planes, the playfield, the HUD and the title screen. Update keeps a smoothed frame
 * time, fires a beat every singleBeatTime to the background layers and lines, and handles the back
 * key. A game goes from PreTitleToGameTrans through TouchBegan, MoonHit, ReachGoal and the
 * life-loss calls to GameOver, which saves results and returns to the title after a delay. The
 * goal line's height shows progress through each 50-point goal.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// The scene's behaviour: starts Futile, builds the stage and runs the game from the title to game over
public class GamePlay : MonoBehaviour
{
	public enum gameModes { classicMode, sixtySecChallenge }
	public enum costumeTypes { noCostume, villain, cat, king, hilda, wolf, bat, cool, monster }
	public enum bonusTypes { standardGoal, x4BonusGoal, doubleGoal, doubleGoal2, newScore }

	/// <summary>
	/// Set first thing in Start; the moon and other objects call back into the game through it.
	/// </summary>
	public static GamePlay sharedGamePlay;

	public static Color bgColor = new Color(0.039f, 0.031f, 0.161f);
	public static Color guiBGFill = new Color(0.196f, 0.157f, 0.549f, 0.471f);
	public static Color colButtonBlue = new Color(0.235f, 0.392f, 0.863f);
	public static Color colButtonPurple = new Color(0.549f, 0.275f, 0.824f);
	public static Color colButtonRed = new Color(0.863f, 0.275f, 0.314f);
	public static Color colButtonTeal = new Color(0.196f, 0.667f, 0.706f);
	public static Color colBlueTextBase = new Color(0.196f, 0.353f, 0.824f);
	public static Color colBlueTextTop = new Color(0.471f, 0.627f, 1f);
	public static Color colRedTextBase = new Color(0.784f, 0.157f, 0.235f);
	public static Color colRedTextTop = new Color(1f, 0.471f, 0.549f);
	public static Color colGreenTextBase = new Color(0.157f, 0.627f, 0.275f);
	public static Color colGreenTextTop = new Color(0.471f, 1f, 0.627f);
	public static Color colGoldTextBase = new Color(0.784f, 0.549f, 0.118f);
	public static Color colGoldTextTop = new Color(1f, 0.863f, 0.392f);
	public static Color colPurpleTextBase = new Color(0.549f, 0.196f, 0.784f);
	public static Color colPurpleTextTop = new Color(0.863f, 0.549f, 1f);
	public static Color boltRed = new Color(0.902f, 0.275f, 0.275f);
	public static Color boltBlue = new Color(0.275f, 0.510f, 0.980f);
	public static Color boltPurple = new Color(0.667f, 0.314f, 0.941f);
	public static Color planetDkBlue = new Color(0.157f, 0.196f, 0.471f);
	public static Color planetDkerBlue = new Color(0.098f, 0.118f, 0.314f);
	public static Color planetPurple = new Color(0.353f, 0.196f, 0.549f);
	public static Color planetMaroon = new Color(0.431f, 0.157f, 0.275f);
	public static Color planetLtBlue = new Color(0.314f, 0.471f, 0.784f);
	public static Color planetTeal = new Color(0.157f, 0.431f, 0.471f);
	public static Color moonTeal = new Color(0.549f, 0.902f, 0.863f);
	public static Color moonRose = new Color(1f, 0.706f, 0.784f);
	public static Color moonLtBlue = new Color(0.706f, 0.824f, 1f);
	public static FAtlasElement moonSleepFace;
	public static FAtlasElement moonWakeFace;
	public static FAtlasElement softGas;

	/// <summary>
	/// Points needed for each goal; the same range is spread over the playfield height by
	/// LineYForPointsToGo.
	/// </summary>
	const int goalPointsStep = 50;
	/// <summary>
	/// When songLev reaches this level, the moon is beaten and the game ends.
	/// </summary>
	const int finalGoalLevel = 18;
	const float topPanelHeight = 50f;
	const float scoreBandHeight = 50f;
	/// <summary>
	/// Once this many sign-in failures have been saved, PlayKit.Init receives true at launch.
	/// </summary>
	const int signInFailuresBeforeSilent = 3;

	public float hdScale { get; private set; }
	public bool olderDevice { get; private set; }
	public bool musicOn { get; private set; }
	public bool sfxON { get; private set; }
	public gameModes gameMode { get; private set; }
	/// <summary>
	/// Each frame moves this halfway toward Time.deltaTime; it is held at 0 while paused.
	/// </summary>
	public float smoothedDelta { get; private set; }
	public float playfieldYOffset { get; private set; }
	public float playfieldHeight { get; private set; }
	public float screenHeight { get; private set; }
	public Vector2 objectContainerSize { get; private set; }
	/// <summary>
	/// The value 2 keeps the tap-to-shoot hint off at game start; the value 1 makes the first shot
	/// remove the hint and store 2.
	/// </summary>
	public int hintMsgStatus { get; set; }
	public bool timeIsUp { get; set; }

	private TitleScreen titleScreen;
	private CostumeSelector costumeSelector;
	private PauseMenu pauseMenu;
	private PlayerRocket rocket;
	private EnemyMoon moon;
	private FContainer enemyContainer;
	private FParticleSystem additiveParticles, nonadditiveParticles;
	private TopPanel topPanel;
	private PlayerPanel playerPanel;
	private FLabel scoreLabel;
	private BaseLine baseLine;
	private GoalLine goalLine, hiScoreLine;
	private PowerOrb powerOrb;
	private LightningCluster lightningCluster;
	private LightningBolt heartBolt;
	private Rect pauseButtonArea;

	// far, middle and near background planes, each a stack of screen-sized layers
	private FContainer[] bgPlanes;
	private List<BGObjectsContainerX>[] bgLayers;
	/// <summary>
	/// Per-plane factors for sideways scrolls, from far to near: a 100-point scroll moves the
	/// planes 25, 50 and 100.
	/// </summary>
	private float[] bgParallax = { 0.25f, 0.5f, 1f };

	private float singleBeatTime = 0.5f, beatTimer;
	private int beatCount;

	private bool gameActive, paused, rocketInFlight, heartLit, x2Lit, newBestShown;
	private int score, goalPoints, songLev, hitsInARow, signInFailures;
	/// <summary>
	/// Indexed by (int)gameMode: 0 is classic and 1 is the sixty-second challenge, matching the two
	/// PlayerPrefs keys.
	/// </summary>
	private int[] bestScores;
	/// <summary>
	/// One entry per costumeTypes value, in enum order. The default list stores 1 for noCostume,
	/// and CheckNewCostumeUnlocks turns 0 into 2 for newly met unlocks.
	/// </summary>
	private List<int> costumeUnlocks;

	private FParticleDefinition goalBurst, goalSparks, bonusStars, heartStars, starShower, angrySmoke, angerFlames,
		explosionLines, explosionSmoke, bigBangFlash, bigBangLines, bigBangSmoke, bigBangStars;

	// the unlock table: score in the mode (or any mode), wearing the named costume, or lifetime hits
	private static readonly int[] unlockScores = { 0, 150, 250, 350, 450, 350, 450, 600, 600 };
	/// <summary>
	/// These arrays run parallel to unlockScores and are indexed by costumeTypes. For example, wolf
	/// (5) needs 350 points in classic mode while wearing villain, or 1250 lifetime hits.
	/// </summary>
	private static readonly int[] unlockHits = { 0, 300, 500, 800, 1000, 1250, 1500, 1750, 2000 };
	private static readonly gameModes?[] unlockModes = { null, gameModes.classicMode, gameModes.sixtySecChallenge, gameModes.classicMode, gameModes.sixtySecChallenge, gameModes.classicMode, gameModes.sixtySecChallenge, null, null };
	private static readonly costumeTypes[] unlockWearing = { costumeTypes.noCostume, costumeTypes.noCostume, costumeTypes.noCostume, costumeTypes.noCostume, costumeTypes.noCostume, costumeTypes.villain, costumeTypes.cat, costumeTypes.king, costumeTypes.hilda };

	void Start()
	{
		// Assigned before anything is built, because the objects made below may reach the game
		// through it.
		sharedGamePlay = this;

		FutileParams fparams = new FutileParams(false, false, true, false);
		// Puts the stage origin at the screen centre; every position in this class is measured
		// from the centre.
		fparams.origin = new Vector2(0.5f, 0.5f);
		Futile.instance.Init(fparams);
		Futile.atlasManager.LoadAtlas("Atlases/GameAtlas");
		Futile.atlasManager.LoadFont("HeaderFontBase", "Fonts/HeaderFontBase");
		Futile.atlasManager.LoadFont("HeaderFontTop", "Fonts/HeaderFontTop");
		Futile.atlasManager.LoadFont("SmallFontTop", "Fonts/SmallFontTop");

		hdScale = 1f;
		olderDevice = false;
		screenHeight = Futile.screen.height;
		objectContainerSize = new Vector2(Futile.screen.width, Futile.screen.height);
		// the launch panel's 110 points sit between the score band and the playfield
		playfieldYOffset = scoreBandHeight + 110f - Futile.screen.halfHeight;
		// With a screen height of 960 (halfHeight 480), playfieldYOffset is 50 + 110 - 480 = -320
		// and playfieldHeight is 480 - 50 + 320 = 750.
		playfieldHeight = Futile.screen.halfHeight - topPanelHeight - playfieldYOffset;
		// The pause hit area is the top-left corner, 100 points wide and 50 tall, covering the top
		// panel's height.
		pauseButtonArea = new Rect(-Futile.screen.halfWidth, Futile.screen.halfHeight - topPanelHeight, topPanelHeight * 2f, topPanelHeight);
		// Seeded with one 60 fps frame so that the smoothing starts from a sensible value.
		smoothedDelta = 1f / 60f;

		FAtlasManager am = Futile.atlasManager;
		softGas = am.GetElementWithName("softGas");
		moonSleepFace = am.GetElementWithName("moonSleepFace");
		moonWakeFace = am.GetElementWithName("moonWakeFace");

		musicOn = PlayerPrefs.GetInt("musicOn", 1) == 1;
		sfxON = PlayerPrefs.GetInt("sfxOn", 1) == 1;
		ApplySoundOptions();
		bestScores = new int[] { PlayerPrefs.GetInt("bestClassic", 0), PlayerPrefs.GetInt("bestSixtySec", 0) };
		hintMsgStatus = PlayerPrefs.GetInt("hintMsgStatus", 0);
		signInFailures = PlayerPrefs.GetInt("signInFailures", 0);
		costumeUnlocks = new List<int>();
		// The default holds nine entries, one for each costume. Any entry that is not an integer
		// makes int.Parse throw and stops Start.
		foreach (string entry in PlayerPrefs.GetString("costumeUnlocks", "1,0,0,0,0,0,0,0,0").Split(','))
		{
			costumeUnlocks.Add(int.Parse(entry));
		}

		BuildBackground();
		BuildPlayfield();

		titleScreen = new TitleScreen();
		Futile.stage.AddChild(titleScreen);
		titleScreen.FadeCurtain();

		// PlayKit is started last, after the title screen exists.
		PlayKit.Init(signInFailures >= signInFailuresBeforeSilent);
	}

	private void BuildBackground()
	{
		Vector2 size = objectContainerSize;
		// From far to near, the planes have 4, 11 and 20 layers. ScrollBGToLevel divides each
		// stack by these counts.
		BGObjectsContainerX[][] planes = {
			new BGObjectsContainerX[] { new BGPara2LayerScr1(size), new BGPara2LayerScr2(size), new BGPara2LayerScr3(size), new BGPara2LayerScr4(size) },
			new BGObjectsContainerX[] { new BGPara1LayerScr1(size), new BGPara1LayerScr2(size), new BGPara1LayerScr3(size), new BGPara1LayerScr4(size),
				new BGPara1LayerScr5(size), new BGPara1LayerScr6(size), new BGPara1LayerScr7(size), new BGPara1LayerScr10(size),
				new BGPara1LayerScr11(size), new BGPara1LayerScr12(size), new BGPara1LayerScr13(size) },
			new BGObjectsContainerX[] { new BGTopLayerScr1(size), new BGTopLayerScr2(size), new BGTopLayerScr8(size), new BGTopLayerScr9(size),
				new BGTopLayerScr10(size), new BGTopLayerScr11(size), new BGTopLayerScr12(size), new BGTopLayerScr13(size),
				new BGTopLayerScr14(size), new BGTopLayerScr20(size), new BGTopLayerScr21(size), new BGTopLayerScr22(size),
				new BGTopLayerScr23(size), new BGTopLayerScr24(size), new BGTopLayerScr25(size), new BGTopLayerScr26(size),
				new BGTopLayerScr27(size), new BGTopLayerScr28(size), new BGTopLayerScr29(size), new BGTopLayerScr30(size) }
		};
		bgPlanes = new FContainer[planes.Length];
		bgLayers = new List<BGObjectsContainerX>[planes.Length];
		for (int p = 0; p < planes.Length; p++)
		{
			bgPlanes[p] = new FContainer();
			bgLayers[p] = new List<BGObjectsContainerX>(planes[p]);
			for (int i = 0; i < planes[p].Length; i++)
			{
				// Layer i sits i screen heights up inside its plane, so the layers form a column
				// that the plane's y scrolls through.
				planes[p][i].y = i * size.y;
				bgPlanes[p].AddChild(planes[p][i]);
			}
			// Planes are added far first, so the near plane draws over the others, and all of them
			// draw under the playfield nodes added later.
			Futile.stage.AddChild(bgPlanes[p]);
		}
	}

	private void BuildPlayfield()
	{
		baseLine = new BaseLine();
		baseLine.y = playfieldYOffset;
		hiScoreLine = new GoalLine(GoalLine.LineTypes.hiScoreLine);
		goalLine = new GoalLine(GoalLine.LineTypes.goalLine);
		powerOrb = new PowerOrb();
		powerOrb.y = playfieldYOffset;
		Futile.stage.AddChild(baseLine);
		Futile.stage.AddChild(hiScoreLine);
		Futile.stage.AddChild(goalLine);
		Futile.stage.AddChild(powerOrb);

		enemyContainer = new FContainer();
		Futile.stage.AddChild(enemyContainer);
		// The order of AddChild calls in this method sets the draw order: enemies, then lightning
		// and particles, then the HUD on top.
		nonadditiveParticles = new FParticleSystem(400);
		additiveParticles = new FParticleSystem(600);
		additiveParticles.shader = FShader.Additive;

		rocket = new PlayerRocket();
		// Set again on every game start, because the mode can change on the title screen.
		rocket.SetRocketGameMode(gameMode);
		Futile.stage.AddChild(rocket);
		moon = new EnemyMoon();
		moon.hitTally = PlayerPrefs.GetInt("hitTally", 0);
		moon.winTally = PlayerPrefs.GetInt("winTally", 0);
		moon.ChangeCostume((costumeTypes)PlayerPrefs.GetInt("costume", 0));
		enemyContainer.AddChild(moon);

		lightningCluster = new LightningCluster();
		Futile.stage.AddChild(lightningCluster);
		Futile.stage.AddChild(nonadditiveParticles);
		Futile.stage.AddChild(additiveParticles);

		topPanel = new TopPanel((int)topPanelHeight);
		heartBolt = new LightningBolt(true);
		heartBolt.SetPosition(topPanel.heartSymbolPos);
		playerPanel = new PlayerPanel(playfieldYOffset);
		scoreLabel = new FLabel("HeaderFontTop", "0");
		// Centres the score inside the score panel at the bottom of the screen.
		scoreLabel.y = playerPanel.scorePanelHeight * 0.5f - Futile.screen.halfHeight;
		Futile.stage.AddChild(topPanel);
		Futile.stage.AddChild(heartBolt);
		Futile.stage.AddChild(playerPanel);
		Futile.stage.AddChild(scoreLabel);
		// The HUD stays hidden until a game starts.
		ShowHud(false);

		// Each definition is built once and reused; EmitParticles moves it to the burst position
		// before adding particles.
		goalBurst = new StarBurst();
		goalSparks = new SparkyStarburst();
		bonusStars = new BonusStars("star1-4");
		heartStars = new AvgBonusParticles();
		starShower = new StarShower();
		angrySmoke = new AngrySmoke("smokePuff1-3");
		angerFlames = new AngerFlames();
		explosionLines = new ExpLinesA("expLine3-3");
		explosionSmoke = new SmokePuffA("smokePuff1-3");
		bigBangFlash = new BigBangFlash();
		bigBangLines = new BigBangLines();
		bigBangSmoke = new BigBangSmoke();
		bigBangStars = new BigBangStars();
	}

	private void ShowHud(bool show)
	{
		topPanel.isVisible = show;
		playerPanel.isVisible = show;
		scoreLabel.isVisible = show;
		baseLine.isVisible = show;
		goalLine.isVisible = show;
		hiScoreLine.isVisible = show;
		powerOrb.isVisible = show;
	}

	void Update()
	{
		// Example: a previous value of 0.016 and a frame of 0.020 give 0.018.
		smoothedDelta = paused ? 0f : smoothedDelta + (Time.deltaTime - smoothedDelta) * 0.5f;

		// The remainder is carried over so beats keep an even spacing, and at most one beat fires
		// per frame. Because Time.deltaTime is scaled and PauseGame sets timeScale to 0, beats
		// stop during a pause.
		beatTimer += Time.deltaTime;
		if (beatTimer >= singleBeatTime)
		{
			beatTimer -= singleBeatTime;
			SendBeat();
		}

		// The back key is offered first to the costume menu, then to the title, then to the pause
		// menu, and only then pauses a running game.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (costumeSelector != null)
			{
				costumeSelector.BackPressed();
			}
			else if (titleScreen.isVisible)
			{
				titleScreen.BackPressed();
			}
			else if (paused)
			{
				pauseMenu.BackButtonExit();
			}
			else if (gameActive)
			{
				PauseGame();
			}
		}
	}

	// bars of 1,2,3,4; every fourth bar is an RW bar of 5,6,5,6
	private void SendBeat()
	{
		// Examples: beatCount 0 to 3 gives 1, 2, 3, 4. Counts 12 to 15 give 1, 2, 3, 4 first and
		// then become 5, 6, 5, 6, because odd types map to 5 and even types to 6.
		int beatType = beatCount % 4 + 1;
		if (beatCount % 16 >= 12)
		{
			beatType = beatType % 2 == 1 ? 5 : 6;
		}
		beatCount++;

		// songLev is 0 before any game has started, so layers always get a level of at least 1.
		int level = Math.Max(songLev, 1);
		for (int p = 0; p < bgPlanes.Length; p++)
		{
			foreach (BGObjectsContainerX layer in bgLayers[p])
			{
				float layerScreenY = bgPlanes[p].y + layer.y;
				// Only layers within one screen height of the centre get the beat, which skips the
				// layers that are far off screen.
				if (Mathf.Abs(layerScreenY) < screenHeight)
				{
					layer.BeatAction(beatType, level, singleBeatTime, layerScreenY);
				}
			}
		}
		goalLine.GoalBeatAction(beatType, singleBeatTime);
		hiScoreLine.GoalBeatAction(beatType, singleBeatTime);
		baseLine.BaseLineBeatAction(beatType, singleBeatTime);
		powerOrb.OrbBeatAnim(beatType, level);
	}

	// each goal level moves the planes up an equal share of their stacks: at the final level each shows its top layer
	private void ScrollBGToLevel(int level, float duration)
	{
		for (int p = 0; p < bgPlanes.Length; p++)
		{
			// Example for the far plane with 4 layers and a height of 960: climb is 3 × 960 / 17 ≈
			// 169.4, and level 18 gives y = -17 × 169.4 = -2880, which is three screen heights,
			// bringing the top layer to the centre.
			float climb = (bgLayers[p].Count - 1) * screenHeight / (finalGoalLevel - 1);
			Go.to(bgPlanes[p], duration, new GoTweenConfig().fPositionY(-(level - 1) * climb));
		}
	}

	public void ScrollBGSideways(float xDistance, float duration)
	{
		for (int p = 0; p < bgPlanes.Length; p++)
		{
			// The distance is scaled by each plane's parallax factor and added to the plane's
			// current x.
			Go.to(bgPlanes[p], duration, new GoTweenConfig().fPositionX(xDistance * bgParallax[p], true));
		}
	}

	public EnemyMoon AccessMoon()
	{
		return moon;
	}

	public PlayerRocket AccessRocket()
	{
		return rocket;
	}

	public FParticleSystem AccessAdditiveParticleBatch()
	{
		return additiveParticles;
	}

	public FParticleSystem AccessNonadditiveParticleBatch()
	{
		return nonadditiveParticles;
	}

	public void AddToEnemyContainer(EnemyBase enemy)
	{
		enemyContainer.AddChild(enemy);
	}

//OPTIONS AND SAVED VALUES--------------------------------------

	public void ApplyAndSaveOptions(bool newMusicOn, bool newSfxOn)
	{
		musicOn = newMusicOn;
		sfxON = newSfxOn;
		ApplySoundOptions();
		PlayerPrefs.SetInt("musicOn", musicOn ? 1 : 0);
		PlayerPrefs.SetInt("sfxOn", sfxON ? 1 : 0);
		PlayerPrefs.Save();
	}

	private void ApplySoundOptions()
	{
		// Only sound effects are muted here; musicOn only decides whether game music is started.
		FSoundManager.soundVolume = sfxON ? 1f : 0f;
	}

	public void ChangeModeNext(bool forward)
	{
		// two modes: either direction leads to the other
		gameMode = gameMode == gameModes.classicMode ? gameModes.sixtySecChallenge : gameModes.classicMode;
	}

	public void signInToGPFailed()
	{
		signInFailures++;
		// Saved immediately, so the count also reaches PlayKit.Init on the next launch.
		PlayerPrefs.SetInt("signInFailures", signInFailures);
		PlayerPrefs.Save();
	}

	public void clearUseGPCount()
	{
		signInFailures = 0;
		PlayerPrefs.SetInt("signInFailures", signInFailures);
		PlayerPrefs.Save();
	}

	public void QuitApp()
	{
		Application.Quit();
	}

//COSTUMES-------------------------------------------------------

	public List<int> GetArray()
	{
		// Returns the live list itself, so any change a caller makes is what SaveCostumeUnlocks
		// later writes.
		return costumeUnlocks;
	}

	// marks the costumes whose unlock the finished game met as new (2); true while any is new
	public bool CheckNewCostumeUnlocks(int finalScore, bool afterGame)
	{
		if (afterGame)
		{
			// Index 0, the default costume, is skipped, and only entries still at 0 can become 2.
			// Called with afterGame false, this method only reports whether any entry is 2.
			for (int i = 1; i < costumeUnlocks.Count; i++)
			{
				// Example: a final score of 460 in sixty-second mode while wearing cat meets the
				// score rule for cat (2), hilda (4) and bat (6).
				bool scoreMet = finalScore >= unlockScores[i]
					&& (unlockModes[i] == null || unlockModes[i] == gameMode)
					&& (unlockWearing[i] == costumeTypes.noCostume || unlockWearing[i] == moon.costumeType);
				if (costumeUnlocks[i] == 0 && (scoreMet || moon.hitTally >= unlockHits[i]))
				{
					costumeUnlocks[i] = 2;
				}
			}
			SaveCostumeUnlocks();
		}
		return costumeUnlocks.Contains(2);
	}

	private void SaveCostumeUnlocks()
	{
		// string.Join over the List<int> writes the same comma form that Start parses.
		PlayerPrefs.SetString("costumeUnlocks", string.Join(",", costumeUnlocks));
		PlayerPrefs.Save();
	}

	public void ShowCostumeMenu()
	{
		costumeSelector = new CostumeSelector();
		Futile.stage.AddChild(costumeSelector);
	}

	public void RemoveCostumeMenu()
	{
		Futile.stage.RemoveChild(costumeSelector);
		costumeSelector = null;
		// Saves the list on leaving, so changes made through GetArray while the menu was open are
		// kept.
		SaveCostumeUnlocks();
		titleScreen.EnableSingleTouch();
	}

	public void ChangeCostume(costumeTypes newCostume)
	{
		moon.ChangeCostume(newCostume);
		PlayerPrefs.SetInt("costume", (int)newCostume);
		PlayerPrefs.Save();
	}

//TITLE TO GAME--------------------------------------------------

	public void WakeMoon()
	{
		moon.WakeUp();
	}

	public void PreTitleToGameTrans()
	{
		// Resets all per-game state before the HUD and its lines are reset and started.
		titleScreen.isVisible = false;
		gameActive = true;
		rocketInFlight = false;
		heartLit = false;
		x2Lit = false;
		newBestShown = false;
		score = 0;
		goalPoints = 0;
		hitsInARow = 0;
		songLev = 1;

		ShowHud(true);
		topPanel.ResetTopPanel();
		playerPanel.ResetPlayerPanel();
		rocket.SetRocketGameMode(gameMode);
		rocket.feverMode = false;
		baseLine.ResetBaseLineWithColor(boltRed);
		baseLine.StartUpdate();
		goalLine.StartUpdate();
		hiScoreLine.StartUpdate();
		powerOrb.scale = 1f;
		powerOrb.ResetPowerOrbWithColor(boltRed);
		powerOrb.StartUpdate();
		UpdateScoreDisplay(0);
		// At level 1 the moon moves with a total velocity of 2.2.
		moon.StartMoving(songLev);

		if (musicOn)
		{
			FSoundManager.PlayMusic1("music/gameTune", 1f, true, true);
		}
		if (hintMsgStatus != 2)
		{
			playerPanel.ShowTapToShootMsg();
		}
		playerPanel.SetShootStatus(true);
		playerPanel.EnableSingleTouch();
		if (gameMode == gameModes.sixtySecChallenge)
		{
			topPanel.StartTimer();
		}
	}

//PLAY-----------------------------------------------------------

	public void TouchBegan(Vector2 touchPos)
	{
		if (!gameActive)
		{
			return;
		}
		// The pause area is checked before the in-flight test, so pausing works while a rocket is
		// flying.
		if (pauseButtonArea.Contains(touchPos))
		{
			PauseGame();
			return;
		}
		// Only one rocket flies at a time, and touches above the playfield's top are ignored.
		if (rocketInFlight || touchPos.y > playfieldYOffset + playfieldHeight)
		{
			return;
		}
		rocketInFlight = true;
		rocket.LaunchFromXPos(touchPos.x);
		playerPanel.SetShootStatus(false);
		if (hintMsgStatus == 1)
		{
			playerPanel.RemoveTapToShootMsg();
			hintMsgStatus = 2;
			PlayerPrefs.SetInt("hintMsgStatus", hintMsgStatus);
			PlayerPrefs.Save();
		}
	}

	// the rocket hit the moon
	public void MoonHit()
	{
		rocketInFlight = false;
		hitsInARow++;
		// Hits score 20 points while x2 is lit and 10 otherwise; only classic mode builds a
		// streak.
		int points = x2Lit ? 20 : 10;
		if (gameMode == gameModes.classicMode && !x2Lit)
		{
			// The first three hits in a row light components 2, 3 and 4, and the third one also
			// lights x2 and fever mode.
			topPanel.LightUpComponent(hitsInARow + 1);
			if (hitsInARow == 3)
			{
				x2Lit = true;
				rocket.feverMode = true;
			}
		}

		score += points;
		goalPoints += points;
		// Goal points carry over: 40 plus a 20-point hit reaches the goal, leaving 10.
		bool reachedGoal = goalPoints >= goalPointsStep;
		if (reachedGoal)
		{
			// the goal line's last move down to the base line is left there as the base line's trail
			UpdateScoreDisplay(points);
			goalPoints -= goalPointsStep;
			ReachGoal();
			// ReachGoal ends the game when the final level is reached, and then nothing more is
			// done here.
			if (!gameActive)
			{
				return;
			}
			baseLine.ShowDummyTrail(goalLine.FetchGoalTrailCurrentAlpha(), goalLine.FetchGoalTrailCurrentScaleY());
		}
		// After a goal, lastPoints is 0, so the goal line gets no new trail.
		UpdateScoreDisplay(reachedGoal ? 0 : points);
		CheckNewBest(reachedGoal);

		if (timeIsUp)
		{
			// a goal scored by the last rocket after the clock ran out brings the time back
			if (reachedGoal)
			{
				timeIsUp = false;
				topPanel.StartTimer();
			}
			else
			{
				GameOver(false);
				return;
			}
		}
		playerPanel.SetShootStatus(true);
	}

	/// <summary>
	/// Every goal raises the level and scrolls the background before the final-level check, so the
	/// last goal also scrolls.
	/// </summary>
	private void ReachGoal()
	{
		songLev++;
		Vector2 moonPos = moon.GetPosition();
		ScrollBGToLevel(songLev, 1f);
		if (songLev >= finalGoalLevel)
		{
			BeatTheMoon(moonPos);
			return;
		}
		baseLine.ReachedGoal();
		lightningCluster.TriggerZapBurst(moonPos, moon.myRadius, 5, 0.08f, new Color(0f, 0f, 0f), 0.7f);
		EmitParticles(goalBurst, moonPos, 12);
		EmitParticles(goalSparks, moonPos, 12);
		moon.SpeedUpForLevel(songLev);
		moon.SpawnRedThing();

		if (gameMode == gameModes.sixtySecChallenge)
		{
			playerPanel.ShowMessageWithID(bonusTypes.x4BonusGoal);
			// Sixty-second goals give 10 extra seconds instead of the classic bonuses and heart.
			topPanel.IncreaseTime(10);
			return;
		}
		if (heartLit)
		{
			playerPanel.ShowMessageWithID(bonusTypes.doubleGoal2);
			EmitParticles(bonusStars, moonPos, 12);
			// A goal reached while the heart is already lit adds another 50 points.
			score += goalPointsStep;
		}
		else if (x2Lit)
		{
			playerPanel.ShowMessageWithID(bonusTypes.doubleGoal);
			EmitParticles(bonusStars, moonPos, 12);
		}
		else
		{
			playerPanel.ShowMessageWithID(bonusTypes.standardGoal);
		}
		// The first goal, or the first goal after a life was lost, lights the heart, which serves
		// as one spare life in classic mode.
		if (!heartLit)
		{
			heartLit = true;
			topPanel.LightUpComponent(0);
			EmitParticles(heartStars, topPanel.heartSymbolPos, 10);
		}
	}

	private void BeatTheMoon(Vector2 moonPos)
	{
		rocket.BlowAwaySubEnemies();
		EmitParticles(bigBangFlash, moonPos, 12);
		EmitParticles(bigBangLines, moonPos, 16);
		EmitParticles(bigBangSmoke, moonPos, 10);
		EmitParticles(bigBangStars, moonPos, 30);
		moon.winTally++;
		UpdateScoreDisplay(0);
		GameOver(true);
	}

	private void CheckNewBest(bool reachedGoal)
	{
		int best = bestScores[(int)gameMode];
		// A best score of 0 means no best has been recorded in this mode yet, so the first game
		// shows no new-best effects. The effects appear at most once per game.
		if (newBestShown || best == 0 || score <= best)
		{
			return;
		}
		newBestShown = true;
		baseLine.ReachedHiScore();
		for (int i = 0; i < 30; i++)
		{
			// Only x is randomised, across the screen width; y keeps the definition's current
			// value.
			starShower.x = RXRandom.Float_Minus1_1() * Futile.screen.halfWidth;
			additiveParticles.AddParticle(starShower);
		}
		if (reachedGoal)
		{
			// let the goal message have its turn first
			Futile.instance.StartDelayedCallback(ShowNewBestMessage, 2f);
		}
		else
		{
			ShowNewBestMessage();
		}
	}

	private void ShowNewBestMessage()
	{
		// The delayed call can arrive after the game has ended, and in that case it does nothing.
		if (gameActive)
		{
			playerPanel.ShowMessageWithID(bonusTypes.newScore);
		}
	}

	// the goal line comes down to the base line as the goal's points are gained; the hi-score line marks the best
	private void UpdateScoreDisplay(int lastPoints)
	{
		scoreLabel.text = score.ToString();
		// Example with goalPoints 30: progress is 0.6, the goal line sits 20 of 50 points above
		// the base line (40% up the playfield), and its opacity is 0.25 + 0.45 = 0.7.
		float progress = (float)goalPoints / goalPointsStep;
		goalLine.y = LineYForPointsToGo(goalPointsStep - goalPoints);
		goalLine.UpdateOpacity(0.25f + progress * 0.75f);
		goalLine.SetTrailLength(playfieldHeight * lastPoints / goalPointsStep);
		goalLine.revertTrail = true;
		baseLine.UpdateOpacity(progress);

		int toBest = bestScores[(int)gameMode] - score;
		// The hi-score line shows only while the best is ahead by 1 to 50 points, which keeps it
		// inside the playfield.
		hiScoreLine.isVisible = toBest > 0 && toBest <= goalPointsStep;
		hiScoreLine.y = LineYForPointsToGo(toBest);
		hiScoreLine.InitHiScoreLineOpac(1f - (float)toBest / goalPointsStep);
	}

	private float LineYForPointsToGo(int points)
	{
		// Zero points to go gives the base line's height, and 50 gives the top of the playfield.
		return playfieldYOffset + playfieldHeight * points / goalPointsStep;
	}

	private void EndStreak()
	{
		hitsInARow = 0;
		x2Lit = false;
		rocket.feverMode = false;
		topPanel.KillX2Indicator();
	}

	public void LoseLifeWithRedThingRemoval(bool removeRedThing)
	{
		rocketInFlight = false;
		EndStreak();
		// In classic mode the heart absorbs one loss. In sixty-second mode a loss ends the game
		// only once time is up.
		if (gameMode == gameModes.classicMode)
		{
			if (!heartLit)
			{
				GameOver(false);
				return;
			}
			heartLit = false;
			topPanel.KillHeartIndicator();
			// When the heart is spent, its bolt strikes the oldest red thing, but only if the
			// caller asked for that and one exists.
			if (removeRedThing && rocket.IsThereARedThing())
			{
				Vector2 target = rocket.OldestRedThingPos();
				heartBolt.ShootBolt(target.x, target.y, boltRed, 0.8f);
				rocket.ExplodeOldestSubEnemyWithAnim(true);
			}
		}
		else if (timeIsUp)
		{
			GameOver(false);
			return;
		}
		playerPanel.SetShootStatus(true);
	}

	public void RedThingFreakout(float x, float y)
	{
		Vector2 pos = new Vector2(x, y);
		EmitParticles(angrySmoke, pos, 8);
		EmitParticles(angerFlames, pos, 10);
		LoseLifeWithRedThingRemoval(false);
	}

	public void PlayExplosion(float x, float y, float rotation)
	{
		Vector2 pos = new Vector2(x, y);
		explosionLines.emitAngle = rotation;
		// Eight line bursts spaced 45 degrees apart cover a full circle that starts at the given
		// rotation.
		for (int i = 0; i < 8; i++)
		{
			EmitParticles(explosionLines, pos, 1);
			explosionLines.emitAngle += 45f;
		}
		EmitParticles(explosionSmoke, pos, 8);
	}

	private void EmitParticles(FParticleDefinition particle, Vector2 pos, int count)
	{
		// Moves the shared definition to the burst position; every burst from this method goes
		// into the additive batch.
		particle.x = pos.x;
		particle.y = pos.y;
		for (int i = 0; i < count; i++)
		{
			additiveParticles.AddParticle(particle);
		}
	}

	public void TimeUp()
	{
		timeIsUp = true;
		// A rocket that is still flying gets a last chance: MoonHit or LoseLifeWithRedThingRemoval
		// decides the game once it lands.
		if (!rocketInFlight)
		{
			GameOver(false);
		}
	}

//PAUSE----------------------------------------------------------

	private void PauseGame()
	{
		// The pause menu is built on first use and kept for later pauses.
		if (pauseMenu == null)
		{
			pauseMenu = new PauseMenu();
			Futile.stage.AddChild(pauseMenu);
		}
		paused = true;
		// A timeScale of 0 stops scaled time, so beats and the game's timed updates halt until
		// ResumePlay.
		Time.timeScale = 0f;
		smoothedDelta = 0f;
		playerPanel.DisableSingleTouch();
		if (gameMode == gameModes.sixtySecChallenge)
		{
			topPanel.PauseTimer(true);
		}
		pauseMenu.musicOn = musicOn;
		pauseMenu.sfxOn = sfxON;
		pauseMenu.SlideOn();
	}

	private void ResumePlay()
	{
		paused = false;
		Time.timeScale = 1f;
		pauseMenu.DisableSmartTouch();
		playerPanel.EnableSingleTouch();
		// The sixty-second timer restarts only if time has not already run out.
		if (gameMode == gameModes.sixtySecChallenge && !timeIsUp)
		{
			topPanel.StartTimer();
		}
	}

	public void UnpauseGameWithSongAction(int songAction)
	{
		ResumePlay();
		// Song action 1 restarts the music, 2 stops it, and any other value leaves it as it is.
		if (songAction == 1)
		{
			FSoundManager.PlayMusic1("music/gameTune", 1f, true, true);
		}
		else if (songAction == 2)
		{
			FSoundManager.StopMusic1();
		}
	}

	public void ResetGame()
	{
		// Unpausing comes first, so the new game starts with timeScale 1, and the playfield is
		// reset before the moon wakes.
		ResumePlay();
		ResetPlayfield();
		WakeMoon();
		PreTitleToGameTrans();
	}

	public void QuitGame()
	{
		ResumePlay();
		EndPlay();
		ReturnToTitle();
	}

//GAME OVER------------------------------------------------------

	private void GameOver(bool beatMoon)
	{
		EndPlay();
		baseLine.ChangeColor(beatMoon ? boltBlue : boltRed);

		PlayKit.PostScore(score, gameMode, beatMoon);
		int mode = (int)gameMode;
		// Both best scores and both tallies are written every time, whether or not a best was
		// beaten.
		if (score > bestScores[mode])
		{
			bestScores[mode] = score;
		}
		PlayerPrefs.SetInt("bestClassic", bestScores[0]);
		PlayerPrefs.SetInt("bestSixtySec", bestScores[1]);
		PlayerPrefs.SetInt("hitTally", moon.hitTally);
		PlayerPrefs.SetInt("winTally", moon.winTally);
		PlayerPrefs.Save();
		// Runs after the tallies are updated, so the hits from this game count toward unlocks.
		CheckNewCostumeUnlocks(score, true);

		// The title returns after 1.5 s, which leaves time for the end-of-game effects.
		Futile.instance.StartDelayedCallback(ReturnToTitle, 1.5f);
	}

	private void EndPlay()
	{
		gameActive = false;
		rocketInFlight = false;
		FSoundManager.StopMusic1();
		playerPanel.DisableSingleTouch();
		playerPanel.SetShootStatus(false);
		topPanel.FadePauseButton();
		if (gameMode == gameModes.sixtySecChallenge)
		{
			topPanel.StopTimer();
			topPanel.FadeTimerRing();
		}
		baseLine.DeactivateBaseLine();
		goalLine.DeactivateGoalLine();
		hiScoreLine.DeactivateGoalLine();
		powerOrb.DeactivateOrb();
	}

	private void ResetPlayfield()
	{
		rocket.ResetRocket();
		playerPanel.ResetPlayerPanel();
		topPanel.ResetTopPanel();
		baseLine.ResetBaseLineWithColor(boltRed);
		goalLine.ResetOpacity();
		hiScoreLine.ResetOpacity();
		powerOrb.ResetPowerOrbWithColor(boltRed);
		lightningCluster.ResetBoltCluster();
		// Puts the moon to sleep at its title position and cancels any red thing that is still
		// spawning.
		moon.GoToSleep();
		timeIsUp = false;
		songLev = 1;
		// The background scrolls back to the first level over half a second.
		ScrollBGToLevel(songLev, 0.5f);
	}

	private void ReturnToTitle()
	{
		ResetPlayfield();
		ShowHud(false);
		titleScreen.ResetTitleScreen();
	}
}
