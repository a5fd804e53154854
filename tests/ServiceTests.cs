/*
 * Checks the service wrappers: Play Games sign-in, achievements and leaderboards through the
 * static GoogleGameCenter, local notification scheduling, and analytics logging to two services.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class ServiceTests : GameTest
{
    [Fact]
    public void PlayGamesSignInAchievementsAndTopScore()
    {
        Spawn<GoogleGameCenter>();
        Frame();
        PlayGamesLocalUser user = PlayGamesPlatform.Instance.user;
        // With sign-in disabled, both beginSignIn and the score submission fail, logging the
        // failure twice, and the user stays signed out.
        user.signInEnabled = false;
        GoogleGameCenter.beginSignIn();
        GoogleGameCenter.SubmitScore("board", 10);
        Assert.False(GoogleGameCenter.isSignedIn());
        Logged("Failed to In...", 2);
        // Once sign-in is enabled, showing achievements signs the user in first.
        user.signInEnabled = true;
        GoogleGameCenter.showAcievements();
        Assert.True(GoogleGameCenter.isSignedIn());
        Logged("PlayGames ShowAchievementsUI");
        GoogleGameCenter.showLeaderboard("board");
        Logged("PlayGames ShowLeaderboardUI board");
        // Unlocking an achievement records it at 100 percent.
        GoogleGameCenter.unlockAchievement(GoogleGameCenter.achievement_1_First_kill);
        Assert.Equal(100, PlayGamesPlatform.Instance.achievements[GoogleGameCenter.achievement_1_First_kill]);
        // A score of 40 goes in under the default user, 7000 under Ann, and 90 on another board,
        // so the top score on "board" is 7000 by Ann.
        GoogleGameCenter.SubmitScore("board", 40);
        user.userName = "Ann";
        user.id = "ann";
        GoogleGameCenter.SubmitScore("board", 7000);
        GoogleGameCenter.SubmitScore("other", 90);
        GoogleGameCenter.getTopScore("board");
        Assert.Equal(7000, GoogleGameCenter.topScoreInfo.score);
        Assert.Equal("Ann", GoogleGameCenter.topScoreInfo.name);
        GoogleGameCenter.signOut();
        Assert.False(GoogleGameCenter.isSignedIn());
    }

    [Fact]
    public void LocalNotificationIsScheduledOnlyWhenEnabledWithText()
    {
        // The object starts inactive so that all four components are configured before any of them
        // starts.
        GameObject go = Make("Notifications", false);
        // Four cases: empty text, normal text, debug mode, and disabled.
        foreach (string text in new[] { "", "Come back", "Debug", "Off" })
        {
            LocalNotification n = go.AddComponent<LocalNotification>();
            n.NotificationText = text;
            n.EnableLocalNotification = text != "Off";
            n.isDebugOn = text == "Debug";
            n.HoursDelay = 24;
        }
        go.SetActive(true);
        Frame();
        // A sleep timeout of -1 is Unity's never-sleep setting.
        Assert.Equal(-1, Screen.sleepTimeout);
        // Only two notifications are scheduled: the normal one at 24 h (86,400,000 ms) and the
        // debug one at 120,000 ms with debug text. The empty and disabled cases schedule nothing.
        Logged("UnityNotificationManager.SetRepeatingNotification(", 2);
        Logged("(1, 86400000, Game, Come back, Come back, 86400000, 1, 1, 1, app_icon, app_icon, 16729156, com.solrator.unityplugin.CustomUnityPlayerActivityForPermissions)");
        Logged("(1, 120000, Game, TEST NOTIFICATION. DEBUG MODE IS ON.");
    }

    [Fact]
    public void LogScreenSendsBothAnalyticsEvents()
    {
        // One screen name is sent both as a design event and as a Unity Analytics custom event.
        ConsoliPELDERIXUtills.logScreen("Menu Opened");
        Logged("GameAnalytics design Menu Opened = 1");
        Logged("Analytics.CustomEvent: Menu Opened");
        Logged("GAMEANALYTICS Loged");
        Logged("UNITYANALYTICS Loged");
    }
}
