/*
 * Covers game start-up: the splash plays the chosen company movie and moves to build index 1, and
 * the full program runs from the splash to the menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void SplashPlaysTheCompanyMovieAndLoadsScene1()
    {
        Spawn<SplashVideo>(s => s.company = SplashVideo.Company.pelderixSplash);
        Frame();
        Logged("Handheld.PlayFullScreenMovie: PELDERIX.mp4");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ExamplePlaysASessionFromSplashToMenu()
    {
        // The engine is reset and logging restarted because Program.Main runs its own session from
        // the beginning.
        Engine.Reset();
        Listen();
        // Main returns 0 after completing level 1, which raises unlockLevel to 2, and the main
        // menu is loaded twice.
        Assert.Equal(0, Program.Main());
        Logged("PELDERIX.mp4");
        Logged("progression Complete level:1 ");
        Assert.Equal(2, PlayerPrefs.GetInt("unlockLevel"));
        Logged("Scene loaded: MainMenu", 2);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }
}
