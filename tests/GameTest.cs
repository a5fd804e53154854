using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a reset engine with the example's build list, and reads the log.</summary>
public abstract class GameTest
{
    protected readonly List<string> log = new List<string>();

    protected GameTest()
    {
        Engine.Reset();
        Program.Install();
        Application.logMessageReceived += (message, stackTrace, type) => log.Add(type == LogType.Exception ? "EXCEPTION " + message : message);
    }

    protected int Count(string part)
    {
        return log.FindAll(line => line.Contains(part)).Count;
    }

    /// <summary>Loads the main menu as the splash does and runs its first frame.</summary>
    protected Menus_Script_Handler OpenMenu()
    {
        SceneManager.LoadScene(1);
        Engine.Step(0.02f);
        Engine.Step(0.02f);
        return GameObject.Find("MenuCanvas").GetComponent<Menus_Script_Handler>();
    }

    /// <summary>From the menu, plays level n and runs until its objective is typed.</summary>
    protected LevelsManager OpenLevel(int n)
    {
        PlayerPrefs.SetInt("unlockLevel", n);
        OpenMenu().PlayLevel(n);
        Engine.Run(2f);
        return GameObject.Find("Levels").GetComponent<LevelsManager>();
    }
}
