// Stand-in for the ConsoliAds ad SDK: no ads are fetched or shown; each call is logged with its
// placement, and a rewarded video counts as watched as soon as it is shown.
using System;
using UnityEngine;

public class ConsoliAds : MonoBehaviour
{
    public static ConsoliAds Instance;

    /// <summary>Raised when a rewarded video has been watched to the end.</summary>
    public static event Action onRewardedVideoAdShownEvent;

    /// <summary>Whether a rewarded video is loaded and ready.</summary>
    public bool rewardedVideoLoaded = true;
    public string rateUsURL;
    public string supportEmail;

    void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void initialize(bool userConsent)
    {
        Debug.Log("ConsoliAds.initialize(" + userConsent + ")");
    }

    public void ShowInterstitial(int sceneIndex)
    {
        Debug.Log("ConsoliAds.ShowInterstitial(" + sceneIndex + ")");
    }

    public void ShowBanner(int sceneIndex)
    {
        Debug.Log("ConsoliAds.ShowBanner(" + sceneIndex + ")");
    }

    public void HideBanner()
    {
        Debug.Log("ConsoliAds.HideBanner()");
    }

    public void hideAllAds()
    {
        Debug.Log("ConsoliAds.hideAllAds()");
    }

    public bool IsRewardedVideoAvailable(int sceneIndex)
    {
        return rewardedVideoLoaded;
    }

    public void ShowRewardedVideo(int sceneIndex)
    {
        Debug.Log("ConsoliAds.ShowRewardedVideo(" + sceneIndex + ")");
        onRewardedVideoAdShownEvent?.Invoke();
    }

    public string RateUsURL()
    {
        return rateUsURL;
    }

    public string SupportEmail()
    {
        return supportEmail;
    }

    internal static void Reset()
    {
        Instance = null;
        onRewardedVideoAdShownEvent = null;
    }
}

/// <summary>Ad placements, as LevelsManager passes them to showAd.</summary>
public static class CSAdType
{
    public const int INTERSTITIAL = 0;
    public const int BANNER = 1;
}
