// Working replacement of the Futile 2D framework's members that the game calls: FFacetNode, FSprite (element,
// colour, anchors, texture rect, size, flipX), FShader and FFacetRenderLayer; rendering is a plain stand-in:
// nothing is drawn (no render layer is ever made and PopulateRenderLayer is never called).
using System;
using System.Collections.Generic;
using UnityEngine;

// the shader only names how a renderer would blend; nothing reads it
public class FShader
{
	internal static readonly FShader Plain = new FShader();
	public static FShader Additive = new FShader();
}

// what a renderer would fill; never made by the stand-in
public class FFacetRenderLayer
{
	public Vector3[] vertices;
	public Vector2[] uvs;
	public Color[] colors;

	public void HandleVertsChange() { }
}

public class FFacetNode : FNode
{
	protected int _firstFacetIndex = -1;
	protected FFacetRenderLayer _renderLayer;
	private FShader _shader = FShader.Plain;

	public FShader shader
	{
		get { return _shader; }
		set { _shader = value ?? FShader.Plain; }
	}

	// fills the render layer's quads; nothing calls it in the stand-in
	public virtual void PopulateRenderLayer() { }
}

public class FSprite : FFacetNode
{
	protected FAtlasElement _element;
	protected Vector2[] _localVertices = new Vector2[4];
	protected bool _isMeshDirty = true; // cleared by the game's GradientSprite; nothing reads it

	private Color _color = Color.white;
	private float _anchorX = 0.5f;
	private float _anchorY = 0.5f;
	private Rect _textureRect;

	public FSprite(string elementName) : this(Futile.atlasManager.GetElementWithName(elementName)) { }

	public FSprite(FAtlasElement element)
	{
		if (element == null) throw new ArgumentNullException("element");
		_element = element;
		UpdateTextureRect();
	}

	public FAtlasElement element
	{
		get { return _element; }
		set
		{
			if (value == null) throw new ArgumentNullException("value");
			_element = value;
			UpdateTextureRect();
		}
	}

	public Color color { get { return _color; } set { _color = value; } }

	// local, unscaled points: (-anchorX·w, -anchorY·h, w, h) for the element's size w x h
	public Rect textureRect { get { return _textureRect; } }

	public float width
	{
		get { return scaleX * _textureRect.width; }
		set { scaleX = value / _textureRect.width; }
	}

	public float height
	{
		get { return scaleY * _textureRect.height; }
		set { scaleY = value / _textureRect.height; }
	}

	public float anchorX { get { return _anchorX; } set { _anchorX = value; UpdateTextureRect(); } }
	public float anchorY { get { return _anchorY; } set { _anchorY = value; UpdateTextureRect(); } }

	public void SetAnchor(float newX, float newY)
	{
		_anchorX = newX;
		_anchorY = newY;
		UpdateTextureRect();
	}

	// the texture rect scaled by scaleX/scaleY and moved by x/y: the sprite's box in its container's points
	public Rect GetTextureRectRelativeToContainer()
	{
		return new Rect(x + _textureRect.x * scaleX, y + _textureRect.y * scaleY, _textureRect.width * scaleX, _textureRect.height * scaleY);
	}

	public bool flipX
	{
		get { return _mirrorX; }
		set { _mirrorX = value; }
	}

	public float opacity { get { return alpha; } set { alpha = value; } }

	public void ChangeColor(float r, float g, float b)
	{
		color = new Color(r, g, b, _color.a);
	}

	private void UpdateTextureRect()
	{
		float w = _element.sourceSize.x;
		float h = _element.sourceSize.y;
		_textureRect = new Rect(-_anchorX * w, -_anchorY * h, w, h);
		float left = _textureRect.x;
		float bottom = _textureRect.y;
		float right = left + w;
		float top = bottom + h;
		_localVertices[0] = new Vector2(left, top);     // top left
		_localVertices[1] = new Vector2(right, top);    // top right
		_localVertices[2] = new Vector2(right, bottom); // bottom right
		_localVertices[3] = new Vector2(left, bottom);  // bottom left
	}
}
