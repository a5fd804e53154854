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

    protected void Logged(string part, int times = 1)
    {
        Assert.Equal(times, log.FindAll(line => line.Contains(part)).Count);
    }

    protected static void Frame()
    {
        Engine.Step(0.02f);
    }

    protected static void PressEscape()
    {
        Engine.Press(KeyCode.Escape);
        Frame();
    }

    // The main menu, loaded as the splash does, after its first two frames.
    protected Menus_Script_Handler OpenMenu()
    {
        SceneManager.LoadScene(1);
        Frame();
        Frame();
        return GameObject.Find("MenuCanvas").GetComponent<Menus_Script_Handler>();
    }

    // Level n, played from the menu's level selection, 2 s on: its objective is typed.
    protected LevelsManager OpenLevel(int n)
    {
        PlayerPrefs.SetInt("unlockLevel", n);
        Menus_Script_Handler menu = OpenMenu();
        menu.playButton();
        menu.PlayLevel(n);
        Engine.Run(2f);
        return GameObject.Find("Levels").GetComponent<LevelsManager>();
    }

    protected static bool Locked(Menus_Script_Handler m, int level)
    {
        return m.levelParent.transform.GetChild(level - 1).GetChild(0).gameObject.activeSelf;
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

    // An object with T, whose fields the inspector sets before the object turns active.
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

    // A trigger message from a collider with that tag, as the physics sends it: none to a disabled collider.
    protected static void Send(Component target, string message, string tag)
    {
        if (target.GetComponent<Collider>()?.enabled != false) target.gameObject.SendMessage(message, Tagged(tag));
    }
}
