// Working replacement of the Futile 2D framework's members that the game calls: FSoundManager, here a device
// stand-in that prints to the console what it is asked to play; rendering is a plain stand-in: nothing is drawn
// and no sound is heard.
using System;
using UnityEngine;

public class FSoundManager
{
	public static string currentMusicName; // null when no music is playing
	public static float soundVolume = 1f;

	public static void PlaySound(string resourceName, float volume = 1f, float pitch = 1f)
	{
		if (soundVolume == 0f) return;
		Console.WriteLine("Sound: " + resourceName);
	}

	public static void PlayMusic1(string resourceName, float volume, bool shouldLoop, bool restartIfPlaying)
	{
		if (currentMusicName == resourceName && !restartIfPlaying) return;
		currentMusicName = resourceName;
		Console.WriteLine("Music: " + resourceName);
	}

	public static void StopMusic1()
	{
		if (currentMusicName == null) return;
		currentMusicName = null;
		Console.WriteLine("Music stopped");
	}

	// a new program starts with no music and the default settings
	internal static void ResetState()
	{
		currentMusicName = null;
		soundVolume = 1f;
	}
}
