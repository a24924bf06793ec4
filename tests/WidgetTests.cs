using UnityEngine;
using Xunit;

public class WidgetTests
{
	[Fact]
	public void ButtonToggleDimsColourAndSymbolThenRestoresThem()
	{
		using (TestGame t = new TestGame())
		{
			Color blue = GamePlay.colButtonBlue;
			MyButton button = new MyButton("symbolSFX", blue, 0.75f);
			Futile.stage.AddChild(button);

			button.ButtonToggleWithSpeed(0.1f);
			t.Run("wait 0.1");
			Assert.True(button.scale < 0.75f);
			t.Run("wait 0.2");
			Assert.False(button.toggledOn);
			Assert.Equal(blue.r * 0.5f, button.color.r, 3);
			Assert.Equal(blue.b * 0.5f, button.color.b, 3);
			Assert.Equal(0.4f, button.AccessSymbol().alpha, 3);
			Assert.Equal(0.75f, button.scale, 3);

			button.ButtonToggleWithSpeed(0.1f);
			t.Run("wait 0.3");
			Assert.True(button.toggledOn);
			Assert.Equal(blue.b, button.color.b, 3);
			Assert.Equal(0.8f, button.AccessSymbol().alpha, 3);
		}
	}

	[Fact]
	public void PanelClickSqueezesAndReturnsToFullSize()
	{
		using (TestGame t = new TestGame())
		{
			GUIPanel panel = new GUIPanel(new Vector2(200f, 100f), GamePlay.colBlueTextBase, GamePlay.guiBGFill, true);
			Futile.stage.AddChild(panel);

			panel.ClickAnimWithSpeed(0.1f);
			t.Run("wait 0.1");
			Assert.Equal(0.95f, panel.scale, 2);
			t.Run("wait 0.2");
			Assert.Equal(1f, panel.scale, 3);
		}
	}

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
}
