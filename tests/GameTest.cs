using System;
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
        Listen();
        Program.Install();
    }

    protected void Listen()
    {
        Application.logMessageReceived += (message, stackTrace, type) => log.Add(type == LogType.Exception ? "EXCEPTION " + message : message);
    }

    protected int Count(string part)
    {
        return log.FindAll(line => line.Contains(part)).Count;
    }

    /// <summary>Loads the main menu as the splash does and runs its first two frames.</summary>
    protected Menus_Script_Handler OpenMenu()
    {
        SceneManager.LoadScene(1);
        Engine.Step(0.02f);
        Engine.Step(0.02f);
        return GameObject.Find("MenuCanvas").GetComponent<Menus_Script_Handler>();
    }

    /// <summary>From the menu, plays level n and runs 2 s, until its objective is typed.</summary>
    protected LevelsManager OpenLevel(int n)
    {
        PlayerPrefs.SetInt("unlockLevel", n);
        Menus_Script_Handler menu = OpenMenu();
        menu.playButton();
        menu.PlayLevel(n);
        Engine.Run(2f);
        return GameObject.Find("Levels").GetComponent<LevelsManager>();
    }

    protected static AudioSource SoundChild(int index)
    {
        return SoundManager_Script._instance.transform.GetChild(index).GetComponent<AudioSource>();
    }

    protected static GameObject Make(string name, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.SetActive(active);
        return go;
    }

    /// <summary>An object with T, its fields set as an inspector would before the object turns active.</summary>
    protected static T Spawn<T>(Action<T> inspector = null) where T : Component, new()
    {
        GameObject go = Make(typeof(T).Name, false);
        T component = go.AddComponent<T>();
        inspector?.Invoke(component);
        go.SetActive(true);
        return component;
    }

    protected static Collider Tagged(string tag)
    {
        GameObject go = Make(tag);
        go.tag = tag;
        return go.AddComponent<Collider>();
    }
}
