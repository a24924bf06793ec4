using System.Linq;
using Xunit;

public class ChallengeTests
{
	static TestGame StartChallenge()
	{
		TestGame t = new TestGame();
		t.Run("wait 0.5", "tap 100 -195", "wait 0.5");
		t.StartGame();
		return t;
	}

	static int SecondsLeft()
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
			Assert.Contains("label \"0\" (137", t.Show());
			Assert.Contains("Play Games score 10 to LEADERBOARD_ID_SIXTY_SECONDS", t.printed);
			t.Run("wait 2");
			Assert.Contains("label \"TOUCH TO START\"", t.Show());
			Assert.Equal(10, UnityEngine.PlayerPrefs.GetInt("bestSixtySec"));
		}
	}

	[Fact]
	public void AGoalAddsTenSecondsAndMissesCostOnlyTheStreak()
	{
		using (TestGame t = StartChallenge())
		{
			t.game.LoseLifeWithRedThingRemoval(true);
			int before = SecondsLeft();
			for (int i = 0; i < 5; i++)
			{
				t.moon.EnemyHit();
				t.Run("wait 0.1");
			}
			t.Run("wait 0.3");
			string screen = t.Show();
			Assert.Equal(50, t.Score());
			Assert.Contains("label \"GOAL!!\"", screen);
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
}
