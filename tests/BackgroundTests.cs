using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BackgroundTests
{
	// the layers of a background plane whose y on screen is within one screen height
	internal static List<FNode> LayersOnScreen(FContainer plane)
	{
		return plane.GetAllChildren().Where(layer => Mathf.Abs(plane.y + layer.y) < Futile.screen.height).ToList();
	}

	// the AnimObjects in the layers on screen of the three planes
	static List<AnimObject> AnimObjectsOnScreen()
	{
		List<AnimObject> found = new List<AnimObject>();
		for (int p = 0; p < 3; p++)
		{
			LayersOnScreen((FContainer)Futile.stage.GetAllChildren()[p]).ForEach(layer => Collect(layer, found));
		}
		return found;
	}

	static void Collect(FNode node, List<AnimObject> found)
	{
		if (node is AnimObject) found.Add((AnimObject)node);
		if (node is FContainer) ((FContainer)node).GetAllChildren().ForEach(child => Collect(child, found));
	}

	static AnimObject Make(float x, float y)
	{
		AnimObject o = new AnimObject("softGas");
		o.SetPosition(x, y);
		Futile.stage.AddChild(o);
		return o;
	}

	[Fact]
	public void BackgroundsOnTheTitleDanceToTheBeatAndSettle()
	{
		using (TestGame t = new TestGame())
		{
			List<AnimObject> dancers = AnimObjectsOnScreen();
			float[][] rest = dancers.ConvertAll(o => new[] { o.x, o.y, o.scaleX, o.scaleY, o.rotation }).ToArray();

			bool moved = false;
			// five bars (the fourth an RW bar), one frame at a time; beat 1 comes about 30 frames into each bar
			for (int frame = 1; frame <= 600; frame++)
			{
				t.Run("wait 0.016");
				for (int i = 0; i < dancers.Count; i++)
				{
					AnimObject o = dancers[i];
					float[] now = { o.x, o.y, o.scaleX, o.scaleY, o.rotation };
					for (int c = 0; c < now.Length; c++) moved |= Mathf.Abs(now[c] - rest[i][c]) > 0.01f;
					// late in each bar the elastic ones are back in shape instead of piling up
					if (frame % 120 == 20 && o.elasticity != 0f)
					{
						Assert.Equal(rest[i][2], o.scaleX, 0.01f);
						Assert.Equal(rest[i][3], o.scaleY, 0.01f);
						Assert.Equal(rest[i][4], o.rotation, 0.1f);
					}
				}
			}
			Assert.True(moved);
		}
	}

	[Fact]
	public void ALayerAboveTheTitlesDancesOnceAGoalScrollsItOnScreen()
	{
		using (TestGame t = new TestGame())
		{
			t.StartGame();
			ClassicGameTests.HitMoon(t, 4);
			t.Run("wait 1.5");
			List<AnimObject> dancers = new List<AnimObject>();
			Collect(((FContainer)Futile.stage.GetAllChildren()[2]).GetAllChildren().OfType<BGTopLayerScr2>().Single(), dancers);
			// its asteroids drift all the time; on the beat they swell and turn
			List<(float, float)> rest = dancers.ConvertAll(o => (o.scaleX, o.rotation));
			bool moved = false;
			for (int frame = 0; frame < 120 && !moved; frame++)
			{
				t.Run("wait 0.016");
				moved = !dancers.ConvertAll(o => (o.scaleX, o.rotation)).SequenceEqual(rest);
			}
			Assert.True(moved);
		}
	}

	[Fact]
	public void ElasticMovesAndTurnsSpringBackWhileNonElasticStepsAddUp()
	{
		using (TestGame t = new TestGame())
		{
			AnimObject elastic = Make(10f, 20f);
			AnimObject half = Make(0f, 0f);
			half.elasticity = 0.5f;
			AnimObject stepper = Make(0f, 0f);
			stepper.xMoveElastic = false;
			stepper.rotElastic = false;
			foreach (AnimObject o in new[] { elastic, half, stepper }) o.StoreInitialShapeAndPos();

			elastic.MoveBy(30f, -40f, 0.2f);
			elastic.RotateBy(15f, 0.2f);
			half.MoveBy(0f, 40f, 0.2f);
			stepper.MoveBy(30f, 40f, 0.2f);
			stepper.RotateBy(-45f, 0.2f);
			t.Run("wait 0.2");
			// at the end of the move (within a frame's step), then back
			Assert.Equal(40f, elastic.x, 3f);
			Assert.Equal(-20f, elastic.y, 3f);
			Assert.Equal(15f, elastic.rotation, 1.5f);
			Assert.Equal(40f, half.y, 3f);

			t.Run("wait 0.3");
			Assert.Equal(10f, elastic.x, 0.1f);
			Assert.Equal(20f, elastic.y, 0.1f);
			Assert.Equal(0f, elastic.rotation, 0.1f);
			Assert.Equal(20f, half.y, 0.1f);
			Assert.Equal(30f, stepper.x, 0.1f);
			Assert.Equal(0f, stepper.y, 0.1f);
			Assert.Equal(-45f, stepper.rotation, 0.1f);

			// the next step starts where it is, a caller's own write included (as the rings' rotation += 360)
			stepper.rotation += 360f;
			stepper.MoveBy(30f, 0f, 0.2f);
			stepper.RotateBy(-45f, 0.2f);
			t.Run("wait 0.5");
			Assert.Equal(60f, stepper.x, 0.1f);
			Assert.Equal(270f, stepper.rotation, 0.1f);

			// made elastic again, it springs back to where its steps took it
			stepper.xMoveElastic = true;
			stepper.MoveBy(10f, 0f, 0.2f);
			t.Run("wait 0.5");
			Assert.Equal(60f, stepper.x, 0.1f);
		}
	}

	[Fact]
	public void SquishAndOpacityGoToTheirTargetsAndBackToTheStoredShape()
	{
		using (TestGame t = new TestGame())
		{
			AnimObject o = Make(0f, 0f);
			o.scaleX = 0.5f;
			o.scaleY = 0.6f;
			o.alpha = 0.43f;
			o.StoreInitialShapeAndPos();

			o.SquishXScaleTo(1.2f, 0.2f);
			o.ChangeOpacityTo(0.63f, 0.2f);
			t.Run("wait 0.2");
			Assert.Equal(0.5f * 1.2f, o.scaleX, 0.01f);
			Assert.Equal(0.6f * 0.8f, o.scaleY, 0.015f);
			Assert.Equal(0.63f, o.alpha, 0.02f);

			t.Run("wait 0.3");
			Assert.Equal(0.5f, o.scaleX, 0.001f);
			Assert.Equal(0.6f, o.scaleY, 0.001f);
			Assert.Equal(0.43f, o.alpha, 0.001f);
		}
	}

	[Fact]
	public void DriftMovesOverTimeAndWrapsAtTheLimitAlongItsSlope()
	{
		using (TestGame t = new TestGame())
		{
			AnimObject o = Make(0f, 0f);
			o.XPosLimit = 100f;
			o.StoreInitialShapeAndPos();
			o.DriftWithStep(60f, -20f);
			t.Run("wait 1");
			Assert.Equal(60f, o.x, 1f);
			Assert.Equal(-20f, o.y, 1f);

			// past x = 100 it comes in at the other side, shifted along the slope -1/3
			t.Run("wait 1");
			Assert.Equal(-80f, o.x, 1f);
			Assert.Equal(-40f + 200f / 3f, o.y, 1f);
		}
	}
}
