/*
 * Wraps Unity's Social API on the Google Play Games platform as static helpers. Start activates
 * the platform, and each helper that shows a UI or reports progress first authenticates the local
 * user if needed, then acts inside the success callback. Failed sign-ins are only logged.
 * getTopScore loads the global all-time leaderboard and hands it to LoadUsersAndDisplay, which
 * stores the first entry's name and score in the shared static topScoreInfo.
 */
using System;
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;
using System.Collections.Generic;

public class GoogleGameCenter : MonoBehaviour {

    /// <summary>
    /// Leaderboard IDs; the helpers below take such IDs as plain strings and pass them straight to
    /// the platform.
    /// </summary>
    public static string leaderboard_most_kills__easy_mode = "LEADERBOARD_ID_EASY_MODE";
    public static string leaderboard_most_kills__hard_mode = "LEADERBOARD_ID_HARD_MODE";

    /// <summary>
    /// Achievement IDs of the kind unlockAchievement passes to ReportProgress.
    /// </summary>
    public static string achievement_2_first_headshot = "ACHIEVEMENT_ID_FIRST_HEADSHOT";
    public static string achievement_1_First_kill = "ACHIEVEMENT_ID_FIRST_KILL";
    public static string achievement_3_have_10_headshots = "ACHIEVEMENT_ID_10_HEADSHOTS";
    public static string achievement_5_perfect_Sniper = "ACHIEVEMENT_ID_PERFECT_SNIPER";
    public static string achievement_4_UnlockALLWeopons = "ACHIEVEMENT_ID_UNLOCK_ALL_WEAPONS";

    /// <summary>
    /// Shared result of getTopScore. It is null until getTopScore first runs, then holds the
    /// TopScore defaults until a leaderboard load succeeds and overwrites them.
    /// </summary>
    public static GoogleGameCenter.TopScore topScoreInfo;
    public class TopScore{
        public string name = "Ben";
        public long score = 100;
    }

    void Start () {
        Debug.Log("Building Player....");
        // Activate makes PlayGamesPlatform the Social.Active implementation, so the Social calls
        // and the cast in signOut reach Play Games; it has to run before the static helpers are
        // used.
        GooglePlayGames.PlayGamesPlatform.Activate();
    }


    	public static void beginSignIn(){
		Debug.Log ("Trying to SignIn...");
		// Authenticate is skipped when already signed in, and its callback only logs the outcome.
		if (!Social.localUser.authenticated) {
			Social.localUser.Authenticate((bool success) => {
				if (success){
					Debug.Log("Signed In...");
				}
				else{
					Debug.Log("Failed to In...");
				}
			});	
		}
	}

	public static void signOut(){
		// The cast throws if Social.Active is not a PlayGamesPlatform; the exception is ignored,
		// so calling this before Start's Activate does nothing.
		try {
			((GooglePlayGames.PlayGamesPlatform)Social.Active).SignOut ();
		}
		catch (Exception) {
		}
	}

	public static void showAcievements(){
		// Authentication runs only when needed, and the UI is shown from its success callback; if
		// sign-in fails, the UI is not shown.
		if (!Social.localUser.authenticated) {
			Social.localUser.Authenticate((bool success) => {
				if (success){
					Social.ShowAchievementsUI ();
				}
				else{
					Debug.Log("Failed to In...");
				}
			});	
		}
		else if (Social.localUser.authenticated) {
			Social.ShowAchievementsUI ();
		}
	}

	public static void showLeaderboard(string leaderboardid){
		if (!Social.localUser.authenticated) {
			Social.localUser.Authenticate((bool success) => {
				if (success){
					PlayGamesPlatform.Instance.ShowLeaderboardUI (leaderboardid);
				}
				else{
					Debug.Log("Failed to In...");
				}
			});	
		}
		else if (Social.localUser.authenticated) {
			PlayGamesPlatform.Instance.ShowLeaderboardUI (leaderboardid);
		}
	}

	public static void unlockAchievement(string achievementID){
		if (!Social.localUser.authenticated) {
			Social.localUser.Authenticate((bool success) => {
				if (success){
					// Reporting 100.0 percent progress fully unlocks the achievement; the
					// completion callback ignores its result.
					Social.ReportProgress(achievementID, 100.0f, (bool succ) => {
					});
				}
				else{
					Debug.Log("Failed to In...");
				}
			});	
		}
		else if (Social.localUser.authenticated) {
			Social.ReportProgress(achievementID, 100.0f, (bool succ) => {
			});
		}
	}

	public static void SubmitScore(string leaderboardID, int score){
		if (!Social.localUser.authenticated) {
			Social.localUser.Authenticate((bool success) => {
				if (success){
					// score is widened from int to the long that ReportScore takes; the result
					// callback is empty.
					Social.ReportScore(score,leaderboardID, (bool success2) => {
					});
				}
				else{
					Debug.Log("Failed to In...");
				}
			});	
		}
		else if (Social.localUser.authenticated) {
			Social.ReportScore(score,leaderboardID, (bool success) => {
			});			
		}
	}

	public static bool isSignedIn(){
		return Social.localUser.authenticated;
	}

	public static void getTopScore(string leaderboardID){
		if (topScoreInfo == null) {
			topScoreInfo = new GoogleGameCenter.TopScore ();
		}
		// Unlike the other helpers, this always calls Authenticate, even when already signed in,
		// and does nothing if it fails.
		Social.localUser.Authenticate((bool success) => {
			if (success){
				// Requests all-time global scores for the given ID; LoadScores reports success
				// through ok.
				ILeaderboard lb = PlayGamesPlatform.Instance.CreateLeaderboard();
				lb.id  = leaderboardID;
				lb.timeScope = TimeScope.AllTime;
				lb.userScope = UserScope.Global;
				lb.LoadScores (ok => {

					if (ok) {
						LoadUsersAndDisplay (lb);
					} else {
						
						Debug.Log("Error retrieving leaderboardi");
						
					}
				});
			}
		});
	}

	static void LoadUsersAndDisplay(ILeaderboard lb)
	{
		// With no scores, topScoreInfo keeps its previous values.
		if (lb.scores == null || lb.scores.Length == 0) {
			return;
		}
		List<string> userIds = new List<string>();
		// Only the first loaded score is looked up, so a single user ID is requested.
		userIds.Add(lb.scores[0].userID);

		Social.LoadUsers(userIds.ToArray(), (users) => {
			string status = "Leaderboard loading: " + lb.title +
				" count = " +
				lb.scores.Length;

			IUserProfile user = users[0];
			IScore s = lb.scores[0];
			status += "\n" + s.formattedValue + " by " +
				(user!= null ? user.userName : "**unk_" + s.userID + "**");
			Debug.Log(status);   

            // Set the Top User Info Here.
            if (user != null) {
                // The name is replaced only when the profile loaded, but the score is always
                // replaced, so name and score can come from different loads.
                GoogleGameCenter.topScoreInfo.name = user.userName;
            }
            GoogleGameCenter.topScoreInfo.score = s.value;

            Debug.Log("Top User Fetched with UserName:::" + GoogleGameCenter.topScoreInfo.name + " Having Score:: " + GoogleGameCenter.topScoreInfo.score);
		});
	}
}
