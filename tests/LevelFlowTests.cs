using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelFlowTests : GameTest
{
    [Fact]
    public void LevelStartsAtItsPositionTypingItsObjective()
    {
        LevelsManager lm = OpenLevel(2);
        // Level 2 turns on LevelsGO[2] and not LevelsGO[1], so the array is indexed by level
        // number rather than from zero.
        Assert.True(lm.env.activeSelf && lm.LevelsGO[2].activeSelf && !lm.LevelsGO[1].activeSelf);
        Assert.Equal(lm.LevelsTextStart[2], lm.StartText.text);
        Assert.Equal(20f, GameObject.FindWithTag("Player").transform.position.x);
        Assert.Equal("GameplayMusic", SoundChild(0).clip.name);
        Assert.True(SoundManager_Script._instance.GetComponent<AudioListener>().enabled);
        Logged("AudioSource TypingSound plays LetterTyping");
        // Exactly two HideBanner calls by this point, not merely at least one.
        Logged("ConsoliAds.HideBanner()", 2);
        Assert.False(lm.InfoMapButton.transform.GetChild(0).GetComponent<Animation>().enabled);
        // A second gameplay build, switched to developer mode with customLevelNo 5 before any
        // frame runs on it; a single frame shows only the first letter of its start text, and only
        // after a further second is the whole text shown and the info map animation enabled.
        LevelsManager sixth = Program.BuildGameplay(6);
        sixth.isDeveloperMode = true;
        sixth.customLevelNo = 5;
        Frame();
        Assert.Equal(sixth.LevelsTextStart[5].Substring(0, 1), sixth.StartText.text);
        Assert.False(sixth.InfoMapButton.transform.GetChild(0).GetComponent<Animation>().enabled);
        Engine.Run(1f);
        Assert.Equal(sixth.LevelsTextStart[5], sixth.StartText.text);
        Assert.True(sixth.InfoMapButton.transform.GetChild(0).GetComponent<Animation>().enabled);
    }

    [Fact]
    public void PauseSlowsTimeAfterHalfASecondAndResumeRestores()
    {
        LevelsManager lm = OpenLevel(1);
        PressEscape();
        Assert.True(lm.pause_dailoug.activeSelf && !SoundChild(0).isPlaying);
        // Escape shows the pause dialog and stops the music at once, while timeScale drops to
        // 0.0000001 only after half a second of simulated time.
        Assert.Equal(1f, Time.timeScale);
        Engine.Run(0.5f);
        Assert.Equal(0.0000001f, Time.timeScale);
        Logged("ConsoliAds.ShowInterstitial(" + CSAdType.BANNER + ")", 2);
        lm.resume_game_play();
        Assert.Equal(1f, Time.timeScale);
        Assert.True(SoundChild(0).isPlaying && !lm.pause_dailoug.activeSelf);
        // Resuming right after a second Escape cancels the pending slowdown: a second later
        // timeScale is still 1.
        PressEscape();
        lm.resume_game_play();
        Engine.Run(1f);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void LevelUserInterface()
    {
        LevelsManager lm = OpenLevel(1);
        lm.Ok_dailoug_pressed();
        lm.sec_objective_dailoug.SetActive(true);
        lm.Sec_Ok_dailoug_pressed();
        lm.rate_us_dialoug.SetActive(true);
        lm.rateUSButton();
        lm.not_now_rate();
        Assert.False(lm.objective_dailoug.activeSelf || lm.sec_objective_dailoug.activeSelf || lm.rate_us_dialoug.activeSelf);
        Logged("OpenURL: " + ConsoliAds.Instance.RateUsURL());
        lm.showHintDialoug(true);
        lm.setHintDialougText("Look left");
        lm.showSchoolMap(true);
        Assert.True(lm.hintDialoug.activeSelf && lm.schoolMap.activeSelf && lm.hintText.text == "Look left");
        lm.DisableStartUI();
        lm.OnEscapeKey();
        lm.EnableEndUI();
        Assert.True(!lm.StartUI.activeSelf && lm.PauseUI.activeSelf && lm.EndUI.activeSelf);
        lm.EnableStartUI();
        lm.DisablePauseUI();
        lm.DisableEndUI();
        Assert.True(lm.StartUI.activeSelf && !lm.PauseUI.activeSelf && !lm.EndUI.activeSelf);
        lm.hide_GamePlay_btn();
        Assert.False(lm.Pause_Button.activeSelf || lm.Timer.activeSelf || lm.JoyStick.activeSelf);
        lm.showDialogText("Hi!");
        // Typed text: only the first letter right away, all three letters within 0.1 s.
        Assert.Equal("H", lm.textLevel.text);
        Engine.Run(0.1f);
        Assert.Equal("Hi!", lm.textLevel.text);
    }

    [Fact]
    public void GameOverReportsFailAndSlowsTimeASecondLater()
    {
        LevelsManager lm = OpenLevel(2);
        // Turning the timer's GameOverUI on is what triggers the fail; one frame later the fail is
        // reported for level 2, sound child 3 holds LevelFail, and music and listener are off.
        lm.Timer.GetComponent<TimerHandler>().GameOverUI.SetActive(true);
        Frame();
        Logged("GameAnalytics progression Fail level:2 ");
        Logged("Handheld.Vibrate");
        Assert.Equal("LevelFail", SoundChild(3).clip.name);
        Assert.True(!SoundChild(0).isPlaying && !SoundManager_Script._instance.GetComponent<AudioListener>().enabled);
        Assert.Equal(1f, Time.timeScale);
        // Time slows a second after the fail, and the interstitial is logged exactly once.
        Engine.Run(1f);
        Assert.Equal(0.0000001f, Time.timeScale);
        Logged("ConsoliAds.ShowInterstitial(" + CSAdType.INTERSTITIAL + ")");
    }

    [Fact]
    public void LevelCompleteRaisesUnlockOnlyFromTheHighestLevel()
    {
        LevelsManager lm = OpenLevel(2);
        // Trace: playing level 2 with unlockLevel already 3, completing leaves it at 3; reset to
        // 2, level_complete_dailoug raises it to 3. So only completing the highest unlocked level
        // raises it, and OnEnableAd below likewise leaves 3 alone and raises 2 to 3.
        PlayerPrefs.SetInt("unlockLevel", 3);
        lm.EndUI.SetActive(true);
        Frame();
        Assert.Equal(3, PlayerPrefs.GetInt("unlockLevel"));
        Logged("GameAnalytics progression Complete level:2 ");
        Logged("Handheld.Vibrate");
        Assert.Equal("LevelComplete", SoundChild(3).clip.name);
        Assert.False(SoundManager_Script._instance.GetComponent<AudioListener>().enabled);
        Engine.Run(1f);
        Logged("ConsoliAds.ShowInterstitial(" + CSAdType.INTERSTITIAL + ")");
        PlayerPrefs.SetInt("unlockLevel", 2);
        lm.level_complete_dailoug();
        Assert.Equal(3, PlayerPrefs.GetInt("unlockLevel"));
        Spawn<OnEnableAd>();
        Assert.Equal(3, PlayerPrefs.GetInt("unlockLevel"));
        PlayerPrefs.SetInt("unlockLevel", 2);
        Spawn<OnEnableAd>();
        Assert.Equal(3, PlayerPrefs.GetInt("unlockLevel"));
    }

    [Fact]
    public void NextRestartAndHome()
    {
        LevelsManager lm = OpenLevel(3);
        // timeScale is set to 0.5 first so that the reset to 1 by restart, next and home below
        // shows.
        Time.timeScale = 0.5f;
        lm.restart_game_play();
        Assert.Equal(1f, Time.timeScale);
        Engine.Run(0.1f);
        // The restart builds a fresh Levels object, so it is looked up again instead of reusing
        // lm.
        LevelsManager reloaded = GameObject.Find("Levels").GetComponent<LevelsManager>();
        Assert.Equal(3, reloaded.currentLevel);
        reloaded.level_complete_dailoug();
        reloaded.OnNextLevel();
        Engine.Run(0.1f);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Menus_Script_Handler menu = GameObject.Find("MenuCanvas").GetComponent<Menus_Script_Handler>();
        // After Next from level 3 the menu opens on level selection with level 3's lock child off.
        Assert.True(menu.level_selection.activeSelf && !Locked(menu, 3));
        // An empty string is also GetString's default, so this passes whether the key was set to
        // "" or deleted.
        Assert.Equal("", PlayerPrefs.GetString("Coming_From_GP"));
        // The listener prefixes exceptions with EXCEPTION, so none may be raised anywhere in the
        // reload and menu trip.
        Logged("EXCEPTION", 0);
        Assert.Equal(3, PlayerPrefs.GetInt("Selected_level"));
        PlayerPrefs.SetInt("Selected_level", 3);
        LevelsManager fourLevels = Program.BuildGameplay(4);
        Frame();
        Time.timeScale = 0.5f;
        // With Selected_level at 3, OnNextLevel on this build logs the start of level 4 and stores
        // 4.
        fourLevels.OnNextLevel();
        Logged("GameAnalytics progression Start level:4 ");
        Assert.Equal(4, PlayerPrefs.GetInt("Selected_level"));
        Assert.Equal(1f, Time.timeScale);
        Time.timeScale = 0.5f;
        // home resets timeScale at once, but the scene changes only after a frame, since LoadScene
        // takes effect at the end of the frame.
        fourLevels.home();
        Assert.Equal(1f, Time.timeScale);
        Frame();
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TimerCountsDownHoldsAndStops()
    {
        LevelsManager lm = OpenLevel(1);
        TimerHandler timer = lm.Timer.GetComponent<TimerHandler>();
        Assert.False(timer.tipButton.activeSelf);
        Assert.Equal(timer.startingHintText, lm.hintText.text);
        // Worked times: from 02:29, 29 s gives 02:00 and one more 01:59, a second per second; the
        // 3 paused seconds don't count, since 118 s more leave 00:01 (119 − 118), and the last
        // second reaches 00:00 and turns GameOverUI on.
        Assert.Equal("02:29", timer.textTimer.text);
        Engine.Run(29f);
        Assert.Equal("02:00", timer.textTimer.text);
        Engine.Run(1f);
        Assert.Equal("01:59", timer.textTimer.text);
        timer.isPause = true;
        Engine.Run(3f);
        timer.isPause = false;
        Engine.Run(118f);
        Assert.Equal("00:01", timer.textTimer.text);
        Assert.False(timer.GameOverUI.activeSelf);
        Engine.Run(1f);
        Assert.Equal("00:00", timer.textTimer.text);
        Assert.True(timer.GameOverUI.activeSelf);
        Engine.Run(1f);
        Time.timeScale = 1f;
        // Three more timers, each with fields set before it activates: two start at 10 and run 2
        // s, then both still read 00:08 (10 − 2) ten seconds later, one halted by stopCoroutineDec
        // and one by deactivation; the third, given no time, keeps its GameOverUI off.
        TimerHandler stopped = Spawn<TimerHandler>(t => { t.lm = lm; t.timer = 10; t.textTimer = t.gameObject.AddComponent<Text>(); });
        TimerHandler disabled = Spawn<TimerHandler>(t => { t.lm = lm; t.timer = 10; t.textTimer = t.gameObject.AddComponent<Text>(); });
        TimerHandler none = Spawn<TimerHandler>(t => { t.lm = lm; t.GameOverUI = Make("Over", false); });
        Engine.Run(2f);
        stopped.stopCoroutineDec();
        disabled.gameObject.SetActive(false);
        Engine.Run(10f);
        Assert.Equal("00:08", stopped.textTimer.text);
        Assert.Equal("00:08", disabled.textTimer.text);
        Assert.False(none.GameOverUI.activeSelf);
    }

    [Fact]
    public void CutsceneHidesAndRestoresTheLevelUserInterface()
    {
        LevelsManager lm = OpenLevel(1);
        CutsceneHandler cutscene = Spawn<CutsceneHandler>();
        cutscene.OnCutSceneStart();
        // The cutscene hides the canvas, makes both images transparent and stops the second from
        // catching taps; its end undoes this and turns the cutscene object off.
        Assert.True(!lm.canvasGO.activeSelf && lm.imgUI.color.a == 0 && lm.imgUI2.color.a == 0 && !lm.imgUI2.raycastTarget);
        cutscene.OnCutscneEnd();
        Assert.True(lm.canvasGO.activeSelf && lm.imgUI.color.a == 1 && lm.imgUI2.raycastTarget && !cutscene.gameObject.activeSelf);
    }

    [Fact]
    public void ObjectiveDoneHidesMarkerTypesDialogueAndStopsTimer()
    {
        LevelsManager lm = OpenLevel(1);
        TimerHandler timer = lm.Timer.GetComponent<TimerHandler>();
        MapMarker marker = Spawn<MapMarker>(m => { m.marker = Make("Marker"); m.transform.SetParent(lm.Timer.transform); });
        DisableHandler done = marker.gameObject.AddComponent<DisableHandler>();
        done.isDialogue = done.isTimerStop = true;
        done.TextToShow = "Well done";
        MapMarker plain = Spawn<MapMarker>(m => { m.marker = Make("PlainMarker"); m.gameObject.AddComponent<DisableHandler>(); });
        Frame();
        // Deactivating an objective's object is what reports it done; the plain one just hides its
        // marker, the action button and the dialogue box.
        plain.gameObject.SetActive(false);
        Assert.True(!plain.marker.activeSelf && !lm.actionButton.activeSelf && !lm.dialogueBox.activeSelf);
        marker.gameObject.SetActive(false);
        Assert.True(!marker.marker.activeSelf && lm.dialogueBox.activeSelf);
        Engine.Run(2f);
        Assert.Equal("Well done", lm.textLevel.text);
        // 02:28 is one second under the 02:29 at the start; a timer still running for the 2.02 s
        // since would be at least two under, so isTimerStop stopped it.
        Assert.Equal("02:28", timer.textTimer.text);
    }

    [Fact]
    public void LockHandlerEnablesButtonsFromUnlockedCount()
    {
        Button[] buttons = new Button[5];
        LockHandler locks = Spawn<LockHandler>(l =>
        {
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i] = l.gameObject.AddComponent<Button>();
                buttons[i].interactable = false;
            }
            l.unlock = buttons;
        });
        // With no Unlocked value set by this test, button 1 is enabled on activation and button 2
        // is not.
        Assert.True(buttons[1].interactable && !buttons[2].interactable);
        locks.UnlockLevels(3);
        Assert.Equal(3, PlayerPrefs.GetInt("Unlocked"));
        // Turning the object off and on again is what makes it apply the stored count of 3: button
        // 3 is enabled, while button 4 and button 0 are not.
        locks.gameObject.SetActive(false);
        locks.gameObject.SetActive(true);
        Assert.True(buttons[3].interactable && !buttons[4].interactable && !buttons[0].interactable);
    }
}
