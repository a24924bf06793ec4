using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ClassicGameTests
{
	// what the rocket calls when it reaches the moon
	static void HitMoon(TestGame t, int times)
	{
		for (int i = 0; i < times; i++)
		{
			t.moon.EnemyHit();
			t.Run("wait 0.1");
		}
	}

	static List<EnemyRed> RedThings(TestGame t)
	{
		return t.moon.container.GetAllChildren().OfType<EnemyRed>().Where(r => r.isVisible).ToList();
	}

	[Fact]
	public void RocketsScoreOnTheMoonAndAMissEndsTheGameKeepingTheBest()
	{
		using (TestGame t = new TestGame())
		{
			t.StartGame();
			Assert.Contains("sprite moonEyeOpen", t.Show());
			t.FireAtMoon();
			Assert.Equal(10, t.Score());
			Assert.Contains("sprite x2PieceBlur", t.Show());

			t.FireWide();
			t.Run("wait 2");
			Assert.Contains("label \"TOUCH TO START\"", t.Show());
			Assert.Contains("Play Games score 10 to LEADERBOARD_ID_ALL_TIME", t.printed);
			Assert.Equal(10, PlayerPrefs.GetInt("bestClassic"));
			Assert.Equal(1, PlayerPrefs.GetInt("hitTally"));
		}
	}

	[Fact]
	public void ThreeHitsInARowLightX2ThatDoublesThePointsUntilAMiss()
	{
		using (TestGame t = new TestGame())
		{
			t.StartGame();
			HitMoon(t, 3);
			Assert.Equal(30, t.Score());
			Assert.True(t.game.AccessRocket().feverMode);
			t.Run("wait 0.5");
			Assert.Contains("sprite x2DigitBlur", t.Show());

			HitMoon(t, 2);
			Assert.Equal(70, t.Score());

			// a miss with the heart (won at 50) costs the heart and the streak, not the game
			t.game.LoseLifeWithRedThingRemoval(true);
			t.Run("wait 0.5");
			Assert.False(t.game.AccessRocket().feverMode);
			HitMoon(t, 1);
			Assert.Equal(80, t.Score());
		}
	}

	[Fact]
	public void AGoalLightsTheHeartSpawnsARedThingAndMovesTheBackgroundUp()
	{
		using (TestGame t = new TestGame())
		{
			t.StartGame();
			HitMoon(t, 4);
			t.Run("wait 0.5");
			string screen = t.Show();
			Assert.Equal(50, t.Score());
			Assert.Contains("label \"DOUBLE GOAL!!\"", screen);
			Assert.Contains("sprite heartSymbolBlur", screen);
			Assert.True(t.game.AccessRocket().IsThereARedThing());

			t.Run("wait 1.5");
			Assert.Contains("sprite angryThing2", t.Show());
			Assert.Equal(-Futile.screen.height, Futile.stage.GetAllChildren()[2].y, 1);
			Assert.Equal(-Futile.screen.height * 0.25f, Futile.stage.GetAllChildren()[0].y, 1);
		}
	}

	[Fact]
	public void AMissWithTheHeartLitZapsTheOldestRedThing()
	{
		using (TestGame t = new TestGame())
		{
			t.StartGame();
			HitMoon(t, 4);
			t.Run("wait 2");
			Assert.Single(RedThings(t));

			t.game.LoseLifeWithRedThingRemoval(true);
			t.Run("wait 0.5");
			Assert.False(t.game.AccessRocket().IsThereARedThing());
			Assert.Empty(RedThings(t));
			Assert.DoesNotContain("TOUCH TO START", t.Show());
		}
	}

	[Fact]
	public void HittingARedThingCostsTheHeartThenTheGame()
	{
		using (TestGame t = new TestGame())
		{
			t.StartGame();
			HitMoon(t, 7);
			t.Run("wait 2");
			List<EnemyRed> reds = RedThings(t);
			Assert.Equal(2, reds.Count);

			reds[0].EnemyHit();
			t.Run("wait 2");
			Assert.DoesNotContain("TOUCH TO START", t.Show());

			reds[1].EnemyHit();
			t.Run("wait 2");
			Assert.Contains("label \"TOUCH TO START\"", t.Show());
			Assert.Contains("Play Games score 110 to LEADERBOARD_ID_ALL_TIME", t.printed);
		}
	}

	[Fact]
	public void PassingTheBestShowsNewBestOnceAndSavesTheNewBest()
	{
		using (TestGame t = new TestGame())
		{
			PlayerPrefs.SetInt("bestClassic", 20);
			PlayerPrefs.Save();
			t.Restart();
			t.StartGame();
			HitMoon(t, 2);
			Assert.DoesNotContain("NEW BEST!", t.Show());

			HitMoon(t, 1);
			t.Run("wait 0.3");
			Assert.Contains("label \"NEW BEST!\"", t.Show());

			HitMoon(t, 1);
			for (int i = 0; i < 6; i++)
			{
				t.Run("wait 0.5");
				Assert.DoesNotContain("NEW BEST!", t.Show());
			}
			// the first miss costs the heart, the second the game
			t.FireWide();
			t.FireWide();
			Assert.Equal(50, PlayerPrefs.GetInt("bestClassic"));
		}
	}

	[Fact]
	public void GoalLevelEighteenBeatsTheMoon()
	{
		using (TestGame t = new TestGame())
		{
			t.StartGame();
			for (int i = 0; i < 100 && !t.printed.Contains("LEADERBOARD_ID_ALL_TIME_MOON"); i++)
			{
				HitMoon(t, 1);
			}
			Assert.Contains("LEADERBOARD_ID_ALL_TIME_MOON", t.printed);
			Assert.Contains("particles", t.Show());
			t.Run("wait 0.5");
			// the red things are blown off the screen
			Assert.DoesNotContain(RedThings(t), r => Mathf.Abs(r.x) < 200f && Mathf.Abs(r.y) < 300f);
			Assert.Equal(1, PlayerPrefs.GetInt("winTally"));
			t.Run("wait 2");
			Assert.Contains("label \"TOUCH TO START\"", t.Show());
		}
	}
}
