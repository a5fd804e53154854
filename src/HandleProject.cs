/*
 * Runs a level-based Unity game's audio, level flow and scripted triggers. A persistent audio
 * singleton plays music, clicks and result sounds through fixed child AudioSources. LevelsManager
 * reads the chosen level from PlayerPrefs, activates that level's object and places the player,
 * and handles pause, restart, next level, failure and completion by changing Time.timeScale and
 * reloading scenes. Trigger scripts find LevelsManager on the object named "Levels" in Start and
 * share its dialogue UI. Progress between scenes lives in the PlayerPrefs keys "Selected_level"
 * and "unlockLevel", and a countdown coroutine shows GameOverUI when time runs out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;


//To play the Background Sound
public class SoundManager_Script : MonoBehaviour
{

    /// <summary>
    /// Shared instance set by the first Awake. Callers null-check it, because a scene may be played
    /// without the audio object present.
    /// </summary>
    public static SoundManager_Script _instance = null;
    public Slider volumeSilder;
    public Slider musicSilder;
    public AudioClip mmSound;
    public AudioClip gpSound;
    public AudioClip buttonClick;
    public AudioClip levelFail;
    public AudioClip levelComplete;
    /// <summary>
    /// Keeps exactly one audio object. A copy arriving with a later scene destroys its own
    /// GameObject, so the first one's music keeps playing.
    /// </summary>
    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
        else if (_instance != this)
        {
            Destroy(gameObject);
        }

        // Without this, the scene reloads done by LevelsManager would destroy the music source.
        DontDestroyOnLoad(gameObject);
        print("AudioListener.volume = " + AudioListener.volume);
    }

    /// <summary>
    /// Slider callback. It sets the global listener volume, which Unity keeps in the 0 to 1 range,
    /// and saves it under "savedVolume".
    /// </summary>
    public void changeVolume()
    {
        AudioListener.volume = volumeSilder.value;
        PlayerPrefs.SetFloat("savedVolume", volumeSilder.value);
    }
    /// <summary>
    /// Only the music source on child 0 changes, so clicks and result sounds still follow the
    /// master volume alone.
    /// </summary>
    public void changeMusic_Vol()
    {
        transform.GetChild(0).GetComponent<AudioSource>().volume = musicSilder.value;
        PlayerPrefs.SetFloat("savedMusicVolume", musicSilder.value);

    }

    /// <summary>
    /// Applies a stored value without saving it, and moves the slider so the UI matches the
    /// listener.
    /// </summary>
    public void set_AudioListinerVolume(float temp)
    {
        AudioListener.volume = temp;
        volumeSilder.value = temp;
    }
    /// <summary>
    /// The same as set_AudioListinerVolume, but for the music source on child 0.
    /// </summary>
    public void set_AudioListinerMusic(float temp)
    {
        transform.GetChild(0).GetComponent<AudioSource>().volume = temp;
        musicSilder.value = temp;

    }

    /// <summary>
    /// Replaces the clip on child 0 and starts it from the beginning. Passing the clip already
    /// playing restarts it.
    /// </summary>
    public void playMusic_Sound(AudioClip temp)
    {
        transform.GetChild(0).GetComponent<AudioSource>().clip = temp;
        transform.GetChild(0).GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// The volume is set after Play and overrides the music slider's value until that slider
    /// changes again.
    /// </summary>
    public void playMusic_Sound(AudioClip temp, float temp2)
    {
        transform.GetChild(0).GetComponent<AudioSource>().clip = temp;
        transform.GetChild(0).GetComponent<AudioSource>().Play();
        transform.GetChild(0).GetComponent<AudioSource>().volume = temp2;
    }
    /// <summary>
    /// Uses Stop rather than Pause, so gp_Sound_Resume starts the clip again from its start.
    /// </summary>
    public void gp_Sound_Stop()
    {
        {
            transform.GetChild(0).GetComponent<AudioSource>().Stop();
        }
    }
    public void gp_Sound_Resume()
    {
        {
            transform.GetChild(0).GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// Child indexes are a hierarchy requirement: AudioSources at children 0 (music), 2 (clicks)
    /// and 3 (results). A separate click source means clicks never cut the music off.
    /// </summary>
    public void buttonClickSound()
    {
        transform.GetChild(2).GetComponent<AudioSource>().clip = buttonClick;
        transform.GetChild(2).GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Each call replaces the clip on child 3 and restarts it, so a complete sound cuts off a fail
    /// sound that is still playing.
    /// </summary>
    public void levelFail_Or_CompleteSound(AudioClip temp)
    {
        transform.GetChild(3).GetComponent<AudioSource>().clip = temp;
        transform.GetChild(3).GetComponent<AudioSource>().Play();
    }
    public void Stop_levelFail_Or_CompleteSound()
    {
        transform.GetChild(3).GetComponent<AudioSource>().Stop();
    }
}


//To handle everthing related to game scenes
public class LevelsManager : MonoBehaviour
{
    /// <summary>
    /// When true, Start ignores the saved selection and loads customLevelNo instead.
    /// </summary>
    public bool isDeveloperMode = false;

    public int customLevelNo = 1;


    /// <summary>
    /// Parallel arrays indexed by currentLevel: objective text, level root and spawn point. Each
    /// needs an entry for every playable index, or Start throws IndexOutOfRangeException.
    /// </summary>
    public string[] LevelsTextStart;
    public GameObject[] LevelsGO;
    public GameObject[] LevelsStartPos;
    public int Checkpoints_count;
    public GameObject env;

    [Space(20)] public Text StartText;
    public GameObject StartUI;
    public GameObject EndUI;
    public GameObject PauseUI;

    [Space(20)] public GameObject actionButton;
    public GameObject dialogueBox;
    public Text textLevel;

    [Space(20)] private Transform character;
    private Transform spawnPos;
    public int maxLevels;
    /// <summary>
    /// Zero-based index into the level arrays, taken from "Selected_level".
    /// </summary>
    public int currentLevel;

    [Space(30)] public Image imgUI;
    [Space(30)] public Image imgUI2;
    public GameObject canvasGO;

    [Space(20)] public GameObject NPCDialogBox;
    public GameObject Pause_Button;
    public GameObject JoyStick;
    public GameObject Timer;
    public GameObject pause_dailoug;
    public GameObject rate_us_dialoug;
    public GameObject objective_dailoug;
    public GameObject sec_objective_dailoug;
    public GameObject schoolMap;
    public GameObject InfoMapButton;
    public AudioSource LetterTypingSound;
    public GameObject hintDialoug;
    public Text hintText;
    /// <summary>
    /// Handle kept so resume_game_play can cancel a pause that has not yet slowed time.
    /// </summary>
    Coroutine pauseCoroutine;
    /// <summary>
    /// Turns the environment on and starts the ad SDK. If the audio singleton survived from an
    /// earlier scene, this switches it to the gameplay clip and re-enables its AudioListener, which
    /// the fail and complete paths turn off.
    /// </summary>
    private void Awake()
    {

        env.SetActive(true);
        ConsoliAds.Instance.initialize(true);


        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.playMusic_Sound(SoundManager_Script._instance.gpSound);
            SoundManager_Script._instance.gameObject.GetComponent<AudioListener>().enabled = true;
        }
        
    }


    private void Start()
    {
        ConsoliPELDERIXUtills.hideBanner();

        currentLevel = PlayerPrefs.GetInt("Selected_level", 0);


        if (isDeveloperMode)
        {
            currentLevel = customLevelNo;
        }
        else
        {
            currentLevel = PlayerPrefs.GetInt("Selected_level", 0);
        }
        
        PlayerPrefs.SetInt("GP_MM", 1);
        // Typing runs over many frames, so the level is activated and the player placed before the
        // text finishes.
        StartCoroutine(startPrintingObjectiveText(LevelsTextStart[currentLevel]));
        LevelsGO[currentLevel].SetActive(true);


        // Needs exactly one active object tagged "Player". Otherwise FindWithTag returns null and
        // reading .transform throws.
        character = GameObject.FindWithTag("Player").transform;
        spawnPos = LevelsStartPos[currentLevel].transform;
        character.transform.SetPositionAndRotation(spawnPos.position, spawnPos.localRotation);
    }

    private void Update()
    {
        // Unity also reports the Android back button as Escape, so the hardware button opens the
        // pause menu too.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            pause_game_play();
        }
    }


    //To handle the play, continue, quit and exit for each level state
    public void Ok_dailoug_pressed()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }

        objective_dailoug.SetActive(false);
    }
    public void Sec_Ok_dailoug_pressed()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }

        sec_objective_dailoug.SetActive(false);
    }


    /// <summary>
    /// The menu appears immediately. Music is stopped, so it restarts from the beginning on resume.
    /// </summary>
    public void pause_game_play()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
            SoundManager_Script._instance.gp_Sound_Stop();
        }

        // The pause menu opens at once, but time is slowed only after 0.5 s of scaled time, unless
        // resume comes first.
        pauseCoroutine = StartCoroutine(delayedTimeScaler_Pause());

        pause_dailoug.SetActive(true);
    }


    /// <summary>
    /// WaitForSeconds counts scaled time, so it completes while the scale is still 1. The tiny
    /// scale leaves the game running at 1e-7 speed: one real second advances game time by 0.0000001
    /// s.
    /// </summary>
    IEnumerator delayedTimeScaler_Pause()
    {
        yield return new WaitForSeconds(0.5f);
        Time.timeScale = 0.0000001f;
        ConsoliPELDERIXUtills.showAd(CSAdType.BANNER);
        ConsoliPELDERIXUtills.showAd(CSAdType.BANNER);

    }


    /// <summary>
    /// Cancels the pending delayed pause before restoring normal speed. Otherwise the coroutine
    /// could slow time after the menu has closed.
    /// </summary>
    public void resume_game_play()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
            SoundManager_Script._instance.gp_Sound_Resume();
        }

        StopCoroutine(pauseCoroutine);
        Time.timeScale = 1;
        pause_dailoug.SetActive(false);
    }


    /// <summary>
    /// Opens the store page URL supplied by the ad SDK.
    /// </summary>
    public void rateUSButton()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }

        Application.OpenURL(ConsoliAds.Instance.RateUsURL());
    }


    public void not_now_rate()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }

        rate_us_dialoug.SetActive(false);
    }


    /// <summary>
    /// Time.timeScale is global and survives scene loads, so it is reset first. Otherwise the menu
    /// would run almost frozen.
    /// </summary>
    public void home()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();

        }

        Time.timeScale = 1;
        SceneManager.LoadScene("MainMenu");
    }


    /// <summary>
    /// Reloads the current scene. Start then reads the same saved level, so the same level starts
    /// again.
    /// </summary>
    public void restart_game_play()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }

        Time.timeScale = 1;

        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);

    }

    /// <summary>
    /// Example with five levels: at currentLevel 3, 3 &lt; 4, so the saved level becomes 4 and the
    /// reload activates LevelsGO[4]. At currentLevel 4 the else branch returns to the menu.
    /// </summary>
    public void OnNextLevel()
    {
        if (currentLevel < LevelsGO.Length - 1)
        {

            // Reports the upcoming level number as a string. It is read before the save below,
            // hence the +1.
            GameAnalyticsSDK.GameAnalytics.NewProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Start, "level", "" + (PlayerPrefs.GetInt("Selected_level", 1) + 1), 1);

            PlayerPrefs.SetInt("Selected_level", PlayerPrefs.GetInt("Selected_level", 1) + 1);

            // Only matters until the reload, where Start reads the key again.
            currentLevel = PlayerPrefs.GetInt("Selected_level", 1);

            Time.timeScale = 1;
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
        else
        {
            // After the last level, back to the menu's level selection.
            PlayerPrefs.SetString("Coming_From_GP", "Yes");
            PlayerPrefs.SetInt("ChartBoastPart", 0);
            Time.timeScale = 1;
            SceneManager.LoadScene("MainMenu");
        }
    }

    /// <summary>
    /// Hides the on-screen controls: pause button, timer and joystick.
    /// </summary>
    public void hide_GamePlay_btn()
    {
        Pause_Button.SetActive(false);
        Timer.SetActive(false);
        JoyStick.SetActive(false);
    }


    /// <summary>
    /// Order matters: the music stops, the fail clip starts and the device vibrates. After one
    /// scaled second, time is nearly frozen and an interstitial ad is shown.
    /// </summary>
    public void level_fail_dailoug()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.gp_Sound_Stop();
            SoundManager_Script._instance.levelFail_Or_CompleteSound(SoundManager_Script._instance.levelFail);
        }
        Handheld.Vibrate();

        if (SoundManager_Script._instance != null)
        {
            // Awake in the next gameplay scene turns this listener back on.
            SoundManager_Script._instance.gameObject.GetComponent<AudioListener>().enabled = false;
        }

        StartCoroutine(delayedTimeScaler_CompleteFail());

    }

    /// <summary>
    /// Unlocks the next level only when the level just played is the highest unlocked one. Example:
    /// selected 3, unlock 3 gives unlock 4; replaying level 2 with unlock 4 changes nothing.
    /// </summary>
    public void level_complete_dailoug()
    {
        if (PlayerPrefs.GetInt("Selected_level", 1) == PlayerPrefs.GetInt("unlockLevel", 1))
        {
            PlayerPrefs.SetInt("unlockLevel", PlayerPrefs.GetInt("unlockLevel", 1) + 1);
        }

        Handheld.Vibrate();

        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.gp_Sound_Stop();
            SoundManager_Script._instance.levelFail_Or_CompleteSound(SoundManager_Script._instance.levelComplete);
        }

        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.gameObject.GetComponent<AudioListener>().enabled = false;
        }

        StartCoroutine(delayedTimeScaler_CompleteFail());
    }



    /// <summary>
    /// The one-second scaled wait lets the result sound and UI start before the game is almost
    /// stopped.
    /// </summary>
    IEnumerator delayedTimeScaler_CompleteFail()
    {
        yield return new WaitForSeconds(1);
        Time.timeScale = 0.0000001f;
        ConsoliPELDERIXUtills.showAd(CSAdType.INTERSTITIAL);

    }


    public void EnableStartUI()
    {
        StartUI.SetActive(true);
    }

    public void EnableEndUI()
    {
        EndUI.SetActive(true);
    }

    public void EnablePauseUI()
    {
        PauseUI.SetActive(true);
    }

    public void DisableStartUI()
    {
        StartUI.SetActive(false);
    }

    public void DisableEndUI()
    {
        EndUI.SetActive(false);
    }

    public void DisablePauseUI()
    {
        PauseUI.SetActive(false);
    }

    public void OnEscapeKey()
    {
        EnablePauseUI();
    }

    /// <summary>
    /// Color is a struct, so the copy is changed and written back. Only alpha changes, to fully
    /// opaque. Turning raycastTarget on lets imgUI2 take clicks.
    /// </summary>
    public void EnableUI()
    {
        float temp = 1.0f;
        Color tempColor = imgUI.color;
        tempColor.a = temp;
        imgUI.color = tempColor;


        tempColor = imgUI2.color;
        tempColor.a = temp;
        imgUI2.color = tempColor;

        canvasGO.SetActive(true);
        imgUI2.raycastTarget = true;
    }

    /// <summary>
    /// Mirror of EnableUI: both images become fully transparent, the canvas is hidden and imgUI2
    /// stops taking clicks.
    /// </summary>
    public void DisableUI()
    {
        float temp = 0.0f;
        Color tempColor = imgUI.color;
        tempColor.a = temp;
        imgUI.color = tempColor;


        tempColor = imgUI2.color;
        tempColor.a = temp;
        imgUI2.color = tempColor;

        canvasGO.SetActive(false);
        imgUI2.raycastTarget = false;
    }

    public void showSchoolMap(bool show)
    {
        schoolMap.SetActive(show);
    }





    /// <summary>
    /// Adds one character per step and plays the typing sound each time. A 0.005 s wait lasts at
    /// least one frame, so at 60 fps a 60-character text takes about one second. Once the text is
    /// complete, levels with an index above 4 start the animation on the map button's first child.
    /// </summary>
    IEnumerator startPrintingObjectiveText(string str)
    {
        StartText.text = "";
        for (int i = 0; i < str.Length; i++)
        {
            StartText.text += str[i];
            LetterTypingSound.Play();
            yield return new WaitForSeconds(0.005f);
        }
        if (currentLevel > 4)
        {
            InfoMapButton.transform.GetChild(0).GetComponent<Animation>().enabled = true;
        }
    }


    /// <summary>
    /// The try only catches exceptions raised while the coroutine starts and runs up to its first
    /// yield. Later exceptions inside the coroutine are not caught here.
    /// </summary>
    public void showDialogText(string str)
    {
        try
        {
            StartCoroutine(startPrintingObjectiveText1(str));
        }
        catch
        {

        }
    }

    /// <summary>
    /// Same letter-by-letter typing as startPrintingObjectiveText, but into textLevel and with no
    /// map-button step at the end.
    /// </summary>
    public IEnumerator startPrintingObjectiveText1(string str)
    {
        textLevel.text = "";
        for (int i = 0; i < str.Length; i++)
        {
            textLevel.text += str[i];
            LetterTypingSound.Play();

            yield return new WaitForSeconds(0.005f);
        }
    }


    public void showHintDialoug(bool show)
    {
        hintDialoug.SetActive(show);
    }
    public void setHintDialougText(string text)
    {
        hintText.text = text;
    }

}


//To handle the NPC talk and idle behaviour
public class NpcHandler : MonoBehaviour
{
    /// <summary>
    /// UI borrowed from LevelsManager: child 0 of the dialog box shows the speaker and child 1 the
    /// remarks.
    /// </summary>
    GameObject NPCDialogBox;
    Text NPCPersonText;
    Text NPCRemarksTextUI;
    Animator anim;
    SWS.splineMove spline;
    public string person;
    public string remarks;
    LevelsManager levelManager;

    void Start()
    {
        // Needs an active GameObject named "Levels" that carries LevelsManager, or this line
        // throws.
        levelManager = GameObject.Find("Levels").GetComponent<LevelsManager>();
        NPCDialogBox = levelManager.NPCDialogBox;
        NPCPersonText = NPCDialogBox.transform.GetChild(0).GetComponent<Text>();
        NPCRemarksTextUI = NPCDialogBox.transform.GetChild(1).GetComponent<Text>();
        spline = GetComponent<SWS.splineMove>();
        anim = GetComponent<Animator>();
    }




    /// <summary>
    /// Reacts only to the player. If a spline mover exists, the NPC also stops walking and plays
    /// idle. A missing component tests as false, so NPCs without one just talk.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            Debug.Log("trigger enter");
            NPCDialogBox.SetActive(true);
            NPCPersonText.text = person;
            NPCRemarksTextUI.text = remarks;

            if (spline)
            {
                anim.SetBool("isIdle", true);
                spline.Pause();
            }
        }
    }

    /// <summary>
    /// Hides the shared dialog box and lets a walking NPC continue along its path.
    /// </summary>
    void OnTriggerExit(Collider col)
    {
        if (col.tag == "Player")
        {
            Debug.Log("trigger exit");
            NPCDialogBox.SetActive(false);

            if (spline)
            {
                anim.SetBool("isIdle", false);
                spline.Resume();
            }
        }
    }
}


//To unlock the next level when enabled
public class OnEnableAd : MonoBehaviour
{

    /// <summary>
    /// Runs on every activation and applies the same unlock rule as level_complete_dailoug.
    /// </summary>
    void OnEnable()
    {
        if (PlayerPrefs.GetInt("Selected_level", 1) == PlayerPrefs.GetInt("unlockLevel", 1))
        {
            PlayerPrefs.SetInt("unlockLevel", PlayerPrefs.GetInt("unlockLevel", 1) + 1);
        }
    }

}


public class OnTriggerFunctions : MonoBehaviour
{
}


//To enable the checkpoints when the player enters the court
public class RacingCourtEntranceTrigger : MonoBehaviour
{
    public GameObject checkpoints;
    public GameObject checkpoints_Count;
    public GameObject entranceTrigger;
    public GameObject footprints;

    /// <summary>
    /// On player entry, the footprint guide is swapped for the checkpoints and their counter, and
    /// the entranceTrigger object is deactivated.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Player"))
        {
            footprints.SetActive(false);
            checkpoints.SetActive(true);
            checkpoints_Count.SetActive(true);
            entranceTrigger.SetActive(false);
        }
    }

}


public class SoundOnStart : MonoBehaviour
{

    void Start()
    {

    }


    void Update()
    {

    }
}


//Sound is played on the scene
public class SoundsManager : MonoBehaviour
{
    AudioSource audioSource;
    public AudioClip mainLoop1;
    public AudioClip mainLoop2;
    public AudioClip celebrationDance;
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    void Update()
    {

    }
    /// <summary>
    /// OnEnable can run before Start, so the source is fetched here if missing. The celebration
    /// clip plays once because looping is turned off.
    /// </summary>
    void OnEnable()
    {
        if (!audioSource)
        {
            audioSource = GetComponent<AudioSource>();
        }
        audioSource.Stop();
        audioSource.clip = celebrationDance;
        audioSource.loop = false;
        audioSource.Play();
    }

    /// <summary>
    /// Restores looping playback of mainLoop1. It relies on OnEnable having already fetched the
    /// source.
    /// </summary>
    void OnDisable()
    {
        audioSource.loop = true;
        audioSource.Stop();
        audioSource.clip = mainLoop1;
        audioSource.Play();
    }

    /// <summary>
    /// Pause keeps the playback position, unlike the Stop used in OnDisable.
    /// </summary>
    public void OnPause()
    {
        if (!audioSource)
        {
            audioSource = GetComponent<AudioSource>();
        }
        audioSource.Pause();
    }

    public void OnResume()
    {
        if (!audioSource)
        {
            audioSource = GetComponent<AudioSource>();
        }
        audioSource.Play();
    }
}

//To load the splash video scene
public class SplashVideo : MonoBehaviour
{
    public enum Company
    {
        solraTor,
        vitalSplash,
        pelderixSplash,
        titanSplash,
        whiplashSplash,
        tFGSplash,
    };
    public Company company;

    /// <summary>
    /// Unity looks up the movie file in StreamingAssets, and CancelOnInput lets a tap skip it.
    /// Build index 1 is loaded after the movie call, so it must be the next scene in build
    /// settings.
    /// </summary>
    void Start()
    {
        switch (company)
        {
            case Company.solraTor:
                Debug.Log("solraTor");
                Handheld.PlayFullScreenMovie("SolraTor.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
                break;

            case Company.vitalSplash:
                Debug.Log("vitalSplash");
                Handheld.PlayFullScreenMovie("Vital.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
                break;

            case Company.pelderixSplash:
                Debug.Log("pelderixSplash");
                Handheld.PlayFullScreenMovie("PELDERIX.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
                break;

            case Company.titanSplash:
                Debug.Log("titanSplash");
                Handheld.PlayFullScreenMovie("Titan.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
                break;

            case Company.whiplashSplash:
                Debug.Log("whiplashSplash");
                Handheld.PlayFullScreenMovie("Whiplash.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
                break;

            case Company.tFGSplash:
                Debug.Log("tFGSplash");
                Handheld.PlayFullScreenMovie("BRAVAREN.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
                break;

            default:
                Debug.Log("NOTHING");
                break;
        }

        SceneManager.LoadScene(1);
    }
}


//To Stop pedestrian and show dialog
public class StopNPC : MonoBehaviour
{
    public GameObject GO;
    Animator anim;
    SWS.splineMove sp;
    LevelsManager levelsManager;
    GameObject actionButton;
    GameObject dialogueBox;
    Text textLevel;
    public GameObject endUI;

    public string person;
    public string remarks;
    GameObject NPCDialogBox;
    Text NPCPersonText;
    Text NPCRemarksTextUI;
    /// <summary>
    /// Takes the mover and animator from GO rather than from this object, then borrows the shared
    /// dialog UI from LevelsManager.
    /// </summary>
    void Start()
    {
        sp = GO.GetComponent<SWS.splineMove>();
        anim = GO.GetComponent<Animator>();
        levelsManager = GameObject.Find("Levels").GetComponent<LevelsManager>();
        actionButton = levelsManager.actionButton;
        dialogueBox = levelsManager.dialogueBox;
        textLevel = levelsManager.textLevel;
        NPCDialogBox = levelsManager.NPCDialogBox;
        NPCPersonText = NPCDialogBox.transform.GetChild(0).GetComponent<Text>();
        NPCRemarksTextUI = NPCDialogBox.transform.GetChild(1).GetComponent<Text>();


    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Reacts only to colliders tagged "NPCTrigger". It stops GO, shows its line, and two scaled
    /// seconds later activates endUI. Each entry starts another delayed activation.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        Debug.Log("----------------col " + col.name + " tag==" + col.tag);
        if (col.CompareTag("NPCTrigger"))
        {
            anim.SetBool("isIdle", true);
            sp.Pause();
            this.NPCDialogBox.SetActive(true);
            NPCPersonText.text = person;
            NPCRemarksTextUI.text = remarks;

            StartCoroutine(delayStart());
        }
    }

    IEnumerator delayStart()
    {
        yield return new WaitForSeconds(2);
        endUI.SetActive(true);

    }

}


//To handle the timer
public class TimerHandler : MonoBehaviour
{


    public GameObject tipButton;
    public bool hideTipButton;

    public LevelsManager lm;
    /// <summary>
    /// Seconds remaining; a value of 0 or less means no countdown.
    /// </summary>
    public int timer;
    public GameObject GameOverUI;

    public Text textTimer;

    public bool isPause;


    public string startingHintText;
    private int min, sec;

    Coroutine lastCoroutine;
    /// <summary>
    /// Splits the total into minutes and seconds once. Example: 125 gives min 2 and sec 5.
    /// </summary>
    void Awake()
    {
        min = timer / 60;
        sec = timer - min * 60;
        Debug.Log("---------min" + min + "----sec" + sec + "------timer:" + timer);
    }

    void Start()
    {
        if (hideTipButton)
        {
            tipButton.SetActive(false);
        }

        lm.setHintDialougText(startingHintText);
    }

    /// <summary>
    /// A countdown starts only when time remains, so a timer of 0 never shows GameOverUI.
    /// Re-enabling continues from the remaining time and keeps min and sec.
    /// </summary>
    void OnEnable()
    {
        if (timer > 0)
        {
            lastCoroutine = StartCoroutine(timerDec());
        }
    }


    void OnDisable()
    {
        if (lastCoroutine != null)
        {
            StopCoroutine(lastCoroutine);
        }
    }

    /// <summary>
    /// Lets other code end the countdown without disabling this object, so GameOverUI is never
    /// shown.
    /// </summary>
    public void stopCoroutineDec()
    {
        StopCoroutine(lastCoroutine);
    }


    /// <summary>
    /// Ticks once per scaled second, so a near-zero timeScale also freezes it. While isPause is
    /// set, the loop keeps waiting but skips ticks. Seconds borrow from minutes: 2:00 becomes sec
    /// -1, then 1:59. The text first changes one second after start. When timer reaches 0, the loop
    /// exits and GameOverUI appears.
    /// </summary>
    IEnumerator timerDec()
    {
        while (timer > 0)
        {
            yield return new WaitForSeconds(1);
            if (!isPause)
            {
                timer--;
                sec--;

                if (sec < 0)
                {
                    min--;
                    sec = 59;
                }

                string timeNew = string.Format("{0:00}:{1:00}", Mathf.Floor(min), sec);

                textTimer.text = timeNew;
            }
        }
        GameOverUI.SetActive(true);
    }

}


//To trigger the action manually
public class TriggerActionManually : MonoBehaviour
{

    void Start()
    {

    }


    void Update()
    {

    }

    /// <summary>
    /// One second after each activation, this simulates pressing and releasing virtual button "A"
    /// for scripts that read CrossPlatformInputManager.
    /// </summary>
    void OnEnable()
    {
        StartCoroutine(delayStart(1));
    }

    IEnumerator delayStart(int sec)
    {
        yield return new WaitForSeconds(sec);
        CrossPlatformInputManager.SetButtonDown("A");
        CrossPlatformInputManager.SetButtonUp("A");
    }
}


//To handle the action triggers
public class TriggerHandler : MonoBehaviour
{
    /// <summary>
    /// Optional objects to activate when the step is reached. Both are null-checked, unlike
    /// footprint1, footprint2 and hintButton.
    /// </summary>
    public GameObject nextObj;
    public GameObject nextObj2;
    public bool disablSelf;

    public bool isDialogue;
    GameObject NPCDialogBox;
    Text NPCPersonText;
    Text NPCRemarksTextUI;

    [Space(20)]
    public GameObject NPCGO;
    public bool startWalk;
    public bool endWalk;


    [Space(20)]
    public string TextToShow;
    public string person;
    public string remarks;

    [Space(20)]
    public GameObject optOnTriggerGO;
    public bool optSetValue;
    LevelsManager levelsManager;
    GameObject dialogueBox;
    Text textLevel;

    public bool hideHintButton;
    public GameObject hintButton;

    public GameObject footprint1;
    public GameObject footprint2;
    void Start()
    {
        levelsManager = GameObject.Find("Levels").GetComponent<LevelsManager>();
        dialogueBox = levelsManager.dialogueBox;
        textLevel = levelsManager.textLevel;
        NPCDialogBox = levelsManager.NPCDialogBox;
        NPCPersonText = NPCDialogBox.transform.GetChild(0).GetComponent<Text>();
        NPCRemarksTextUI = NPCDialogBox.transform.GetChild(1).GetComponent<Text>();
    }


    /// <summary>
    /// Declared without a Collider parameter, so any collider entering fires it, not only the
    /// player. The BoxCollider on this object is disabled so the step runs once. The NPC line shows
    /// immediately, and the dialogue text and self-disable follow two seconds later.
    /// </summary>
    void OnTriggerEnter()
    {
        footprint1.SetActive(false);
        footprint2.SetActive(true);
        if (nextObj != null)
        {
            nextObj.SetActive(true);
        }


        GetComponent<BoxCollider>().enabled = false;

        StartCoroutine(delayStart());

        if (optOnTriggerGO != null)
        {
            optOnTriggerGO.SetActive(optSetValue);
        }

        if (nextObj2 != null)
        {
            nextObj2.SetActive(true);
        }

        NPCDialogBox.SetActive(true);
        NPCPersonText.text = person;
        NPCRemarksTextUI.text = remarks;

        if (hideHintButton)
        {
            hintButton.SetActive(false);
        }
    }

    /// <summary>
    /// Deactivating this object stops its coroutines, but this happens at the final step, so
    /// nothing is skipped.
    /// </summary>
    IEnumerator delayStart()
    {
        yield return new WaitForSeconds(2);

        if (isDialogue)
        {
            dialogueBox.SetActive(true);
            textLevel.text = TextToShow;
        }

        if (disablSelf)
        {
            this.gameObject.SetActive(false);
        }
    }
}


public class twoCompareCanvasObjects : MonoBehaviour
{
    public int value;
    public int selectedValue;
    public GameObject canvasTwoD;
    public GameObject star_particles;
    public GameObject endlevel;
    public GameObject levelcompletesound;

    // Start is called before the first frame update
    void Start()
    {

    }

    /// <summary>
    /// Does something only on a match. A match hides the 2D canvas and shows the star particles and
    /// the end-level object; a mismatch leaves everything as it is.
    /// </summary>
    public void CompareClickedValues()
    {
        if (value == selectedValue)
        {
            canvasTwoD.SetActive(false);
            star_particles.SetActive(true);
            endlevel.SetActive(true);
        }
    }

}


//To handle the canvas object for tips
public class UIHandler : MonoBehaviour
{
    public GameObject[] canvasToDisable;

    void Start()
    {

    }

    void Update()
    {

    }


    /// <summary>
    /// Activates the entry at num and returns true. It returns false for an index past the end; a
    /// negative num still throws IndexOutOfRangeException.
    /// </summary>
    public bool disableCanvas(int num)
    {
        if (num >= canvasToDisable.Length)
        {
            return false;
        }
        canvasToDisable[num].SetActive(true);
        return true;
    }
}
