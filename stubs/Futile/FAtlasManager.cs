// Working replacement of the Futile 2D framework's members that the game calls: FAtlasManager, FAtlasElement and
// FFont, loaded from the plain data files the game ships under "Resources" next to the running assembly;
// rendering is a plain stand-in: nothing is drawn (no texture is loaded).
//
// Atlas file (<path>.txt): one element a line, "name width height" in points.
// Font file (<configPath>.txt): "lineHeight N", then "char C advance" lines (C one character, or the word space).
// In both, blank lines and lines starting with # are ignored.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public class FAtlasElement
{
	public string name;
	public Vector2 sourceSize; // points

	// no texture: every element covers the whole (absent) texture
	public Vector2 uvTopLeft = new Vector2(0f, 1f);
	public Vector2 uvTopRight = new Vector2(1f, 1f);
	public Vector2 uvBottomRight = new Vector2(1f, 0f);
	public Vector2 uvBottomLeft = new Vector2(0f, 0f);
}

public class FFont
{
	internal float lineHeight;
	internal readonly Dictionary<char, float> advances = new Dictionary<char, float>();

	internal FFont() { }

	internal float Advance(char c)
	{
		float a;
		return advances.TryGetValue(c, out a) ? a : 0f;
	}
}

public class FAtlasManager
{
	private readonly Dictionary<string, FAtlasElement> elements = new Dictionary<string, FAtlasElement>();
	private readonly Dictionary<string, FFont> fonts = new Dictionary<string, FFont>();

	public FAtlasManager() { }

	public void LoadAtlas(string path)
	{
		string file = ResourceFile(path);
		foreach (string line in DataLines(file))
		{
			if (line == null) continue;
			string[] parts = Split(line);
			if (parts.Length != 3) throw new FormatException(file + ": expected \"name width height\": " + line);
			AddElement(parts[0], ParseFloat(file, parts[1]), ParseFloat(file, parts[2]));
		}
	}

	public void LoadFont(string name, string configPath)
	{
		string file = ResourceFile(configPath);
		FFont font = new FFont();
		foreach (string line in DataLines(file))
		{
			if (line == null) continue;
			string[] parts = Split(line);
			if (parts.Length == 2 && parts[0] == "lineHeight")
			{
				font.lineHeight = ParseFloat(file, parts[1]);
			}
			else if (parts.Length == 3 && parts[0] == "char" && (parts[1].Length == 1 || parts[1] == "space"))
			{
				char c = parts[1] == "space" ? ' ' : parts[1][0];
				font.advances[c] = ParseFloat(file, parts[2]);
			}
			else throw new FormatException(file + ": expected \"lineHeight N\" or \"char C advance\": " + line);
		}
		fonts[name] = font;
	}

	public FAtlasElement GetElementWithName(string elementName)
	{
		FAtlasElement element;
		if (elementName != null && elements.TryGetValue(elementName, out element)) return element;
		throw new KeyNotFoundException("Futile: no atlas element named \"" + elementName + "\"");
	}

	public FFont GetFontWithName(string fontName)
	{
		FFont font;
		if (fontName != null && fonts.TryGetValue(fontName, out font)) return font;
		throw new KeyNotFoundException("Futile: no font named \"" + fontName + "\"");
	}

	internal FAtlasElement AddElement(string name, float width, float height)
	{
		FAtlasElement element = new FAtlasElement();
		element.name = name;
		element.sourceSize = new Vector2(width, height);
		elements[name] = element;
		return element;
	}

	private static string ResourceFile(string path)
	{
		return Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
	}

	// the file's lines, trimmed; null for a blank or comment line
	private static IEnumerable<string> DataLines(string file)
	{
		foreach (string raw in File.ReadAllLines(file))
		{
			string line = raw.Trim();
			yield return (line.Length == 0 || line[0] == '#') ? null : line;
		}
	}

	private static string[] Split(string line)
	{
		return line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
	}

	private static float ParseFloat(string file, string s)
	{
		float v;
		if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v)) return v;
		throw new FormatException(file + ": not a number: " + s);
	}
}
