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
}
