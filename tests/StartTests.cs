using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void SplashPlaysTheCompanyMovieAndLoadsScene1()
    {
        GameObject go = new GameObject("Splash");
        go.SetActive(false);
        go.AddComponent<SplashVideo>().company = SplashVideo.Company.pelderixSplash;
        go.SetActive(true);
        Engine.Step(0.02f);
        Assert.Equal(1, Count("Handheld.PlayFullScreenMovie: PELDERIX.mp4"));
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }
}
