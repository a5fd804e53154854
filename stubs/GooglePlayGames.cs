// Stand-in for the Play Games plug-in (sign-in, achievements, leaderboards): no Google service is
// reached. The local user signs in unless a test turns signInEnabled off; achievements and scores
// are kept in memory, and leaderboards are read back from the scores reported here. A score's
// formattedValue is shown as a leaderboard shows it, with digit grouping.
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public enum SignInStatus { Success, Failed }
}

namespace GooglePlayGames
{
    public class PlayGamesUserProfile : IUserProfile
    {
        public string userName { get; set; }
        public string id { get; set; }
    }

    public class PlayGamesLocalUser : PlayGamesUserProfile, ILocalUser
    {
        public bool signInEnabled = true;

        public bool authenticated { get; internal set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = signInEnabled;
            Debug.Log("PlayGames sign-in: " + (authenticated ? SignInStatus.Success : SignInStatus.Failed));
            // The callback runs before Authenticate returns, whereas the real plug-in answers
            // later, once Google's sign-in has finished.
            callback(authenticated);
        }
    }

    public class PlayGamesScore : IScore
    {
        public string userID { get; set; }
        public long value { get; set; }

        public string formattedValue
        {
            get { return value.ToString("N0", System.Globalization.CultureInfo.InvariantCulture); }
        }
    }

    public class PlayGamesLeaderboard : ILeaderboard
    {
        internal List<(string board, PlayGamesScore score)> reported;

        public string id { get; set; }
        public TimeScope timeScope { get; set; }
        public UserScope userScope { get; set; }
        public IScore[] scores { get; private set; }

        public string title
        {
            get { return id; }
        }

        public void LoadScores(Action<bool> callback)
        {
            // timeScope and userScope are ignored here, so every score reported on the board is
            // listed; the real plug-in filters by them.
            scores = reported.Where(r => r.board == id).Select(r => r.score).OrderByDescending(s => s.value).ToArray();
            callback(true);
        }
    }

    public class PlayGamesPlatform : ISocialPlatform
    {
        public static PlayGamesPlatform Instance { get; private set; }

        public readonly PlayGamesLocalUser user = new PlayGamesLocalUser { userName = "Player", id = "player" };
        public readonly Dictionary<string, double> achievements = new Dictionary<string, double>();
        readonly List<(string board, PlayGamesScore score)> reported = new List<(string, PlayGamesScore)>();
        readonly Dictionary<string, string> names = new Dictionary<string, string>();

        public ILocalUser localUser
        {
            get { return user; }
        }

        /// <summary>Makes the platform Social.Active.</summary>
        public static PlayGamesPlatform Activate()
        {
            Instance = Instance ?? new PlayGamesPlatform();
            Social.Active = Instance;
            Debug.Log("PlayGamesPlatform activated");
            return Instance;
        }

        public void SignOut()
        {
            user.authenticated = false;
            Debug.Log("PlayGames signed out");
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Debug.Log("PlayGames ReportProgress " + achievementID + " " + progress);
            if (user.authenticated)
            {
                achievements[achievementID] = progress;
            }
            callback(user.authenticated);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            Debug.Log("PlayGames ReportScore " + score + " on " + board + " by " + user.userName);
            if (user.authenticated)
            {
                names[user.id] = user.userName;
                // Every report is kept, so one user can appear several times in loaded scores; a
                // real Play Games board keeps only each player's best.
                reported.Add((board, new PlayGamesScore { userID = user.id, value = score }));
            }
            callback(user.authenticated);
        }

        public ILeaderboard CreateLeaderboard()
        {
            return new PlayGamesLeaderboard { reported = reported };
        }

        public void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
        {
            callback(userIDs.Select(id => names.TryGetValue(id, out string n) ? new PlayGamesUserProfile { id = id, userName = n } : null).ToArray());
        }

        public void ShowAchievementsUI()
        {
            Debug.Log("PlayGames ShowAchievementsUI");
        }

        public void ShowLeaderboardUI(string leaderboardId)
        {
            Debug.Log("PlayGames ShowLeaderboardUI " + leaderboardId);
        }

        internal static void Reset()
        {
            Instance = null;
            Social.Active = null;
        }
    }
}
