/*
 * Checks the pause menu, opened by the top-left tap or the back key. A paused game freezes the
 * moon, the challenge clock and Time.timeScale, and the menu's buttons continue, restart, go home
 * or switch the music off. Challenge games come from ChallengeTests.StartChallenge, which also
 * gives the seconds left.
 */
using UnityEngine;
using Xunit;

public class PauseTests
{
	[Fact]
	public void ThePauseButtonStopsPlayAndTheClockUntilContinue()
	{
		using (TestGame t = ChallengeTests.StartChallenge())
		{
			t.Run("tap -140 260", "wait 0.5");
			Assert.Contains("sprite symbolPlay (0.0, 236.0)", t.Show());
			Vector2 moonPos = t.moon.GetPosition();
			int secondsLeft = ChallengeTests.SecondsLeft();
			// while the game is paused, a tap on the launch row fires nothing, and neither the
			// moon nor the clock moves.
			t.Run("wait 1", "tap 0 -180", "wait 2");
			Assert.Equal(moonPos, t.moon.GetPosition());
			Assert.Equal(secondsLeft, ChallengeTests.SecondsLeft());
			Assert.DoesNotContain("silRocket", t.Show());

			// the tap under the bar hid the menu; the next brings it back, then continue
			t.Run("tap 0 236", "wait 0.3", "tap 0 236", "wait 0.5");
			Assert.DoesNotContain("symbolPlay", t.Show());
			// after continuing, the moon moves again and the clock counts down, and a shot still
			// scores 10.
			Assert.NotEqual(moonPos, t.moon.GetPosition());
			t.Run("wait 2");
			Assert.True(ChallengeTests.SecondsLeft() < secondsLeft);
			t.FireAtMoon();
			Assert.Equal(10, t.Score());
		}
	}

	[Fact]
	public void BackPausesAndBackAgainContinues()
	{
		using (TestGame t = new TestGame())
		{
			t.StartGame();
			t.Run("back", "wait 0.5");
			Assert.Equal(0f, Time.timeScale);
			Assert.Contains("sprite symbolRestart", t.Show());
			t.Run("back", "wait 0.5");
			Assert.Equal(1f, Time.timeScale);
			Assert.DoesNotContain("symbolRestart", t.Show());
		}
	}

	[Fact]
	public void RestartBeginsAGameOfTheSameModeFromNothing()
	{
		using (TestGame t = ChallengeTests.StartChallenge())
		{
			t.moon.EnemyHit();
			// a hit and five seconds pass before the restart button is tapped, so the checks below
			// show that the score, the moon's eye and the clock were all reset.
			t.Run("wait 5", "tap -140 260", "wait 0.5", "tap 50 236", "wait 0.5");
			Assert.Equal(0, t.Score());
			Assert.Contains("sprite moonEyeOpen", t.Show());
			Assert.Contains("label \"60\"", t.Show());
			Assert.Equal(1f, Time.timeScale);
			t.FireAtMoon();
			Assert.Equal(10, t.Score());
		}
	}

	[Fact]
	public void HomeLeavesTheGameWithoutAScore()
	{
		using (TestGame t = new TestGame())
		{
			t.StartGame();
			t.moon.EnemyHit();
			// this taps the home button after a hit, so no score reaches Play Games and the
			// classic best stays at 0.
			t.Run("tap -140 260", "wait 0.5", "tap 120 236", "wait 1");
			Assert.Contains("label \"TOUCH TO START\"", t.Show());
			Assert.DoesNotContain("Play Games score", t.printed);
			Assert.Equal(0, PlayerPrefs.GetInt("bestClassic"));
		}
	}

	[Fact]
	public void MusicTurnedOffInThePauseMenuIsSaved()
	{
		using (TestGame t = new TestGame())
		{
			t.StartGame();
			t.Run("tap -140 260", "wait 0.5", "tap -120 236", "wait 0.3", "tap 0 236", "wait 0.5");
			Assert.Null(FSoundManager.currentMusicName);
			// with a default of 1, an unsaved setting would read as on, so getting 0 shows the off
			// was written.
			Assert.Equal(0, PlayerPrefs.GetInt("musicOn", 1));
		}
	}
}
