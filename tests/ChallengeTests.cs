using System.Linq;
using UnityEngine;
using Xunit;

public class ChallengeTests
{
	internal static TestGame StartChallenge()
	{
		TestGame t = new TestGame();
		t.Run("wait 0.5", "tap 100 -195", "wait 0.5");
		t.StartGame();
		return t;
	}

	internal static int SecondsLeft()
	{
		return Futile.stage.GetAllChildren().OfType<TopPanel>().Single().timeRemaining;
	}

	[Fact]
	public void TheClockCountsDownFromSixtyAndEndsTheGameAtZero()
	{
		using (TestGame t = StartChallenge())
		{
			Assert.Contains("label \"60\"", t.Show());
			t.Run("wait 10");
			Assert.Contains("label \"50\"", t.Show());
			t.FireAtMoon();
			Assert.Equal(10, t.Score());

			t.Run("wait 49");
			// Matching the start of the position pins this zero to the clock's place, not to any
			// other "0" label.
			Assert.Contains("label \"0\" (137", t.Show());
			Assert.Contains("Play Games score 10 to LEADERBOARD_ID_SIXTY_SECONDS", t.printed);
			t.Run("wait 2");
			Assert.Contains("label \"TOUCH TO START\"", t.Show());
			Assert.Equal(10, PlayerPrefs.GetInt("bestSixtySec"));
		}
	}

	[Fact]
	public void AGoalAddsTenSecondsAndMissesCostOnlyTheStreak()
	{
		using (TestGame t = StartChallenge())
		{
			// In this mode a miss leaves the game running, so the next shot still scores.
			t.game.LoseLifeWithRedThingRemoval(true);
			t.FireAtMoon();
			Assert.Equal(10, t.Score());
			int before = SecondsLeft();
			ClassicGameTests.HitMoon(t, 4);
			t.Run("wait 0.3");
			string screen = t.Show();
			Assert.Equal(50, t.Score());
			Assert.Contains("label \"GOAL!!\"", screen);
			// Nine is allowed because HitMoon's 0.4 s of waits and the 0.3 s here run the clock
			// down while the goal adds ten.
			Assert.InRange(SecondsLeft() - before, 9, 10);
			Assert.Contains("sprite plus10s", screen);
			Assert.True(t.game.AccessRocket().IsThereARedThing());
		}
	}

	[Fact]
	public void AGoalByTheLastRocketAfterTheClockRanOutBringsTheGameBack()
	{
		using (TestGame t = StartChallenge())
		{
			// Four hits with no wait between them set up the streak, so the late shot is the goal
			// that adds time.
			for (int i = 0; i < 4; i++)
			{
				t.moon.EnemyHit();
			}
			while (SecondsLeft() > 1)
			{
				t.Run("wait 0.016");
			}
			t.Run("wait 0.9");
			t.FireAtMoon();
			Assert.Equal(50, t.Score());
			Assert.Contains("Play Games achievement ACHIEVEMENT_ID_CUTTING_IT_FINE", t.printed);
			Assert.DoesNotContain("LEADERBOARD_ID_SIXTY_SECONDS", t.printed);
			Assert.InRange(SecondsLeft(), 8, 10);
			Assert.DoesNotContain("TOUCH TO START", t.Show());
		}
	}

	[Fact]
	public void PassingTheBestOfTheModeShowsNewBestOnceAfterTheGoalsMessageAndSavesIt()
	{
		using (TestGame t = new TestGame())
		{
			PlayerPrefs.SetInt("bestClassic", 10);
			PlayerPrefs.SetInt("bestSixtySec", 40);
			PlayerPrefs.Save();
			t.Restart();
			t.Run("wait 0.5", "tap 100 -195", "wait 0.5");
			t.StartGame();
			// past the other mode's best only
			ClassicGameTests.HitMoon(t, 3);
			// Three hits give 30, which is past bestClassic's 10 but short of bestSixtySec's 40.
			Assert.DoesNotContain("NEW BEST!", t.Show());

			// passed on a goal hit: the goal's message first
			ClassicGameTests.HitMoon(t, 2);
			t.Run("wait 0.2");
			Assert.Contains("label \"GOAL!!\"", t.Show());
			t.Run("wait 2");
			Assert.Contains("label \"NEW BEST!\"", t.Show());
			// the base line's high score flash has shrunk back
			FSprite[] flash = BaseLine.sharedBaseLine.GetAllChildren().OfType<FSprite>().Where(s => s.element.name.StartsWith("bar")).ToArray();
			Assert.Equal(new[] { 2f, 2f }, flash.Select(s => s.scaleY));

			t.Run("wait 3");
			ClassicGameTests.HitMoon(t, 1);
			// This hit is still above the best, yet six checks over three seconds find no NEW
			// BEST, so the message shows once a game.
			for (int i = 0; i < 6; i++)
			{
				t.Run("wait 0.5");
				Assert.DoesNotContain("NEW BEST!", t.Show());
			}
			// Seventy seconds outlast the clock, and the end of the game saves 60 for this mode
			// only.
			t.Run("wait 70");
			Assert.Equal(60, PlayerPrefs.GetInt("bestSixtySec"));
			Assert.Equal(10, PlayerPrefs.GetInt("bestClassic"));
		}
	}
}
