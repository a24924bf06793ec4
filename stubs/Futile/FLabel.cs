// Working replacement of the Futile 2D framework's members that the game calls: FLabel (text, colour, anchors and
// the text rect measured with the font's metrics); rendering is a plain stand-in: nothing is drawn.
using System;
using UnityEngine;

public class FLabel : FFacetNode
{
	private readonly FFont _font;
	private string _text;
	private Color _color = Color.white;
	private float _anchorX = 0.5f;
	private float _anchorY = 0.5f;
	private Rect _textRect;

	public FLabel(string fontName, string text)
	{
		_font = Futile.atlasManager.GetFontWithName(fontName);
		_text = text ?? "";
		UpdateTextRect();
	}

	public string text
	{
		get { return _text; }
		set { _text = value ?? ""; UpdateTextRect(); }
	}

	public Color color { get { return _color; } set { _color = value; } }

	// local, unscaled points: width = the widest line, height = lines × lineHeight, placed by the anchors
	public Rect textRect { get { return _textRect; } }

	public float anchorY { get { return _anchorY; } set { _anchorY = value; UpdateTextRect(); } }

	private void UpdateTextRect()
	{
		string[] lines = _text.Split('\n');
		float width = 0f;
		foreach (string line in lines)
		{
			float w = 0f;
			foreach (char c in line) w += _font.Advance(c);
			if (w > width) width = w;
		}
		float height = lines.Length * _font.lineHeight;
		_textRect = new Rect(-_anchorX * width, -_anchorY * height, width, height);
	}
}
