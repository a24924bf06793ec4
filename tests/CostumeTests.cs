/*
 * Checks the costume menu by driving the game through the host commands TestGame passes on, and
 * seeds the saved costumeUnlocks list before a restart where a test needs a costume already
 * unlocked. Each list entry belongs to one costume type, and the tests show 0 as locked, 2 as
 * newly unlocked and 1 as unlocked and already seen. StartWith and ShowNextCostume are shared
 * steps, and every test disposes its game so that its prefs file is deleted.
 */
using UnityEngine;
using Xunit;

public class CostumeTests
{
	static TestGame StartWith(string key, string value)
	{
		TestGame t = new TestGame();
		// the value is saved first, so the restart finds it when it starts the host on the same
		// prefs file.
		PlayerPrefs.SetString(key, value);
		PlayerPrefs.Save();
		t.Restart();
		return t;
	}

	// opens the costume menu and taps right of the card in front to bring the next one
	static void ShowNextCostume(TestGame t)
	{
		t.Run("wait 0.5", "tap 128 -252", "wait 0.6", "tap 100 20", "wait 1.5");
	}

	[Fact]
	public void AChosenCostumeIsWornInPlayAndItsHatIsKnockedOffByAHit()
	{
		using (TestGame t = StartWith("costumeUnlocks", "1,1,0,0,0,0,0,0,0"))
		{
			ShowNextCostume(t);
			string screen = t.Show();
			Assert.Contains("label \"VILLAIN\"", screen);
			Assert.Contains("label \"UNLOCKED\"", screen);

			// a tap on the card in front chooses the villain and closes the menu.
			t.Run("tap 0 -110", "wait 0.5");
			Assert.DoesNotContain("COSTUMES", t.Show());
			Assert.Equal(GamePlay.costumeTypes.villain, t.moon.costumeType);

			t.StartGame();
			Assert.Contains("sprite vHat", t.Show());
			// a hit knocks the hat off, so the vHat sprite is gone after the wait, and the restart
			// then shows the choice was kept.
			t.moon.EnemyHit();
			t.Run("wait 1.5");
			Assert.DoesNotContain("vHat", t.Show());

			t.Restart();
			Assert.Equal(GamePlay.costumeTypes.villain, t.moon.costumeType);
			Assert.Contains("sprite vHat", t.Show());
		}
	}

	[Fact]
	public void ALockedCostumeShowsHowToUnlockItAndCannotBeChosen()
	{
		using (TestGame t = new TestGame())
		{
			ShowNextCostume(t);
			string screen = t.Show();
			Assert.Contains("label \"SCORE 150 IN CLASSIC MODE\\nOR HIT THE MOON 300 TIMES\"", screen);
			Assert.Contains("sprite symbolLocked", screen);

			// tapping a locked card plays a sound and leaves the menu open, with no costume
			// chosen.
			t.Run("tap 0 -110", "wait 0.5");
			Assert.Contains("Sound: sfx/misc3", t.printed);
			Assert.Contains("COSTUMES", t.Show());
			Assert.Equal(GamePlay.costumeTypes.noCostume, t.moon.costumeType);
		}
	}

	[Fact]
	public void BackLeavesTheCostumeUnchanged()
	{
		using (TestGame t = StartWith("costumeUnlocks", "1,1,0,0,0,0,0,0,0"))
		{
			ShowNextCostume(t);
			t.Run("back", "wait 0.5");
			Assert.DoesNotContain("COSTUMES", t.Show());
			Assert.Equal(GamePlay.costumeTypes.noCostume, t.moon.costumeType);
			// the title takes touches again
			t.Run("tap 100 -195", "wait 0.5");
			Assert.Equal(GamePlay.gameModes.sixtySecChallenge, t.game.gameMode);
		}
	}

	[Fact]
	public void AnUnlockIsFlaredOnTheTitleAndShownOnceAsNew()
	{
		using (TestGame t = new TestGame())
		{
			// the 299 saved hits plus the one below make 300, the count the locked card asks for,
			// so the villain entry turns to 2.
			PlayerPrefs.SetInt("hitTally", 299);
			PlayerPrefs.Save();
			t.Restart();
			t.StartGame();
			t.moon.EnemyHit();
			t.FireWide();
			t.Run("wait 2");
			Assert.Contains("sprite buttonFlare ", t.Show());
			Assert.Equal("1,2,0,0,0,0,0,0,0", PlayerPrefs.GetString("costumeUnlocks"));

			ShowNextCostume(t);
			Assert.Contains("label \"UNLOCKED!\"", t.Show());
			t.Run("back", "wait 0.5");
			// viewing the new card once turns its 2 into a 1.
			Assert.Equal("1,1,0,0,0,0,0,0,0", PlayerPrefs.GetString("costumeUnlocks"));

			ShowNextCostume(t);
			Assert.Contains("label \"UNLOCKED\"", t.Show());
		}
	}

	[Fact]
	public void UnlockScoresNeedTheirModeAndTheCostumeTheyName()
	{
		using (TestGame t = new TestGame())
		{
			// a score of 600 with no costume worn unlocks entries 1 and 3 but leaves the wolf
			// locked.
			Assert.True(t.game.CheckNewCostumeUnlocks(600, true));
			Assert.Equal(new[] { 1, 2, 0, 2, 0, 0, 0, 0, 0 }, t.game.GetArray());

			t.game.ChangeCostume(GamePlay.costumeTypes.villain);
			// with the villain worn, the wolf needs 350: a score of 349 leaves its entry at 0, and
			// 350 sets it to 2.
			t.game.CheckNewCostumeUnlocks(349, true);
			Assert.Equal(0, t.game.GetArray()[(int)GamePlay.costumeTypes.wolf]);
			t.game.CheckNewCostumeUnlocks(350, true);
			Assert.Equal(new[] { 1, 2, 0, 2, 0, 2, 0, 0, 0 }, t.game.GetArray());
		}
	}
}
