using GooglePlayGames;
using UnityEngine;
using Xunit;

public class ServiceTests : GameTest
{
    [Fact]
    public void PlayGamesSignInAchievementsAndTopScore()
    {
        Spawn<GoogleGameCenter>();
        Engine.Step(0.02f);
        PlayGamesLocalUser user = PlayGamesPlatform.Instance.user;
        user.signInEnabled = false;
        GoogleGameCenter.beginSignIn();
        GoogleGameCenter.SubmitScore("board", 10);
        Assert.False(GoogleGameCenter.isSignedIn());
        Assert.Equal(2, Count("Failed to In..."));
        user.signInEnabled = true;
        GoogleGameCenter.showAcievements();
        Assert.True(GoogleGameCenter.isSignedIn());
        Assert.Equal(1, Count("PlayGames ShowAchievementsUI"));
        GoogleGameCenter.showLeaderboard("board");
        Assert.Equal(1, Count("PlayGames ShowLeaderboardUI board"));
        GoogleGameCenter.unlockAchievement(GoogleGameCenter.achievement_1_First_kill);
        Assert.Equal(100, PlayGamesPlatform.Instance.achievements[GoogleGameCenter.achievement_1_First_kill]);
        GoogleGameCenter.SubmitScore("board", 40);
        user.userName = "Ann";
        user.id = "ann";
        GoogleGameCenter.SubmitScore("board", 70);
        GoogleGameCenter.SubmitScore("other", 90);
        GoogleGameCenter.getTopScore("board");
        Assert.Equal(70, GoogleGameCenter.topScoreInfo.score);
        Assert.Equal("Ann", GoogleGameCenter.topScoreInfo.name);
        GoogleGameCenter.signOut();
        Assert.False(GoogleGameCenter.isSignedIn());
    }

    [Fact]
    public void LocalNotificationIsScheduledOnlyWhenEnabledWithText()
    {
        GameObject go = Make("Notifications", false);
        foreach (string text in new[] { "", "Come back", "Debug", "Off" })
        {
            LocalNotification n = go.AddComponent<LocalNotification>();
            n.NotificationText = text;
            n.EnableLocalNotification = text != "Off";
            n.isDebugOn = text == "Debug";
            n.HoursDelay = 24;
        }
        go.SetActive(true);
        Engine.Step(0.02f);
        Assert.Equal(-1, Screen.sleepTimeout);
        Assert.Equal(2, Count("UnityNotificationManager.SetRepeatingNotification("));
        Assert.Equal(1, Count("(1, 86400000, Game, Come back, Come back, 86400000, 1, 1, 1, app_icon, app_icon, 16729156, com.solrator.unityplugin.CustomUnityPlayerActivityForPermissions)"));
        Assert.Equal(1, Count("(1, 120000, Game, TEST NOTIFICATION. DEBUG MODE IS ON., TEST NOTIFICATION. DEBUG MODE IS ON., 120000, 1, 1, 1,"));
    }

    [Fact]
    public void LogScreenSendsBothAnalyticsEvents()
    {
        ConsoliPELDERIXUtills.logScreen("Menu Opened");
        Assert.Equal(1, Count("GameAnalytics design Menu Opened = 1"));
        Assert.Equal(1, Count("Analytics.CustomEvent: Menu Opened"));
        Assert.Equal(1, Count("GAMEANALYTICS Loged"));
        Assert.Equal(1, Count("UNITYANALYTICS Loged"));
    }
}
