/*
 * Plays the classic mode through TestGame, mostly by calling EnemyHit on the moon directly, then
 * checks the score, labels, x2 streak, heart, red things, background planes and the records saved
 * and reported. HitMoon gives each hit 0.1 s of frames before the next, and RedThings counts only
 * the visible EnemyRed children of the moon's container.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ClassicGameTests
{
	// what the rocket calls when it reaches the moon
	internal static void HitMoon(TestGame t, int times)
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
			// Game over sends the score to the all-time board and saves bestClassic, and hitTally
			// holds the one hit.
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
			// Each of the first three hits scores ten, and the third lights x2, which doubles
			// later hits: 30 + 20 + 20 = 70.
			Assert.Equal(30, t.Score());
			Assert.True(t.game.AccessRocket().feverMode);
			t.Run("wait 0.5");
			Assert.Contains("sprite x2DigitBlur", t.Show());

			HitMoon(t, 2);
			Assert.Equal(70, t.Score());
			t.Run("wait 2");
			Assert.Single(RedThings(t));

			// a miss with the heart (won at 50) costs the heart and the streak, zaps the oldest red thing, not the game
			t.game.LoseLifeWithRedThingRemoval(true);
			t.Run("wait 0.5");
			string screen = t.Show();
			Assert.False(t.game.AccessRocket().feverMode);
			Assert.DoesNotContain("x2DigitBlur", screen);
			Assert.DoesNotContain("x2PieceBlur", screen);
			Assert.DoesNotContain("heartSymbolBlur", screen);
			Assert.DoesNotContain("TOUCH TO START", screen);
			// Both the rocket and the visible list show the red thing gone.
			Assert.False(t.game.AccessRocket().IsThereARedThing());
			Assert.Empty(RedThings(t));
			HitMoon(t, 1);
			Assert.Equal(80, t.Score());
		}
	}

	[Fact]
	public void AGoalLightsTheHeartSpawnsARedThingMovesTheBackgroundUpAndNamesItsBonus()
	{
		using (TestGame t = new TestGame())
		{
			t.StartGame();
			HitMoon(t, 3);
			t.moon.SetPosition(100f, 180f);
			HitMoon(t, 1);
			t.Run("wait 0.5");
			string screen = t.Show();
			Assert.Equal(50, t.Score());
			// five bolts burst out from the moon, each 300 to 500 points long from its centre
			LightningCluster cluster = Futile.stage.GetAllChildren().OfType<LightningCluster>().Single();
			foreach (LightningBolt bolt in cluster.GetAllChildren().OfType<LightningBolt>().Take(5))
			{
				FSprite zap = (FSprite)bolt.GetAllChildren()[2];
				// The length from the moon's centre is the radius plus the zap's texture height
				// less 12, times its y-scale; radius 50, height 212 and scaleY 2 give 50 + 2 × 200
				// = 450.
				Assert.InRange(t.moon.myRadius + zap.scaleY * (zap.textureRect.height - 12f), 299.9f, 500.1f);
			}
			Assert.Contains("label \"DOUBLE GOAL!!\"", screen);
			Assert.Contains("sprite heartSymbolBlur", screen);
			Assert.True(t.game.AccessRocket().IsThereARedThing());

			t.Run("wait 1.5");
			Assert.Contains("sprite angryThing2", t.Show());
			// each plane climbs a seventeenth of its stack (20 and 4 layers)
			Assert.Equal(-Futile.screen.height * 19f / 17f, Futile.stage.GetAllChildren()[2].y, 1);
			Assert.Equal(-Futile.screen.height * 3f / 17f, Futile.stage.GetAllChildren()[0].y, 1);

			// with the heart already lit: "EXTRA BONUS!!" and 50 points more
			HitMoon(t, 3);
			t.Run("wait 0.3");
			Assert.Contains("label \"EXTRA BONUS!!\"", t.Show());
			// The total is the 50 from before, 3 × 20 for the hits under x2, and 50 for the extra
			// bonus.
			Assert.Equal(50 + 60 + 50, t.Score());

			// after a miss, "GOAL!" without x2 (two hits in a row), "DOUBLE GOAL!!" with it (four)
			HitMoon(t, 1);
			t.game.LoseLifeWithRedThingRemoval(true);
			HitMoon(t, 2);
			t.Run("wait 0.3");
			Assert.Contains("label \"GOAL!\"", t.Show());
			t.game.LoseLifeWithRedThingRemoval(true);
			HitMoon(t, 4);
			t.Run("wait 0.3");
			Assert.Contains("label \"DOUBLE GOAL!!\"", t.Show());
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

			// The first red hit costs only the heart.
			reds[0].EnemyHit();
			t.Run("wait 2");
			Assert.DoesNotContain("TOUCH TO START", t.Show());

			reds[1].EnemyHit();
			t.Run("wait 2");
			Assert.Contains("label \"TOUCH TO START\"", t.Show());
			Assert.Contains("Play Games score 160 to LEADERBOARD_ID_ALL_TIME", t.printed);
		}
	}

	[Fact]
	public void TheSeventeenthGoalBeatsTheMoonWithEveryBackgroundLayerSeenOnTheWay()
	{
		using (TestGame t = new TestGame())
		{
			t.StartGame();
			FContainer[] planes = Futile.stage.GetAllChildren().Take(3).Cast<FContainer>().ToArray();
			// Layers on screen at the start count as seen.
			HashSet<FNode> seen = new HashSet<FNode>(planes.SelectMany(BackgroundTests.LayersOnScreen));
			FParticleSystem particles = t.game.AccessAdditiveParticleBatch();
			int goals = 0, lastBurst = 0;
			// The 100-hit cap ends a run that never reaches 17 goals, which then fails on the
			// count check.
			for (int i = 0; i < 100 && goals < 17; i++)
			{
				float nearY = planes[2].y;
				int before = particles.particleCount;
				t.moon.EnemyHit();
				// This counts the particles from this hit alone, so after the loop it holds the
				// seventeenth goal's burst.
				lastBurst = particles.particleCount - before;
				t.Run("wait 0.1");
				// A hit counts as a goal only if the near plane moved during the 0.1 s wait.
				if (planes[2].y == nearY) continue;

				goals++;
				t.Run("wait 1");
				// Only the seventeenth goal reports to the moon board.
				Assert.Equal(goals == 17, t.printed.Contains("LEADERBOARD_ID_ALL_TIME_MOON"));
				foreach (FContainer plane in planes)
				{
					Assert.NotEmpty(BackgroundTests.LayersOnScreen(plane));
					seen.UnionWith(BackgroundTests.LayersOnScreen(plane));
				}
			}
			Assert.Equal(17, goals);
			// The planes show 35 distinct layers in all over the run.
			Assert.Equal(4 + 11 + 20, seen.Count);
			// the big bang's particles, more than any goal sends out
			Assert.True(lastBurst >= 12 + 16 + 10 + 30, "burst " + lastBurst);
			// the red things are blown off the screen
			Assert.DoesNotContain(RedThings(t), r => Mathf.Abs(r.x) < 200f && Mathf.Abs(r.y) < 300f);
			Assert.Equal(1, PlayerPrefs.GetInt("winTally"));
			t.Run("wait 2");
			Assert.Contains("label \"TOUCH TO START\"", t.Show());
		}
	}
}
