using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the host does, on a PlayerPrefs file of its own, and keeps what it prints
public class TestGame : IDisposable
{
	public readonly string prefsFile = Path.GetTempFileName();
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	public TestGame()
	{
		PlayerLoop.Reset();
		Console.SetOut(output);
		Start();
	}

	public GamePlay game { get { return GamePlay.sharedGamePlay; } }
	public EnemyMoon moon { get { return game.AccessMoon(); } }
	public string printed { get { return output.ToString(); } }

	public void Start()
	{
		PlayerPrefs.filePath = prefsFile;
		Host.Start();
	}

	// the program ends and starts again on the same saved values
	public void Restart()
	{
		PlayerLoop.Reset();
		Start();
	}

	public void Run(params string[] lines)
	{
		foreach (string line in lines)
		{
			Host.Run(line);
		}
	}

	// what the host's show prints now
	public string Show()
	{
		int mark = output.GetStringBuilder().Length;
		Host.Run("show");
		return output.ToString().Substring(mark);
	}

	// from the title: touch above the mode text and wait for play to begin
	public void StartGame()
	{
		Run("wait 0.5", "tap 0 100", "wait 0.6");
	}

	// where the moon will be when the rocket gets there, as a player leads a moving target
	// (the moon's speed seen over one frame, its bounces off the playfield's edges)
	float MoonXWhenTheRocketArrives()
	{
		float edge = moon.myRadius * 0.945f, bottom = game.playfieldYOffset + 2f;
		Vector2 before, pos = moon.GetPosition();
		// a frame that ends on an edge was cut short by the bounce: the next one shows the speed
		do
		{
			before = pos;
			Run("wait 0.016");
			pos = moon.GetPosition();
		}
		while (Mathf.Abs(pos.x) >= Futile.screen.halfWidth - edge - 0.01f || pos.y <= bottom + edge + 0.01f || pos.y >= bottom + game.playfieldHeight - edge - 0.01f);
		float vx = pos.x - before.x, vy = pos.y - before.y;
		float rocketY = game.playfieldYOffset - 104f;
		while (rocketY < pos.y - 40f)
		{
			rocketY += 6f;
			pos = new Vector2(pos.x + vx, pos.y + vy);
			if (Mathf.Abs(pos.x) > Futile.screen.halfWidth - edge) vx = -vx;
			if (pos.y < bottom + edge || pos.y > bottom + game.playfieldHeight - edge) vy = -vy;
		}
		return pos.x;
	}

	public void FireAtMoon()
	{
		Fire(Mathf.Clamp(MoonXWhenTheRocketArrives(), -150f, 150f));
	}

	// taps on the side away from where the moon will be when the rocket gets there
	public void FireWide()
	{
		Fire(MoonXWhenTheRocketArrives() > 0f ? -150f : 150f);
	}

	public void Fire(float x)
	{
		Run("tap " + x.ToString(System.Globalization.CultureInfo.InvariantCulture) + " -180", "wait 1.5");
	}

	// the score as the label under the launch panel shows it
	public int Score()
	{
		Match m = Regex.Match(Show(), "label \"(\\d+)\" \\(0\\.0, -259\\.0\\)");
		return m.Success ? int.Parse(m.Groups[1].Value) : -1;
	}

	public void Dispose()
	{
		PlayerLoop.Reset();
		Console.SetOut(console);
		File.Delete(prefsFile);
	}
}
