// Sign-in stand-in for Google Play Games: there is no Google account or server here. Sign-in succeeds unless the
// setting PLAY_GAMES_SIGN_IN is "fail"; the leaderboard and achievement screens and the score and achievement
// reports print what they were given.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		private static PlayGamesPlatform instance;
		private bool signedIn;

		public static bool DebugLogEnabled { get; set; }

		public static PlayGamesPlatform Activate()
		{
			if (instance == null) instance = new PlayGamesPlatform();
			Social.Active = instance;
			return instance;
		}

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return signedIn; } }

		public void Authenticate(Action<bool> callback) { Authenticate(callback, false); }

		public void Authenticate(Action<bool> callback, bool silent)
		{
			signedIn = Environment.GetEnvironmentVariable("PLAY_GAMES_SIGN_IN") != "fail";
			Console.WriteLine("Play Games sign-in" + (silent ? " (silent)" : "") + ": " + (signedIn ? "signed in" : "failed"));
			callback(signedIn);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Console.WriteLine("Play Games achievement " + achievementID + ": " + progress + "%");
			callback(signedIn);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			Console.WriteLine("Play Games score " + score + " to " + board);
			callback(signedIn);
		}

		public void ShowAchievementsUI() { Console.WriteLine("Play Games achievements screen shown"); }
		public void ShowLeaderboardUI() { Console.WriteLine("Play Games leaderboard screen shown"); }
	}
}
