using UnityEngine;

public class TextureScaler 
{
	
	public TextureScaler()
	{
		
	}
	
	public static Texture2D scaled(Texture2D src, int width, int height, FilterMode mode= FilterMode.Trilinear)
	{
		Rect texR = new Rect(0,0,width,height);
		RenderTexture rtt = _gpu_scale( src, width, height, mode);
		
		//Get rendered data back to a new texture
		Texture2D result = new Texture2D(width, height, TextureFormat.ARGB32, true);
		result.Resize(width, height);
		result.ReadPixels(texR,0,0,true);
		result.Apply(true);
		RenderTexture.active = null;
		rtt.Release();
		return result;
	}
	
	public static void scale (Texture2D tex, int width, int height, FilterMode mode=FilterMode.Trilinear)
	{
		Rect texR = new Rect(0,0,width,height);
		RenderTexture rtt = _gpu_scale( tex, width, height, mode);
		
		// Update new texture
		tex.Resize(width, height);
		tex.ReadPixels(texR,0,0,true);
		tex.Apply(true);
		RenderTexture.active = null;
		rtt.Release();
	}
	
	
	private static RenderTexture _gpu_scale(Texture2D src, int width, int height, FilterMode fmode)
	{
		//We need the source texture in VRAM because we render with it
		src.filterMode = fmode;
		src.Apply(true);
		
		//Create the target render texture with a depth of 32
		RenderTexture rtt = new RenderTexture(width, height, 32);
		
		//render we a scale p[erspective and draw texture
		Graphics.SetRenderTarget(rtt);
		GL.LoadPixelMatrix(0,1,1,0);
		GL.Clear(true, true, new Color(0,0,0,0));
		Graphics.DrawTexture(new Rect(0,0,1,1), src);
		return rtt;
	}
	
}
