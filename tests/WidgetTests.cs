/*
 * Checks two widgets outside of play: TextureScaler, whose scaled returns a resized copy while
 * scale resizes its argument, and GUIPanel recolouring when a panel was built without a border or
 * without a fill.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WidgetTests
{
	[Fact]
	public void TextureScalerGivesTheAskedSize()
	{
		Texture2D source = new Texture2D(64, 32, TextureFormat.ARGB32, false);
		Texture2D copy = TextureScaler.scaled(source, 128, 48);
		Assert.Equal(128, copy.width);
		Assert.Equal(48, copy.height);
		Assert.Equal(64, source.width);

		TextureScaler.scale(source, 16, 8);
		Assert.Equal(16, source.width);
		Assert.Equal(8, source.height);
	}

	[Fact]
	public void APanelWithoutBorderOrFillTakesNewColoursOnWhatItHas()
	{
		using (new TestGame())
		{
			Color grey = new Color(0.5f, 0.5f, 0.5f);
			GUIPanel noBorder = new GUIPanel(new Vector2(100f, 50f), new Color(0f, 0f, 0f), Color.white, false);
			noBorder.ChangeBorderAndFillColor(Color.white, grey);
			// the panel without a border has a single gradient sprite, and it takes the new fill
			// colour.
			Assert.Equal(grey, noBorder.GetAllChildren().OfType<GradientSprite>().Single().v0Color);

			GUIPanel noFill = new GUIPanel(new Vector2(100f, 50f), Color.white, new Color(1f, 1f, 1f, 0f), false);
			noFill.ChangeBorderAndFillColor(grey, Color.white);
			// without a fill, every sprite in the panel's one container takes the new border
			// colour.
			Assert.All(noFill.GetAllChildren().OfType<FContainer>().Single().GetAllChildren(), s => Assert.Equal(grey, ((FSprite)s).color));
		}
	}
}
