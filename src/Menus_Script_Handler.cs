/*
 * Drives the main menu and level-selection screens. Awake picks a privacy link and social-button
 * visibility from the first store flag that is set, and fills the level array from levelParent's
 * children. Level unlocks live in the PlayerPrefs key "unlockLevel": a finished rewarded video
 * raises it by one, and the unlock-all purchase sets it to the level count. levelCheck then hides
 * the lock overlay (each level's first child) for that many levels, and PlayLevel loads scene 2
 * only for a level whose overlay is hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GameAnalyticsSDK;


public class Menus_Script_Handler : MonoBehaviour, IGSSInAppPurchases
{
    [Header("######### Main Menu Screen Stuff #########")]
    public GameObject PlayButton;
    public GameObject loadingScreenObject, main_menu_screen, level_selection, unlockAllButton, RemoveAdsButton, restore, rewardedAdsButton, privacyButton, inAppSheet;

    [Header("######### About Us Screen Stuff #########")]
    public GameObject aboutUs_Dialoug;
    public GameObject aboutUsButton;
    public string aboutUs_text;
    public Text aboutUs_Text_UI;
    public GameObject[] aboutUsDialoug_InteractiveButtons;

    [Header("######### Settings Screen Stuff #########")]
    public GameObject settings_Dialoug;
    public Image lowButton, mediumButton, highButton;
    public Sprite lowButton_ON, mediumButton_ON, highButton_ON, lowButton_OFF, mediumButton_OFF, highButton_OFF;
    public string fb_Link, youTube_Link, gPlus_Link, twitterLink;

    [Header("######### Level Selection Screen Stuff #########")]
    [Header("-- No need to assign automatically assigned from Levels Parent --")]
    [SerializeField]
    GameObject[] level;
    public GameObject levelParent;
    /// <summary>
    /// Holds the last value levelCheck read from "unlockLevel"; any Inspector edit is overwritten
    /// on the next check.
    /// </summary>
    public int playerPrefUnlockValue;
    [Header("######### Other Important Variables Stuff #########")]
    public bool inLevelSelection;
    /// <summary>
    /// Awake checks these in this order and only the first true one applies; with none set, the
    /// Inspector values of currentPrivacyLink and showSocialMediaButtons stay.
    /// </summary>
    public bool blGames, vitalStore, playIo, titanStore, whiplashStore,tgfStore;
    public PELDERIXInAppPurchases pelderixInApp;
    public Slider volumeSilder_ref, musicSilder_ref;
    public bool showSocialMediaButtons;
    public string currentPrivacyLink;
    /// <summary>
    /// Awake reads index 0 for vitalStore and playIo, 2 for titanStore, 3 for whiplashStore and 4
    /// for tgfStore; privacyImages uses the same indices except for playIo.
    /// </summary>
    public string[] privacyLinks;
    public Sprite[] privacyImages;
    [Header("######### CLEAR ALL DATA (EDITOR ONLY) #########")]
    public bool clearData;
    public static Menus_Script_Handler msh;

    public GameObject consoliAds;


    void Awake()
    {
        // Restores normal time so WaitForSeconds in the loading coroutine runs at full speed.
        Time.timeScale = 1f;
        consoliAds.SetActive(true);
        aboutUs_Text_UI.text = aboutUs_text;
        // blGames hides the social buttons but keeps the Inspector privacy link and sprite.
        if (blGames)
        {
            showSocialMediaButtons = false;
        }
        else if (vitalStore)
        {
            currentPrivacyLink = privacyLinks[0];
            privacyButton.GetComponent<Image>().sprite = privacyImages[0];
            showSocialMediaButtons = false;
        }
        else if (playIo)
        {
            currentPrivacyLink = privacyLinks[0];
            showSocialMediaButtons = true;
        }
        else if (titanStore)
        {
            currentPrivacyLink = privacyLinks[2];
            privacyButton.GetComponent<Image>().sprite = privacyImages[2];
            showSocialMediaButtons = true;
        }
        else if (whiplashStore)
        {
            currentPrivacyLink = privacyLinks[3];
            privacyButton.GetComponent<Image>().sprite = privacyImages[3];
            showSocialMediaButtons = true;
        }
        else if (tgfStore)
        {
            currentPrivacyLink = privacyLinks[4];
            privacyButton.GetComponent<Image>().sprite = privacyImages[4];
            showSocialMediaButtons = true;
        }
        if (privacyButton.GetComponent<Image>() != null)
        {
            // When social buttons are hidden, every interactive button of the about-us dialog is
            // deactivated.
            if (!showSocialMediaButtons)
            {
                for (int i = 0; i < aboutUsDialoug_InteractiveButtons.Length; i++)
                {
                    aboutUsDialoug_InteractiveButtons[i].SetActive(false);
                }
            }
        }


        // The array is rebuilt from levelParent's children in hierarchy order, so level n in
        // PlayLevel maps to child index n-1.
        level = new GameObject[levelParent.transform.childCount];
        for (int i = 0; i < levelParent.transform.childCount; i++)
        {
            level[i] = levelParent.transform.GetChild(i).gameObject;
        }
    }

    public void PurchaseCanceled(string sku)
    {
    }

    private void OnEnable()
    {
        // Subscribing on enable and unsubscribing on disable keeps a disabled menu from receiving
        // rewarded-video callbacks and stops handlers piling up across enable cycles.
        ConsoliAds.onRewardedVideoAdShownEvent += rewardedAdCompleted;

    }


    private void OnDisable()
    {
        ConsoliAds.onRewardedVideoAdShownEvent -= rewardedAdCompleted;
    }

    public void privacyButton_Click()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }

        Application.OpenURL(currentPrivacyLink);
    }


    void Start()
    {


        //ConsoliAds

        ConsoliAds.Instance.initialize(true);
        //End

        SoundManager_Script._instance.playMusic_Sound(SoundManager_Script._instance.mmSound);
        PlayerPrefs.DeleteKey("FirstLoopCheck");
        StartCoroutine(loadScreenDisplay());
        showMainMenuAds();
        // When "Coming_From_GP" is "Yes", the menu jumps straight to level selection. It then
        // deletes the key so this happens once, and sets "ChartBoastPart" to 1.
        if (PlayerPrefs.GetString("Coming_From_GP").Equals("Yes"))
        {

            playButton();
            PlayerPrefs.DeleteKey("Coming_From_GP");
            PlayerPrefs.SetInt("ChartBoastPart", 1);
        }

        SoundManager_Script._instance.playMusic_Sound(SoundManager_Script._instance.mmSound);
        // Hands this scene's sliders to the sound manager, then restores the saved volume and
        // music levels, both defaulting to 1 when never saved.
        SoundManager_Script._instance.volumeSilder = volumeSilder_ref;
        SoundManager_Script._instance.musicSilder = musicSilder_ref;
        SoundManager_Script._instance.set_AudioListinerVolume(PlayerPrefs.GetFloat("savedVolume", 1f));
        SoundManager_Script._instance.set_AudioListinerMusic(PlayerPrefs.GetFloat("savedMusicVolume", 1f));

    }

    public void showRewardedAd()
    {

        // Only starts the ad and logs a Start event; the unlock happens in rewardedAdCompleted
        // when the shown event fires.
        ConsoliPELDERIXUtills.showRewardedVideo();
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Start, "RewardedVideo", "1", 1);
    }

    void rewardedAdCompleted()
    {
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Complete, "RewardedVideo", "1", 1);
        // Raises the unlock count by one from a default of 1; for example, a fresh install goes
        // from 1 to 2, so levels 1 and 2 open.
        PlayerPrefs.SetInt("unlockLevel", PlayerPrefs.GetInt("unlockLevel", 1) + 1);
        ConsoliPELDERIXUtills.logScreen("User Unlocked Level No: " + PlayerPrefs.GetInt("unlockLevel", 1) + " from Rewarded Ad");
        // Once every level is unlocked, neither button can unlock more, so both are hidden.
        if (PlayerPrefs.GetInt("unlockLevel") >= level.Length)
        {
            unlockAllButton.SetActive(false);
            rewardedAdsButton.SetActive(false);
        }
        levelCheck();
    }

    void showMainMenuAds()
    {
        // GP_MM is a one-shot flag: it is reset to 0 before ad 1 is shown, so the ad shows once
        // per set.
        if (PlayerPrefs.GetInt("GP_MM", 0) == 1)
        {
            PlayerPrefs.SetInt("GP_MM", 0);
            ConsoliPELDERIXUtills.showAd(1);
        }
    }


    /// <summary>
    /// Shows the banner and covers the menu with the loading screen for 5 seconds of scaled time.
    /// </summary>
    IEnumerator loadScreenDisplay()
    {
        Debug.Log("Banner Call Sent Now Show Ad = Banner");
        ConsoliPELDERIXUtills.showBanner();
        loadingScreenObject.SetActive(true);
        yield return new WaitForSeconds(5f);
        loadingScreenObject.SetActive(false);

    }

    void Update()
    {

        // On the main menu Escape shows the exit ad; in level selection it goes back to the main
        // menu.
        if (!inLevelSelection)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Debug.Log("Interstitial Call Sent Now Show Ad = AppExit Interstitial");
                ConsoliPELDERIXUtills.showExitAd();
            }
        }
        else
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                backButton();
            }
        }
    }

    public void aboutUsDialoug(bool temp)
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }
        if (temp == true)
        {

            aboutUs_Dialoug.SetActive(true);

        }
        else if (temp == false)
        {

            aboutUs_Dialoug.SetActive(false);

        }
    }
    public void settingsDialoug(bool temp)
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }
        if (temp == true)
        {
            settings_Dialoug.SetActive(true);
        }
        else if (temp == false)
        {
            settings_Dialoug.SetActive(false);
        }
    }
    public void rateUSButton()
    {
        Debug.Log("Rate Us");
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }
        ConsoliPELDERIXUtills.openRateApp();
    }
    public void moreAppsButton()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample%20Studio&hl=en");
    }

    public void playButton()
    {
        Debug.Log("Hide Banner Call Sent Now Hide Ad = Banner");
        ConsoliPELDERIXUtills.hideBanner();
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }
        // Switches screens and sets inLevelSelection before refreshing the locks, so Escape now
        // goes back instead of showing the exit ad.
        main_menu_screen.SetActive(false);
        level_selection.SetActive(true);
        inLevelSelection = true;
        level_selection_initaliztion();
    }

    public void changeQuality_Settings(int temp)
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }
        // Buttons 1, 2 and 3 map to quality levels 1, 3 and 5 without expensive changes and turn
        // off vSync; only high uses 2x anti-aliasing. Any other value changes nothing beyond the
        // click sound.
        switch (temp)
        {
            case 1:
                {
                    QualitySettings.SetQualityLevel(1, false);
                    QualitySettings.vSyncCount = 0;
                    QualitySettings.antiAliasing = 0;
                    lowButton.sprite = lowButton_ON;
                    mediumButton.sprite = mediumButton_OFF;
                    highButton.sprite = highButton_OFF;
                    break;
                }
            case 2:
                {
                    QualitySettings.SetQualityLevel(3, false);
                    QualitySettings.vSyncCount = 0;
                    QualitySettings.antiAliasing = 0;
                    lowButton.sprite = lowButton_OFF;
                    mediumButton.sprite = mediumButton_ON;
                    highButton.sprite = highButton_OFF;
                    break;
                }
            case 3:
                {
                    QualitySettings.SetQualityLevel(5, false);
                    QualitySettings.vSyncCount = 0;
                    QualitySettings.antiAliasing = 2;
                    lowButton.sprite = lowButton_OFF;
                    mediumButton.sprite = mediumButton_OFF;
                    highButton.sprite = highButton_ON;
                    break;
                }
            default:
                break;
        }
    }
    public void RestoreButtonClick()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }
        // Passes this object as the listener, which implements the purchase callback interface.
        PELDERIXInAppPurchases.restorePurchases(this);
    }
    public void level_selection_initaliztion()
    {
        Time.timeScale = 1f;
        // A missing "unlockLevel" reads as 0 here, unlike levelCheck's default of 1, so a fresh
        // install keeps both unlock buttons.
        if (PlayerPrefs.GetInt("unlockLevel") >= level.Length)
        {
            unlockAllButton.SetActive(false);
            rewardedAdsButton.SetActive(false);
        }


        levelCheck();
    }

    public void levelCheck()
    {
        // For example, an unlockLevel of 3 with 10 levels hides the locks of level[0] to level[2];
        // locks are only ever hidden here, never re-shown.
        playerPrefUnlockValue = PlayerPrefs.GetInt("unlockLevel", 1);
        // Hides the lock overlay of the first unlockLevel levels; an unlockLevel past level.Length
        // hides every lock.
        for (int i = 0; i < playerPrefUnlockValue && i < level.Length; i++)
        {
            level[i].transform.GetChild(0).gameObject.SetActive(false);
        }
    }

    public void PlayLevel(int levelNumber)
    {
        // These keys are deleted before the lock check, so they are cleared even when the chosen
        // level is still locked.
        PlayerPrefs.DeleteKey("Mode");
        PlayerPrefs.DeleteKey("FirstLoopCheck");
        PlayerPrefs.DeleteKey("lastCustomerNumber");
        PlayerPrefs.DeleteKey("ServedCustomer");
        // levelNumber is 1-based, and a level is playable only when its lock child is inactive; a
        // number outside 1 to level.Length throws.
        if (!level[levelNumber - 1].transform.GetChild(0).gameObject.activeSelf)
        {
            if (SoundManager_Script._instance != null)
            {
                SoundManager_Script._instance.buttonClickSound();
            }
            loadingScreenObject.SetActive(true);
            PlayerPrefs.SetInt("Selected_level", levelNumber);
            // Selected_level is saved before build index 2 loads, so the gameplay dialogs can
            // report which level was played.
            SceneManager.LoadScene(2);
            GameAnalytics.NewProgressionEvent(GAProgressionStatus.Start, "level", "" + levelNumber, 1);
        }
    }

    public void backButton()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }
        main_menu_screen.SetActive(true);
        level_selection.SetActive(false);
        inLevelSelection = false;
        ConsoliPELDERIXUtills.showAd(1);
    }

    public void unlockAllButtonPressed()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }
        // SKUS index 1 is unlock-all and index 0 is remove-ads, matching the checks in the
        // purchase callbacks.
        handlerIAPItem(pelderixInApp.SKUS[1].ID);
    }
    public void RemoveAdsButtonPressed()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }
        handlerIAPItem(pelderixInApp.SKUS[0].ID);
    }
    public void handlerIAPItem(string id)
    {
        PELDERIXInAppPurchases.PurchaseItem(id, this);
    }

    public void PurchaseFailed(string Id)
    {
        if (pelderixInApp.SKUS[0].ID.Equals(Id))
        {
            Debug.Log("######################## Remove Ads InApp Canceled ###########################");
        }
        if (pelderixInApp.SKUS[1].ID.Equals(Id))
        {
            Debug.Log("######################## Unlock All(Levels) InApp Canceled ###########################");
        }
    }
    public void PurchaseSuccessful(string Id)
    {
        // Remove-ads hides its button. Unlock-all sets "unlockLevel" to the level count and reruns
        // level-selection setup, which hides the unlock buttons and clears every lock.
        if (Id.Equals(pelderixInApp.SKUS[0].ID))
        {
            ConsoliPELDERIXUtills.logScreen("Remove Ads In Apps Purchased Successfully");
            ConsoliPELDERIXUtills.removeAds();
            RemoveAdsButton.SetActive(false);
        }
        if (Id.Equals(pelderixInApp.SKUS[1].ID))
        {
            ConsoliPELDERIXUtills.logScreen("Unlock All(Levels) In Apps Purchased Successfully");
            PlayerPrefs.SetInt("unlockLevel", level.Length);
            level_selection_initaliztion();
        }
    }
}
