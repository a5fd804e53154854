/*
 * Builds the game's three scenes in code and plays one scripted session on the stubbed engine.
 * Install stores the build list and a sceneLoaded handler that builds whichever scene loads. Main
 * then loads scene 0 and alternates Engine.Run with the calls a player's taps would make, from
 * Play through level 1, pause, completion and the next level, back to Home. The builders mostly
 * create root objects inactive, set their fields, and activate them last, so that Awake and
 * OnEnable find the fields already set. Main returns 1 if any exception was logged, else 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the Unity player's part: the build list, each scene's objects with their inspector
/// values, and one short session as a player would play it.
/// </summary>
public static class Program
{
    public static int Main()
    {
        // Only messages of LogType.Exception count. Engine.Call and coroutine steps log that type
        // when game code throws, while errors and warnings leave the exit code alone.
        int exceptions = 0;
        Application.logMessageReceived += (message, stackTrace, type) => exceptions += type == LogType.Exception ? 1 : 0;
        // Must come before LoadScene: it sets the build list that scene indexes are looked up in,
        // and the handler that fills each scene with objects.
        Install();

        Step("Start: load scene 0");
        SceneManager.LoadScene(0);
        // The load itself happens at the end of a frame. These six frames (0.1 s at 1/60 s each)
        // therefore include the frame that builds the splash and the frames after it in which its
        // Start runs.
        Engine.Run(0.1f);
        Step("Wait out the loading screen");
        // These are 330 frames. MenuCanvas exists only after BuildMainMenu, so if the splash has
        // not moved on to scene 1 by then, the next line finds no MenuCanvas and fails.
        Engine.Run(5.5f);
        Menus_Script_Handler menu = GameObject.Find("MenuCanvas").GetComponent<Menus_Script_Handler>();
        Step("Play");
        menu.playButton();
        Engine.Run(0.1f);
        Step("Level 1");
        menu.PlayLevel(1);
        // Levels is looked up only after these 180 frames, because that object exists only once
        // the gameplay scene has loaded and BuildGameplay has run.
        Engine.Run(3f);
        LevelsManager levels = GameObject.Find("Levels").GetComponent<LevelsManager>();
        Step("Objective typed: " + levels.StartText.text);
        Step("Escape");
        // Press makes GetKeyDown(Escape) true for one frame only, the first of the 60 that Run(1f)
        // steps.
        Engine.Press(KeyCode.Escape);
        Engine.Run(1f);
        Step("Resume");
        levels.resume_game_play();
        Engine.Run(0.5f);
        Step("Level complete");
        // Activating EndUI directly stands in for finishing the level. Its levelCompleteDialog,
        // added while EndUI was inactive, gets Awake and OnEnable now, and 1.5 s (90 frames) run
        // before the label reads unlockLevel.
        levels.EndUI.SetActive(true);
        Engine.Run(1.5f);
        Step("Next (unlockLevel is now " + PlayerPrefs.GetInt("unlockLevel") + ")");
        levels.OnNextLevel();
        Engine.Run(3f);
        // Looked up again instead of reusing levels: if moving to the next level reloads the
        // gameplay scene, the old LevelsManager was destroyed with the rest of that scene's root
        // objects.
        Step("Objective typed: " + GameObject.Find("Levels").GetComponent<LevelsManager>().StartText.text);
        Step("Home");
        GameObject.Find("Levels").GetComponent<LevelsManager>().home();
        Engine.Run(1f);
        Step("Exit");
        return exceptions == 0 ? 0 : 1;
    }

    static void Step(string name)
    {
        System.Console.WriteLine("== " + name);
    }

    /// <summary>Sets the build list and builds each scene when it loads.</summary>
    public static void Install()
    {
        // Position in this array is the build index, so LoadScene(1) means MainMenu. The handler
        // below switches on that index, not on the name.
        Engine.scenes = new[] { "Splash", "MainMenu", "Gameplay" };
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            switch (scene.buildIndex)
            {
                case 0:
                    BuildSplash();
                    break;
                case 1:
                    BuildMainMenu();
                    break;
                case 2:
                    BuildGameplay();
                    break;
            }
        };
    }

    /// <summary>A new object, made a child of parent and set active or not.</summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        // Activity is set before parenting and before any component exists. A component that
        // Make<T> adds to an object under an inactive root therefore gets its Awake only when that
        // root is activated.
        go.SetActive(active);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform);
        }
        return go;
    }

    static T Make<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    public static SplashVideo BuildSplash()
    {
        GameObject go = Make("SplashVideo", null, false);
        SplashVideo splash = go.AddComponent<SplashVideo>();
        splash.company = SplashVideo.Company.pelderixSplash;
        go.SetActive(true);
        return splash;
    }

    public static Menus_Script_Handler BuildMainMenu()
    {
        GameObject sound = Make("SoundManager", null, false);
        SoundManager_Script sm = sound.AddComponent<SoundManager_Script>();
        sound.AddComponent<AudioListener>();
        foreach (string child in new[] { "Music", "Effects", "Click", "FailComplete" })
        {
            Make<AudioSource>(child, sound);
        }
        sm.mmSound = new AudioClip("MenuMusic");
        sm.gpSound = new AudioClip("GameplayMusic");
        sm.buttonClick = new AudioClip("ButtonClick");
        sm.levelFail = new AudioClip("LevelFail");
        sm.levelComplete = new AudioClip("LevelComplete");

        // Left inactive by this method. The stub's Awake, which sets ConsoliAds.Instance and keeps
        // the object across loads, runs only when something activates the object that m.consoliAds
        // holds.
        ConsoliAds ads = Make<ConsoliAds>("ConsoliAds", null, false);
        ads.rateUsURL = "market://details?id=com.example.game";
        ads.supportEmail = "support@example.com";

        PELDERIXInAppPurchases store = Make<PELDERIXInAppPurchases>("InAppPurchases", null, false);
        store.SKUS = new[] { new PELDERIXInAppPurchases.InAppItem { ID = "remove_ads" }, new PELDERIXInAppPurchases.InAppItem { ID = "unlock_all" } };

        GameObject canvas = Make("MenuCanvas", null, false);
        Menus_Script_Handler m = canvas.AddComponent<Menus_Script_Handler>();
        m.consoliAds = ads.gameObject;
        m.pelderixInApp = store;
        m.loadingScreenObject = Make("LoadingScreen", canvas, false);
        m.main_menu_screen = Make("MainMenuScreen", canvas);
        m.level_selection = Make("LevelSelection", canvas, false);
        m.PlayButton = Make("PlayButton", m.main_menu_screen);
        m.RemoveAdsButton = Make("RemoveAdsButton", m.main_menu_screen);
        m.restore = Make("RestoreButton", m.main_menu_screen);
        m.aboutUsButton = Make("AboutUsButton", m.main_menu_screen);
        m.privacyButton = Make<Image>("PrivacyButton", m.main_menu_screen).gameObject;
        m.inAppSheet = Make("InAppSheet", canvas, false);
        m.unlockAllButton = Make("UnlockAllButton", m.level_selection);
        m.rewardedAdsButton = Make("RewardedAdsButton", m.level_selection);
        m.levelParent = Make("LevelButtons", m.level_selection);
        for (int i = 1; i <= 3; i++)
        {
            Make("Lock", Make("Level" + i, m.levelParent));
        }

        m.aboutUs_Dialoug = Make("AboutUsDialog", canvas, false);
        m.aboutUs_text = "A school adventure: objectives, friends and races.";
        m.aboutUs_Text_UI = Make<Text>("AboutUsText", m.aboutUs_Dialoug);
        m.aboutUsDialoug_InteractiveButtons = new[] { Make("FacebookButton", m.aboutUs_Dialoug), Make("YouTubeButton", m.aboutUs_Dialoug) };

        m.settings_Dialoug = Make("SettingsDialog", canvas, false);
        m.lowButton = Make<Image>("LowButton", m.settings_Dialoug);
        m.mediumButton = Make<Image>("MediumButton", m.settings_Dialoug);
        m.highButton = Make<Image>("HighButton", m.settings_Dialoug);
        m.lowButton_ON = new Sprite { name = "LowOn" };
        m.lowButton_OFF = new Sprite { name = "LowOff" };
        m.mediumButton_ON = new Sprite { name = "MediumOn" };
        m.mediumButton_OFF = new Sprite { name = "MediumOff" };
        m.highButton_ON = new Sprite { name = "HighOn" };
        m.highButton_OFF = new Sprite { name = "HighOff" };
        m.volumeSilder_ref = Make<Slider>("VolumeSlider", m.settings_Dialoug);
        m.musicSilder_ref = Make<Slider>("MusicSlider", m.settings_Dialoug);

        m.vitalStore = true;
        m.privacyLinks = new[] { "https://example.com/privacy" };
        m.privacyImages = new[] { new Sprite { name = "Privacy" } };

        // Activation order is sound, store, canvas, so the menu's Awake and OnEnable run after the
        // sound manager's and the store's have.
        sound.SetActive(true);
        store.gameObject.SetActive(true);
        canvas.SetActive(true);
        return m;
    }

    /// <summary>
    /// The gameplay scene. Index 0 of the level arrays is a placeholder level: the menu stores level
    /// numbers from 1, and only developer mode's customLevelNo can pick 0.
    /// </summary>
    public static LevelsManager BuildGameplay(int levelCount = 3)
    {
        GameObject root = Make("Levels", null, false);
        LevelsManager lm = root.AddComponent<LevelsManager>();
        lm.env = Make("Environment", null, false);
        GameObject canvas = Make("GameplayCanvas", null, false);
        lm.StartText = Make<Text>("ObjectiveText", canvas);
        lm.LetterTypingSound = Make<AudioSource>("TypingSound", canvas);
        lm.LetterTypingSound.clip = new AudioClip("LetterTyping");
        lm.StartUI = Make("StartUI", canvas);
        lm.PauseUI = Make("PauseUI", canvas, false);
        lm.objective_dailoug = Make("ObjectiveDialog", canvas);
        lm.sec_objective_dailoug = Make("SecondObjectiveDialog", canvas, false);
        lm.actionButton = Make("ActionButton", canvas);
        lm.dialogueBox = Make("DialogueBox", canvas, false);
        lm.textLevel = Make<Text>("DialogueText", lm.dialogueBox);
        lm.imgUI = Make<Image>("ImageUI", canvas);
        lm.imgUI2 = Make<Image>("ImageUI2", canvas);
        lm.canvasGO = Make("ControlsCanvas", canvas);
        lm.NPCDialogBox = Make("NPCDialogBox", canvas, false);
        Make<Text>("Person", lm.NPCDialogBox);
        Make<Text>("Remarks", lm.NPCDialogBox);
        lm.Pause_Button = Make("PauseButton", canvas);
        lm.JoyStick = Make("JoyStick", canvas);
        lm.pause_dailoug = Make("PauseDialog", canvas, false);
        lm.rate_us_dialoug = Make("RateUsDialog", canvas, false);
        lm.schoolMap = Make("SchoolMap", canvas, false);
        lm.InfoMapButton = Make("InfoMapButton", canvas);
        Make<Animation>("MapButtonAnimation", lm.InfoMapButton).enabled = false;
        lm.hintDialoug = Make("HintDialog", canvas, false);
        lm.hintText = Make<Text>("HintText", lm.hintDialoug);

        lm.EndUI = Make("LevelComplete", canvas, false);
        // Both dialogs hold root, the object rather than the LevelsManager component. Both start
        // inactive, so their scripts wake only when shown, as Main does with EndUI.
        lm.EndUI.AddComponent<levelCompleteDialog>().LevelManager_Script = root;
        GameObject gameOver = Make("GameOver", canvas, false);
        gameOver.AddComponent<GameOverHandler>().LevelManager_Script = root;

        lm.Timer = Make("Timer", canvas);
        TimerHandler timer = lm.Timer.AddComponent<TimerHandler>();
        timer.lm = lm;
        timer.timer = 150;
        timer.GameOverUI = gameOver;
        timer.textTimer = Make<Text>("TimerText", lm.Timer);
        timer.tipButton = Make("TipButton", canvas);
        timer.hideTipButton = true;
        timer.startingHintText = "Follow the footprints.";

        string[] objectives = { "Placeholder level.", "Find your friend before the bell rings.", "Race through the checkpoints of the court.", "Find the school map." };
        // There is one slot more than levelCount because index 0 is the placeholder, so the
        // default of 3 gives arrays of length 4, indexed 0 to 3.
        lm.LevelsTextStart = new string[levelCount + 1];
        lm.LevelsGO = new GameObject[levelCount + 1];
        lm.LevelsStartPos = new GameObject[levelCount + 1];
        for (int i = 0; i <= levelCount; i++)
        {
            lm.LevelsTextStart[i] = i < objectives.Length ? objectives[i] : "Objective of level " + i + ".";
            lm.LevelsGO[i] = Make("Level" + i, root, false);
            lm.LevelsStartPos[i] = Make("StartPosition" + i, root);
            lm.LevelsStartPos[i].transform.position = new Vector3(10 * i, 0, 5);
        }

        // Made active before root is switched on, so a lookup of the Player tag from
        // LevelsManager's Awake or OnEnable already finds it.
        GameObject player = Make("Player");
        player.tag = "Player";
        player.AddComponent<Animator>();

        root.SetActive(true);
        canvas.SetActive(true);
        return lm;
    }
}
