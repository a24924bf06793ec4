// Does Unity's part for the game: makes the scene's GameObject with the Futile and GamePlay components, runs the
// player loop at 60 frames a second and plays the commands read from standard input:
//   tap X Y | drag X1 Y1 X2 Y2 | back | wait SECONDS | show      (X, Y in stage points, origin at the screen centre)
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Host.Start();
		string line;
		while (PlayerLoop.isRunning && (line = Console.ReadLine()) != null)
		{
			Host.Run(line);
		}
	}
}

public static class Host
{
	const float frameTime = 1f / 60f;

	public static void Start()
	{
		GameObject scene = new GameObject("Scene");
		scene.AddComponent<Futile>();
		scene.AddComponent<GamePlay>();
		Frames(1);
	}

	public static void Run(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#") || !PlayerLoop.isRunning)
		{
			return;
		}
		Console.WriteLine("> " + line.Trim());
		float[] n = new float[words.Length - 1];
		bool numbers = true;
		for (int i = 1; i < words.Length; i++)
		{
			numbers &= float.TryParse(words[i], NumberStyles.Float, CultureInfo.InvariantCulture, out n[i - 1]);
		}
		int needed = words[0] == "drag" ? 4 : words[0] == "tap" ? 2 : words[0] == "wait" ? 1 : 0;
		if (!numbers || n.Length < needed)
		{
			Console.WriteLine("bad command: " + line.Trim());
			return;
		}
		switch (words[0])
		{
			case "tap":
				Touch(n[0], n[1], TouchPhase.Began);
				Touch(n[0], n[1], TouchPhase.Ended);
				break;
			case "drag":
				Touch(n[0], n[1], TouchPhase.Began);
				for (int step = 1; step <= 10; step++)
				{
					Touch(n[0] + (n[2] - n[0]) * step / 10f, n[1] + (n[3] - n[1]) * step / 10f, TouchPhase.Moved);
				}
				Touch(n[2], n[3], TouchPhase.Ended);
				break;
			case "back":
				Input.FeedKeyDown(KeyCode.Escape);
				Frames(1);
				break;
			case "wait":
				Frames((int)Math.Round(n[0] / frameTime));
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine("unknown command: " + words[0]);
				break;
		}
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count && PlayerLoop.isRunning; i++)
		{
			PlayerLoop.Step(frameTime);
		}
	}

	static void Touch(float x, float y, TouchPhase phase)
	{
		Input.FeedTouch(0, new Vector2(x + Screen.width * 0.5f, y + Screen.height * 0.5f), phase);
		Frames(1);
	}

	// what a player would see: labels and sprites in front of the background, the background as counts
	static void Show()
	{
		SortedDictionary<string, int> background = new SortedDictionary<string, int>();
		ShowNode(Futile.stage, 1f, false, background);
		List<string> counts = new List<string>();
		foreach (KeyValuePair<string, int> kv in background)
		{
			counts.Add(kv.Value + " " + kv.Key);
		}
		Console.WriteLine("background: " + (counts.Count > 0 ? string.Join(", ", counts) : "none"));
	}

	static void ShowNode(FNode node, float parentAlpha, bool inBackground, SortedDictionary<string, int> background)
	{
		float alpha = parentAlpha * node.alpha;
		if (!node.isVisible || alpha < 0.01f)
		{
			return;
		}
		inBackground = inBackground || node is BGObjectsContainerX;
		// where the player sees it: the centre of its text or image
		Rect area = node is FLabel ? ((FLabel)node).textRect : (node is FSprite ? ((FSprite)node).textureRect : new Rect(0f, 0f, 0f, 0f));
		Vector2 pos = node.LocalToGlobal(new Vector2(area.x + area.width * 0.5f, area.y + area.height * 0.5f));
		bool onScreen = Mathf.Abs(pos.x) <= Futile.screen.halfWidth + 20f && Mathf.Abs(pos.y) <= Futile.screen.halfHeight + 20f;
		if (node is FLabel && onScreen)
		{
			Color colour = ((FLabel)node).color;
			Console.WriteLine("label \"" + ((FLabel)node).text.Replace("\n", "\\n") + "\" " + pos + (colour == Color.white ? "" : " " + colour));
		}
		else if (node is FSprite && onScreen)
		{
			string name = ((FSprite)node).element.name;
			if (inBackground)
			{
				int count;
				background.TryGetValue(name, out count);
				background[name] = count + 1;
			}
			else
			{
				Console.WriteLine("sprite " + name + " " + pos);
			}
		}
		else if (node is FParticleSystem && ((FParticleSystem)node).particleCount > 0)
		{
			Console.WriteLine("particles " + ((FParticleSystem)node).particleCount);
		}
		else if (node is FContainer)
		{
			foreach (FNode child in ((FContainer)node).GetAllChildren())
			{
				ShowNode(child, alpha, inBackground, background);
			}
		}
	}
}
