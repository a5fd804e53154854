using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void SplashPlaysTheCompanyMovieAndLoadsScene1()
    {
        Spawn<SplashVideo>(s => s.company = SplashVideo.Company.pelderixSplash);
        Engine.Step(0.02f);
        Assert.Equal(1, Count("Handheld.PlayFullScreenMovie: PELDERIX.mp4"));
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ExamplePlaysASessionFromSplashToMenu()
    {
        Engine.Reset();
        Listen();
        Assert.Equal(0, Program.Main());
        Assert.Equal(1, Count("PELDERIX.mp4"));
        Assert.Equal(1, Count("progression Complete level:1 "));
        Assert.Equal(1, Count("progression Start level:2 "));
        Assert.Equal(2, PlayerPrefs.GetInt("Selected_level"));
        Assert.Equal(2, PlayerPrefs.GetInt("unlockLevel"));
        Assert.Equal(2, Count("Scene loaded: MainMenu"));
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }
}
