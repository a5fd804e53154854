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
        Assert.True(lm.env.activeSelf);
        Assert.True(lm.LevelsGO[2].activeSelf);
        Assert.False(lm.LevelsGO[1].activeSelf);
        Assert.Equal(lm.LevelsTextStart[2], lm.StartText.text);
        Assert.Equal(20f, GameObject.FindWithTag("Player").transform.position.x);
        Assert.Equal("GameplayMusic", SoundChild(0).clip.name);
        Assert.True(SoundManager_Script._instance.GetComponent<AudioListener>().enabled);
        Assert.Equal(1, Count("AudioSource TypingSound plays LetterTyping"));
        Assert.Equal(2, Count("ConsoliAds.HideBanner()"));
        Assert.False(lm.InfoMapButton.transform.GetChild(0).GetComponent<Animation>().enabled);
        LevelsManager sixth = Program.BuildGameplay(6);
        sixth.isDeveloperMode = true;
        sixth.customLevelNo = 5;
        Engine.Step(0.02f);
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
        Engine.Press(KeyCode.Escape);
        Engine.Step(0.02f);
        Assert.True(lm.pause_dailoug.activeSelf);
        Assert.False(SoundChild(0).isPlaying);
        Assert.Equal(1f, Time.timeScale);
        Engine.Run(0.5f);
        Assert.Equal(0.0000001f, Time.timeScale);
        Assert.Equal(2, Count("ConsoliAds.ShowInterstitial(" + CSAdType.BANNER + ")"));
        lm.resume_game_play();
        Assert.Equal(1f, Time.timeScale);
        Assert.True(SoundChild(0).isPlaying);
        Assert.False(lm.pause_dailoug.activeSelf);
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
        Assert.Equal(1, Count("OpenURL: " + ConsoliAds.Instance.RateUsURL()));
        lm.showHintDialoug(true);
        lm.setHintDialougText("Look left");
        lm.showSchoolMap(true);
        Assert.True(lm.hintDialoug.activeSelf && lm.schoolMap.activeSelf);
        Assert.Equal("Look left", lm.hintText.text);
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
        Assert.Equal("H", lm.textLevel.text);
        Engine.Run(0.1f);
        Assert.Equal("Hi!", lm.textLevel.text);
        Assert.Equal(0, Count("progression Complete"));
    }

    [Fact]
    public void GameOverReportsFailAndSlowsTimeASecondLater()
    {
        LevelsManager lm = OpenLevel(2);
        lm.Timer.GetComponent<TimerHandler>().GameOverUI.SetActive(true);
        Engine.Step(0.02f);
        Assert.Equal(1, Count("GameAnalytics progression Fail level:2 "));
        Assert.Equal(1, Count("Handheld.Vibrate"));
        Assert.Equal("LevelFail", SoundChild(3).clip.name);
        Assert.False(SoundChild(0).isPlaying);
        Assert.False(SoundManager_Script._instance.GetComponent<AudioListener>().enabled);
        Assert.Equal(1f, Time.timeScale);
        Engine.Run(1f);
        Assert.Equal(0.0000001f, Time.timeScale);
        Assert.Equal(1, Count("ConsoliAds.ShowInterstitial(" + CSAdType.INTERSTITIAL + ")"));
    }

    [Fact]
    public void LevelCompleteRaisesUnlockOnlyFromTheHighestLevel()
    {
        LevelsManager lm = OpenLevel(2);
        PlayerPrefs.SetInt("unlockLevel", 3);
        lm.EndUI.SetActive(true);
        Engine.Step(0.02f);
        Assert.Equal(3, PlayerPrefs.GetInt("unlockLevel"));
        Assert.Equal(1, Count("GameAnalytics progression Complete level:2 "));
        Assert.Equal(1, Count("Handheld.Vibrate"));
        Assert.Equal("LevelComplete", SoundChild(3).clip.name);
        Assert.False(SoundManager_Script._instance.GetComponent<AudioListener>().enabled);
        Engine.Run(1f);
        Assert.Equal(0.0000001f, Time.timeScale);
        Assert.Equal(2, Count("ConsoliAds.ShowInterstitial(" + CSAdType.INTERSTITIAL + ")"));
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
        Time.timeScale = 0.5f;
        lm.restart_game_play();
        Assert.Equal(1f, Time.timeScale);
        Engine.Run(0.1f);
        LevelsManager reloaded = GameObject.Find("Levels").GetComponent<LevelsManager>();
        Assert.NotSame(lm, reloaded);
        Assert.Equal(3, reloaded.currentLevel);
        reloaded.OnNextLevel();
        Engine.Run(0.1f);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.True(GameObject.Find("MenuCanvas").GetComponent<Menus_Script_Handler>().level_selection.activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("Selected_level"));
        PlayerPrefs.SetInt("Selected_level", 3);
        LevelsManager fourLevels = Program.BuildGameplay(4);
        Engine.Step(0.02f);
        Time.timeScale = 0.5f;
        fourLevels.OnNextLevel();
        Assert.Equal(1, Count("GameAnalytics progression Start level:4 "));
        Assert.Equal(4, PlayerPrefs.GetInt("Selected_level"));
        Assert.Equal(1f, Time.timeScale);
        Time.timeScale = 0.5f;
        fourLevels.home();
        Assert.Equal(1f, Time.timeScale);
        Engine.Step(0.02f);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TimerCountsDownHoldsAndStops()
    {
        LevelsManager lm = OpenLevel(1);
        TimerHandler timer = lm.Timer.GetComponent<TimerHandler>();
        Assert.False(timer.tipButton.activeSelf);
        Assert.Equal(timer.startingHintText, lm.hintText.text);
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
        Assert.False(lm.canvasGO.activeSelf);
        Assert.Equal(0f, lm.imgUI.color.a);
        Assert.Equal(0f, lm.imgUI2.color.a);
        Assert.False(lm.imgUI2.raycastTarget);
        cutscene.OnCutscneEnd();
        Assert.True(lm.canvasGO.activeSelf);
        Assert.Equal(1f, lm.imgUI.color.a);
        Assert.True(lm.imgUI2.raycastTarget);
        Assert.False(cutscene.gameObject.activeSelf);
    }

    [Fact]
    public void ObjectiveDoneHidesMarkerTypesDialogueAndStopsTimer()
    {
        LevelsManager lm = OpenLevel(1);
        TimerHandler timer = lm.Timer.GetComponent<TimerHandler>();
        GameObject objective = Make("Objective", false);
        objective.transform.SetParent(lm.Timer.transform);
        MapMarker marker = objective.AddComponent<MapMarker>();
        marker.marker = Make("Marker");
        DisableHandler done = objective.AddComponent<DisableHandler>();
        done.isDialogue = true;
        done.TextToShow = "Well done";
        done.isTimerStop = true;
        objective.SetActive(true);
        MapMarker plain = Spawn<MapMarker>(m => { m.marker = Make("PlainMarker"); m.gameObject.AddComponent<DisableHandler>(); });
        Engine.Step(0.02f);
        plain.gameObject.SetActive(false);
        Assert.False(plain.marker.activeSelf);
        Assert.False(lm.actionButton.activeSelf);
        Assert.False(lm.dialogueBox.activeSelf);
        objective.SetActive(false);
        Assert.False(marker.marker.activeSelf);
        Assert.True(lm.dialogueBox.activeSelf);
        Engine.Run(2f);
        Assert.Equal("Well done", lm.textLevel.text);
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
        Assert.True(buttons[1].interactable);
        Assert.False(buttons[2].interactable);
        locks.UnlockLevels(3);
        Assert.Equal(3, PlayerPrefs.GetInt("Unlocked"));
        locks.gameObject.SetActive(false);
        locks.gameObject.SetActive(true);
        Assert.True(buttons[3].interactable);
        Assert.False(buttons[4].interactable);
        Assert.False(buttons[0].interactable);
    }
}
