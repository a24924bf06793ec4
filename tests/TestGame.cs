using System;
using System.IO;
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

	public void Dispose()
	{
		PlayerLoop.Reset();
		Console.SetOut(console);
		File.Delete(prefsFile);
	}
}
