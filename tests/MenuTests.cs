/*
 * Drives the main menu handler through its public button methods after OpenMenu. PlayerPrefs set
 * beforehand choose the starting state; the tests then check preferences, scene names, UI
 * activation and the log lines from the ad, analytics and purchase calls. Music plays on the
 * SoundManager_Script singleton, whose children hold audio sources by index: 0 for music, 2 for
 * clicks and 3 for level results.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MenuOpensWithStoreFlagAdsMusicAndSavedVolumes()
    {
        // These flags mean the player is returning from gameplay: the menu opens straight on level
        // selection and clears both flags.
        PlayerPrefs.SetInt("GP_MM", 1);
        PlayerPrefs.SetString("Coming_From_GP", "Yes");
        PlayerPrefs.SetFloat("savedMusicVolume", 0.5f);
        Menus_Script_Handler m = OpenMenu();
        // The defaults are the first privacy link and image, with the second about-us button
        // hidden.
        Assert.Equal(m.privacyLinks[0], m.currentPrivacyLink);
        Assert.Same(m.privacyImages[0], m.privacyButton.GetComponent<Image>().sprite);
        Assert.False(m.aboutUsDialoug_InteractiveButtons[1].activeSelf);
        Logged("ConsoliAds.initialize(True)");
        Logged("ConsoliAds.ShowBanner(0)");
        Logged("ConsoliAds.ShowInterstitial(1)");
        Assert.Equal(0, PlayerPrefs.GetInt("GP_MM"));
        Assert.True(m.level_selection.activeSelf);
        Assert.Equal("", PlayerPrefs.GetString("Coming_From_GP"));
        // Menu music plays on child 0 at the saved volume of 0.5, and the menu hands its music
        // slider to the sound manager.
        Assert.Equal("MenuMusic", SoundChild(0).clip.name);
        Assert.Equal(0.5f, SoundChild(0).volume);
        Assert.Same(m.musicSilder_ref, SoundManager_Script._instance.musicSilder);
        // The loading screen covers about five seconds, and another interstitial follows when it
        // closes.
        Engine.Run(4.9f);
        Assert.True(m.loadingScreenObject.activeSelf);
        Engine.Run(0.2f);
        Assert.False(m.loadingScreenObject.activeSelf);
        Logged("ConsoliAds.ShowInterstitial(1)");
    }

    [Fact]
    public void LevelSelectionBackAndEscape()
    {
        // unlockLevel 2 opens levels 1 and 2 and keeps 3 locked, so the rewarded-ad button is
        // offered.
        PlayerPrefs.SetInt("unlockLevel", 2);
        Menus_Script_Handler m = OpenMenu();
        m.playButton();
        Logged("ConsoliAds.HideBanner()");
        Assert.True(!m.main_menu_screen.activeSelf && !Locked(m, 2) && Locked(m, 3) && m.rewardedAdsButton.activeSelf);
        // Escape from level selection returns to the main menu with an interstitial; escape on the
        // main menu opens the exit dialog.
        PressEscape();
        Assert.True(m.main_menu_screen.activeSelf && !m.level_selection.activeSelf);
        Logged("ConsoliAds.ShowInterstitial(1)");
        PressEscape();
        Logged("com.pelderix.consoligssutils.Utills.showExitDialog()");
        Logged("ConsoliAds.ShowInterstitial(0)");
        // With ads removed, escape still opens the exit dialog, which then appears a second time.
        PlayerPrefs.SetInt("RemoveAds", 1);
        PressEscape();
        Logged("showExitDialog()", 2);
        Logged("ConsoliAds.ShowInterstitial(0)");
        // Once all three levels are open, both the unlock-all button and the rewarded button are
        // hidden.
        PlayerPrefs.SetInt("unlockLevel", 3);
        m.playButton();
        Assert.True(!m.unlockAllButton.activeSelf && !m.rewardedAdsButton.activeSelf);
    }

    [Fact]
    public void PlayLevelLoadsGameplayOnlyWhenUnlocked()
    {
        Menus_Script_Handler m = OpenMenu();
        m.playButton();
        // ServedCustomer is set so the test can see PlayLevel delete it.
        PlayerPrefs.SetInt("ServedCustomer", 4);
        // Level 2 is still locked under the default unlock level of 1, so nothing loads and no
        // selection is stored.
        m.PlayLevel(2);
        Frame();
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.Equal(0, PlayerPrefs.GetInt("Selected_level"));
        // An open level shows the loading screen, stores the selection, deletes ServedCustomer,
        // logs a progression start and loads Gameplay on the next frame.
        m.PlayLevel(1);
        Assert.True(m.loadingScreenObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Selected_level"));
        Assert.Equal(-1, PlayerPrefs.GetInt("ServedCustomer", -1));
        Logged("GameAnalytics progression Start level:1 ");
        Frame();
        Assert.Equal("Gameplay", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void RewardedVideoUnlocksOneLevelEach()
    {
        Menus_Script_Handler m = OpenMenu();
        m.playButton();
        // With no video loaded, the player gets a toast and no level is unlocked.
        ConsoliAds.Instance.rewardedVideoLoaded = false;
        m.showRewardedAd();
        Logged("showToast(No Video is Availble, Please Try Later.)");
        Assert.Equal(1, PlayerPrefs.GetInt("unlockLevel", 1));
        // Each watched video unlocks the next level; after the second, all three are open and both
        // unlock buttons hide.
        ConsoliAds.Instance.rewardedVideoLoaded = true;
        m.showRewardedAd();
        Logged("ConsoliAds.ShowRewardedVideo(4)");
        Logged("design User Unlocked Level No: 2 from Rewarded Ad");
        Assert.True(!Locked(m, 2) && Locked(m, 3) && m.rewardedAdsButton.activeSelf);
        m.showRewardedAd();
        Assert.Equal(3, PlayerPrefs.GetInt("unlockLevel"));
        Assert.True(!Locked(m, 3) && !m.rewardedAdsButton.activeSelf && !m.unlockAllButton.activeSelf);
        m.showRewardedAd();
    }

    [Fact]
    public void PurchasesTakeEffectOnlyOnceBought()
    {
        Menus_Script_Handler m = OpenMenu();
        m.playButton();
        // Before anything is bought, both purchase buttons log a cancel and change nothing.
        m.RemoveAdsButtonPressed();
        m.unlockAllButtonPressed();
        Logged("PurchaseItem(" + m.pelderixInApp.SKUS[0].ID + ")");
        Logged("Remove Ads InApp Canceled");
        Logged("Unlock All(Levels) InApp Canceled");
        Assert.True(PlayerPrefs.GetInt("RemoveAds") == 0 && Locked(m, 3));
        // Marking the first product as bought lets remove-ads take effect: the flag is set, the
        // button hides and all ads are hidden.
        PELDERIXInAppPurchases.MarkBought(m.pelderixInApp.SKUS[0].ID);
        m.RemoveAdsButtonPressed();
        Assert.True(PlayerPrefs.GetInt("RemoveAds") == 1 && !m.RemoveAdsButton.activeSelf);
        Logged("ConsoliAds.hideAllAds()");
        // With ads removed, the back button shows no interstitial.
        m.backButton();
        Logged("ConsoliAds.ShowInterstitial", 0);
        // Restore picks up the second product and unlocks every level.
        PELDERIXInAppPurchases.MarkBought(m.pelderixInApp.SKUS[1].ID);
        m.RestoreButtonClick();
        Logged("design Unlock All(Levels) In Apps Purchased Successfully");
        Assert.Equal(3, PlayerPrefs.GetInt("unlockLevel"));
        Assert.True(!Locked(m, 3) && !m.unlockAllButton.activeSelf);
    }

    [Fact]
    public void SettingsSetQualityAndVolumes()
    {
        Menus_Script_Handler m = OpenMenu();
        m.settingsDialoug(true);
        Assert.True(m.settings_Dialoug.activeSelf);
        // vSync is set to 1 first so the test can see the high option reset it.
        QualitySettings.vSyncCount = 1;
        // Option 3 gives quality level 5, no vSync, 2x anti-aliasing and the high button lit;
        // option 1 gives level 1 with no anti-aliasing and lights low.
        m.changeQuality_Settings(3);
        Assert.True(QualitySettings.GetQualityLevel() == 5 && QualitySettings.vSyncCount == 0 && QualitySettings.antiAliasing == 2 && m.highButton.sprite == m.highButton_ON);
        m.changeQuality_Settings(1);
        Assert.True(QualitySettings.GetQualityLevel() == 1 && QualitySettings.antiAliasing == 0 && m.lowButton.sprite == m.lowButton_ON && m.highButton.sprite == m.highButton_OFF);
        m.changeQuality_Settings(2);
        // After options 2 and 4 the final state is quality level 3 with the medium button lit.
        m.changeQuality_Settings(4);
        Assert.True(QualitySettings.GetQualityLevel() == 3 && m.mediumButton.sprite == m.mediumButton_ON);
        // Each slider drives its volume and saves it: 0.25 goes to the listener and to
        // savedVolume, 0.75 to the music child and to savedMusicVolume.
        m.volumeSilder_ref.value = 0.25f;
        SoundManager_Script._instance.changeVolume();
        m.musicSilder_ref.value = 0.75f;
        SoundManager_Script._instance.changeMusic_Vol();
        Assert.True(AudioListener.volume == 0.25f && PlayerPrefs.GetFloat("savedVolume") == 0.25f);
        Assert.True(SoundChild(0).volume == 0.75f && PlayerPrefs.GetFloat("savedMusicVolume") == 0.75f);
        m.settingsDialoug(false);
        Assert.False(m.settings_Dialoug.activeSelf);
    }

    [Fact]
    public void AboutUsAndLinks()
    {
        Menus_Script_Handler m = OpenMenu();
        m.aboutUsDialoug(true);
        Assert.True(m.aboutUs_Dialoug.activeSelf);
        Assert.Equal(m.aboutUs_text, m.aboutUs_Text_UI.text);
        m.aboutUsDialoug(false);
        Assert.False(m.aboutUs_Dialoug.activeSelf);
        // Each link button opens a URL, and the OpenURL log lines below confirm them.
        m.privacyButton_Click();
        m.rateUSButton();
        m.moreAppsButton();
        ConsoliPELDERIXUtills.sendFeedbackEmail();
        Logged("OpenURL: " + m.currentPrivacyLink);
        Logged("OpenURL: " + ConsoliAds.Instance.RateUsURL());
        Logged("OpenURL: https://play.google.com/store/apps/developer?id=Sample%20Studio");
        Logged("OpenURL: mailto:support@example.com?subject=Issues%20With%3A%20Game%20Platform%3A%20Android&body=Please%20Type%20Your%20Feedback%20Below");
    }

    [Fact]
    public void SoundManagerIsKeptOnceAndPlaysOnItsChildren()
    {
        OpenMenu();
        SoundManager_Script sm = SoundManager_Script._instance;
        // A second manager spawned while one exists is destroyed; Unity's equality makes the
        // destroyed object compare to null. The first manager survives loading another scene.
        SoundManager_Script later = Spawn<SoundManager_Script>();
        SceneManager.LoadScene(2);
        Frame();
        Assert.True(sm && later == null);
        Assert.Same(sm, SoundManager_Script._instance);
        // Gameplay music uses child 0, the click sound child 2 and the level result child 3, and
        // each source can be stopped and restarted.
        sm.playMusic_Sound(sm.gpSound);
        Assert.Equal("GameplayMusic", SoundChild(0).clip.name);
        sm.gp_Sound_Stop();
        Assert.False(SoundChild(0).isPlaying);
        sm.gp_Sound_Resume();
        Assert.True(SoundChild(0).isPlaying);
        sm.buttonClickSound();
        Assert.Equal("ButtonClick", SoundChild(2).clip.name);
        sm.levelFail_Or_CompleteSound(sm.levelComplete);
        Assert.Equal("LevelComplete", SoundChild(3).clip.name);
        Assert.True(SoundChild(3).isPlaying);
        sm.Stop_levelFail_Or_CompleteSound();
        Assert.False(SoundChild(3).isPlaying);
    }
}
