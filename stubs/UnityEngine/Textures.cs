// Stand-in for Unity's texture and GPU calls used by TextureScaler: textures are plain objects that keep their
// size; nothing is drawn and no pixels exist.
namespace UnityEngine
{
	public enum TextureFormat { ARGB32 }

	public enum FilterMode { Trilinear }

	public class Texture
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
		public FilterMode filterMode { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipChain) { this.width = width; this.height = height; }

		public bool Resize(int width, int height)
		{
			this.width = width;
			this.height = height;
			return true;
		}

		/// <summary>
		/// Does nothing here, while Unity copies the active render target's pixels into this
		/// texture; Apply likewise uploads nothing.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
		public void Apply(bool updateMipmaps) { }
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }

		public static RenderTexture active { get; set; }

		public void Release() { }
	}

	public static class Graphics
	{
		public static void SetRenderTarget(RenderTexture rt) { RenderTexture.active = rt; }
		public static void DrawTexture(Rect screenRect, Texture texture) { }
	}

	public static class GL
	{
		public static void LoadPixelMatrix(float left, float right, float bottom, float top) { }
		public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor) { }
	}
}
