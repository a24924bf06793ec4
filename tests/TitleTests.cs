/*
 * Drives the title screen and the pages it opens (help, options, ranking, trophies and the quit
 * menu), checking what the host's show lists and what the game printed. Printed output collects in
 * one log across restarts, so some checks search only the part after the last "Music stopped". The
 * sign-in test sets an environment variable to make Play Games sign-in fail, and clears it in
 * finally so later tests start normally.
 */
using System;
using UnityEngine;
using Xunit;

public class TitleTests
{
	[Fact]
	public void StartShowsTheTitleBehindAFadingCurtainWithItsTune()
	{
		using (TestGame t = new TestGame())
		{
			// at start, a white sprite covers the screen; half a second later it is gone and the
			// title is showing.
			Assert.Contains("sprite white (0.0, 0.0)", t.Show());
			Assert.Contains("Music: music/titleTune", t.printed);

			t.Run("wait 0.5");
			string screen = t.Show();
			Assert.DoesNotContain("sprite white", screen);
			Assert.Contains("label \"TOUCH TO START\"", screen);
			Assert.Contains("label \"CLASSIC MODE\"", screen);
			// each title letter has its own sprite, numbered where a letter repeats.
			foreach (string letter in new[] { "S1", "H1", "O1", "O2", "T1", "T2", "H2", "E1", "M1", "O3", "O4", "N1", "silRocket" })
			{
				Assert.Contains("sprite " + letter, screen);
			}
			foreach (string button in new[] { "symbolRanking", "symbolTrophy", "symbolHelp", "symbolOptions", "symbolCostume" })
			{
				Assert.Contains("sprite " + button, screen);
			}
			// splitting on the arrow sprite gives one more piece than there are matches, so three
			// pieces mean two arrows.
			Assert.Equal(2, screen.Split("sprite leftTextArrow").Length - 1);
		}
	}

	[Fact]
	public void ModeStripSwitchesTheModeBothWays()
	{
		using (TestGame t = new TestGame())
		{
			// taps to the right and left of the mode text switch the mode each way.
			t.Run("wait 0.5", "tap 100 -195", "wait 0.5");
			Assert.Contains("label \"60 SECOND CHALLENGE\"", t.Show());
			Assert.Equal(GamePlay.gameModes.sixtySecChallenge, t.game.gameMode);

			t.Run("tap -100 -195", "wait 0.5");
			Assert.Contains("label \"CLASSIC MODE\"", t.Show());
			Assert.Equal(GamePlay.gameModes.classicMode, t.game.gameMode);
		}
	}

	[Fact]
	public void OptionsSlideInWithTheBackgroundAndKeepTheirChoicesAfterARestart()
	{
		using (TestGame t = new TestGame())
		{
			t.Run("wait 0.5", "tap 64 -252", "wait 0.5");
			Assert.Contains("label \"OPTIONS\" (0.0, 262.0)", t.Show());
			// the near background plane went along, the far ones less (parallax)
			Assert.Equal(-Futile.screen.width, Futile.stage.GetAllChildren()[2].x, 1);
			Assert.Equal(-Futile.screen.width * 0.25f, Futile.stage.GetAllChildren()[0].x, 1);

			// this turns the music off and then the sound effects off; the music label is dimmed.
			t.Run("tap -88 156", "wait 0.3", "tap 88 156", "wait 0.3");
			Assert.Contains("Music stopped", t.printed);
			Assert.Contains("label \"MUSIC\" (-88.0, 95.8) RGBA(0.50, 0.50, 0.75, 1.00)", t.Show());
			// music turned back on plays the title tune again
			t.Run("tap -88 156", "wait 0.6");
			// only output after the last stop is searched, so the tune played at start doesn't
			// count.
			Assert.Contains("Music: music/titleTune", t.printed.Substring(t.printed.LastIndexOf("Music stopped")));
			t.Run("tap -88 156", "wait 0.3");

			t.Run("tap -128 -252", "wait 0.5");
			Assert.Contains("label \"TOUCH TO START\"", t.Show());
			Assert.Equal(0f, Futile.stage.GetAllChildren()[2].x, 1);

			// after the restart both settings stay off, the sound volume is 0 and the title tune
			// is not started.
			t.Restart();
			t.Run("wait 0.5");
			Assert.False(t.game.musicOn);
			Assert.False(t.game.sfxON);
			Assert.Equal(0f, FSoundManager.soundVolume);
			Assert.DoesNotContain("Music: music/titleTune", t.printed.Substring(t.printed.LastIndexOf("Music stopped")));

			// the back key leaves the options page too
			t.Run("tap 64 -252", "wait 0.5", "back", "wait 0.5");
			Assert.Contains("label \"TOUCH TO START\"", t.Show());
		}
	}

