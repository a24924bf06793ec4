/*
 * Wraps Google Play Games sign-in, leaderboards, achievements and score posting behind static
 * calls through Unity's Social API. Init activates the Play Games platform and signs in. The Show
 * methods sign in on demand when needed. Achievement and score calls do nothing unless a user is
 * signed in.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayKit
{
    /// <summary>
    /// Session cache of achievement IDs already reported successfully, so SubmitAchievement does
    /// not send them again.
    /// </summary>
    private static Dictionary<string,bool> unlockedAchievements =
            new Dictionary<string,bool>();

	public static void Init(bool silent){
        GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = false;
		GooglePlayGames.PlayGamesPlatform signIn = GooglePlayGames.PlayGamesPlatform.Activate();
		// The silent flag is passed straight to Authenticate, and only a failed sign-in is
		// reported back to GamePlay.
		signIn.Authenticate(
            (bool success) => {
                if(!success){
                    GamePlay.sharedGamePlay.signInToGPFailed();
                }
            }, silent
            );
	}
	
    private static void InitAndShowLB() {
        GooglePlayGames.PlayGamesPlatform signIn = GooglePlayGames.PlayGamesPlatform.Activate();
        // On success this calls ShowLeaderboard again, which now finds the user signed in and
        // opens the UI. A failed sign-in shows nothing.
        Social.localUser.Authenticate((bool success) => {
            if (success) {
                ShowLeaderboard();
			}
        });
    }

    private static void InitAndShowAch() {
        GooglePlayGames.PlayGamesPlatform signIn = GooglePlayGames.PlayGamesPlatform.Activate();
        Social.localUser.Authenticate((bool success) => {
            if (success) {
                ShowAchievements();
			}
        });
    }

    public static bool Authenticated {
        get { return Social.Active.localUser.authenticated; }
    }

    public static void ShowLeaderboard() {
        GamePlay.sharedGamePlay.clearUseGPCount();
		if(Authenticated){
    		Social.ShowLeaderboardUI();
		}else{
            InitAndShowLB();
        }
    }

    public static void ShowAchievements() {
        GamePlay.sharedGamePlay.clearUseGPCount();
		if(Authenticated){
	        Social.ShowAchievementsUI();
		}else{
            InitAndShowAch();
        }
    }

    public static void SubmitAchievement(string achId) {
        // Entries are added only in the success callback, so a failed report is sent again on a
        // later call.
        if (Authenticated && !unlockedAchievements.ContainsKey(achId)) {
           Social.ReportProgress(achId, 100.0,
           (bool success) => { if (success) unlockedAchievements[achId] = true; });
        }
    }
    	
	public static void PostScore(int newScore, GamePlay.gameModes gameMode, bool beatMoon){
		// Scores are dropped, not queued, when nobody is signed in.
		if(!Authenticated){
			return;
		}
		// Each mode posts to its main board and, when beatMoon is set, to a second board as well.
		// Other modes post nothing, and all results are ignored.
		if(gameMode == GamePlay.gameModes.classicMode){
			Social.ReportScore(newScore, "LEADERBOARD_ID_ALL_TIME", (bool success) => {});
			if(beatMoon){
   				Social.ReportScore(newScore, "LEADERBOARD_ID_ALL_TIME_MOON",
					(bool success) => {});
			
			}
		}else if(gameMode == GamePlay.gameModes.sixtySecChallenge){
			Social.ReportScore(newScore, "LEADERBOARD_ID_SIXTY_SECONDS",
				(bool success) => {});
			if(beatMoon){
				Social.ReportScore(newScore, "LEADERBOARD_ID_SIXTY_LIGHTS_OUT",
					(bool success) => {});
			}
		}
	}
}