	[Fact]
	public void HelpShowsTheInstructionsOfTheCurrentModeUntilOk()
	{
		using (TestGame t = new TestGame())
		{
			t.Run("wait 0.5", "tap 0 -252", "wait 0.5");
			string screen = t.Show();
			Assert.Contains("sprite classicMode", screen);
			Assert.Contains("sprite symbolOK", screen);

			// a tap on the help page turns it to the other mode's instructions, and the OK button
			// then closes it.
			t.Run("tap 100 70", "wait 0.5");
			screen = t.Show();
			Assert.Contains("sprite challengeMode", screen);
			Assert.Contains("label \"60 SECOND CHALLENGE\"", screen);

			t.Run("tap 0 -252", "wait 0.5");
			screen = t.Show();
			Assert.DoesNotContain("challengeMode", screen);
			Assert.Contains("sprite symbolHelp", screen);
		}
	}

	[Fact]
	public void RankingAndTrophyButtonsOpenThePlayGamesScreens()
	{
		using (TestGame t = new TestGame())
		{
			t.Run("wait 0.5", "tap -128 -252", "wait 0.5", "tap -64 -252", "wait 0.5");
			Assert.Contains("Play Games leaderboard screen shown", t.printed);
			Assert.Contains("Play Games achievements screen shown", t.printed);
		}
	}

	[Fact]
	public void FailedSignInsAreCountedShowNothingAndTurnSilentAfterThree()
	{
		Environment.SetEnvironmentVariable("PLAY_GAMES_SIGN_IN", "fail");
		try
		{
			using (TestGame t = new TestGame())
			{
				// the constructor and two restarts make three failing sign-ins; the fourth start
				// tries to sign in silently.
				t.Restart();
				t.Restart();
				Assert.Equal(3, PlayerPrefs.GetInt("signInFailures"));
				Assert.DoesNotContain("(silent)", t.printed);
				t.Restart();
				Assert.Contains("Play Games sign-in (silent): failed", t.printed);

				// opening either Play Games screen on purpose starts the count again
				t.Run("wait 0.5", "tap -128 -252", "wait 0.5");
				// while sign-in fails the screen isn't shown, but the count drops to 0, and the
				// next start adds 1.
				Assert.DoesNotContain("leaderboard screen shown", t.printed);
				Assert.Equal(0, PlayerPrefs.GetInt("signInFailures"));
				t.Restart();
				Assert.Equal(1, PlayerPrefs.GetInt("signInFailures"));
				t.Run("wait 0.5", "tap -64 -252", "wait 0.5");
				Assert.DoesNotContain("achievements screen shown", t.printed);
				Assert.Equal(0, PlayerPrefs.GetInt("signInFailures"));
			}
		}
		finally
		{
			// this is cleared in finally, so a failing assertion can't leave sign-in failing for
			// the tests that follow.
			Environment.SetEnvironmentVariable("PLAY_GAMES_SIGN_IN", null);
		}
	}

	[Fact]
	public void CreditsLinkOpensTheUrl()
	{
		using (TestGame t = new TestGame())
		{
			// this taps the credits link on the options page, and the host prints the address it
			// opens.
			t.Run("wait 0.5", "tap 64 -252", "wait 0.5", "tap 10 26");
			Assert.Contains("URL opened: http://twitter.com/examplestudio", t.printed);
		}
	}

	[Fact]
	public void BackOpensTheQuitMenuWhoseBackArrowClosesItAndOkQuits()
	{
		using (TestGame t = new TestGame())
		{
			t.Run("wait 0.5", "back", "wait 0.5");
			Assert.Contains("label \"QUIT?\"", t.Show());

			// the back arrow closes the quit menu and the loop keeps running, while OK prints the
			// quit and stops the loop.
			t.Run("tap -60 -150", "wait 0.5");
			Assert.DoesNotContain("QUIT?", t.Show());
			Assert.True(PlayerLoop.isRunning);

			t.Run("back", "wait 0.5", "tap 60 -150");
			Assert.Contains("Application quit", t.printed);
			Assert.False(PlayerLoop.isRunning);
		}
	}

	[Fact]
	public void TheQuitMenuOpenedAfterTheHelpPageIsAboveTheCurtain()
	{
		using (TestGame t = new TestGame())
		{
			t.Run("wait 0.5", "tap 0 -252", "wait 0.5", "tap 0 -252", "wait 0.5", "back", "wait 0.5");
			string screen = t.Show();
			// the check takes a later place in show's listing as being drawn above, so the quit
			// label must come after the white curtain.
			Assert.True(screen.IndexOf("label \"QUIT?\"") > screen.IndexOf("sprite white (0.0, 0.0)"));
		}
	}

	[Fact]
	public void BackTwiceQuits()
	{
		using (TestGame t = new TestGame())
		{
			// a second back while the quit menu is open quits, just as OK does.
			t.Run("wait 0.5", "back", "wait 0.5", "back");
			Assert.False(PlayerLoop.isRunning);
		}
	}
}
