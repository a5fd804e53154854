/*
 * Static helpers that gate ConsoliAds interstitials and banners on a persisted PlayerPrefs flag
 * named "RemoveAds", call static methods on an Android Java class for an exit dialog and a toast,
 * open the rating page and a feedback email, and send screen events to two analytics services.
 * removeAds writes the flag and hides what is on screen. showAd, showBanner and showExitAd read
 * the flag through areAdsRemoved before asking ConsoliAds.Instance to show anything.
 */
using UnityEngine;
using System;

public class ConsoliPELDERIXUtills
{
	/// <summary>
	/// Java class whose static methods showExitDialog and showToast are called through
	/// AndroidJavaClass.
	/// </summary>
	private static string fullClassName = "com.pelderix.consoligssutils.Utills";
	private static string mainActivityClassName = "com.unity3d.player.UnityPlayerNativeActivity";
    private static int panelViewPosition = 0;

	public static void showExitAd()
	{

		// The exit dialog is requested before the flag check, so it appears even when ads are
		// removed; only the interstitial at index 0 is gated.
		AndroidJavaClass pluginClass = new AndroidJavaClass (fullClassName);
		if (pluginClass != null) 
		{
			pluginClass.CallStatic ("showExitDialog");
		}

		if (!ConsoliPELDERIXUtills.areAdsRemoved ()) {
			ConsoliAds.Instance.ShowInterstitial (0);
		} 
				
		else {
			Debug.Log ("Ads Are Removed. No Ads will be Shown.");
		}
	}

	public static void removeAds()
	{
		// The flag persists across sessions, so every later gated call skips its ad, and ads
		// already on screen are hidden right away.
		PlayerPrefs.SetInt ("RemoveAds",1);
		ConsoliAds.Instance.hideAllAds ();
		ConsoliAds.Instance.HideBanner ();
	}

	private static bool areAdsRemoved()
	{
		// A missing key reads as 0, so a first run shows ads; only the exact value 1 counts as
		// removed.
		if (PlayerPrefs.GetInt ("RemoveAds",0)==1) {
			return true;
		} 

		return false;
	}

	public static void showAd(int index)
	{
		if (!ConsoliPELDERIXUtills.areAdsRemoved ()) {
            ConsoliAds.Instance.ShowInterstitial(index);
        } else {
			Debug.Log ("Ads Are Removed. No Ads will be Shown.");
		}
	}

	public static void showBanner()
	{	
            if (!areAdsRemoved())
            {
                ConsoliAds.Instance.ShowBanner(0);
            }


            else {
                Debug.Log("Ads Are Removed. Banner Ad will be Shown.");
            }
        }

        public static void hideBanner()
	{
		Debug.Log ("Hiding Banner in Utils.");
		ConsoliAds.Instance.HideBanner ();
	}

	public static void showRewardedVideo()
	{
		// Rewarded slot 4 is not gated by the RemoveAds flag; when no video is ready, the player
		// gets a native toast instead.
		if(ConsoliAds.Instance.IsRewardedVideoAvailable(4))
		{
			ConsoliAds.Instance.ShowRewardedVideo(4);
		}
		else
		{
			AndroidJavaClass pluginClass = new AndroidJavaClass (fullClassName);
			if (pluginClass != null) {
				pluginClass.CallStatic("showToast","No Video is Availble, Please Try Later.");
			}
		}
	}

	public static void openRateApp()
	{
		Application.OpenURL (ConsoliAds.Instance.RateUsURL());
	}

	public static void sendFeedbackEmail()
	{
		string title = "Please Type Your Feedback Below";
		string bodyTitle = "Issues With: " + Application.productName + " Platform: " + Application.platform;
			
		// Both parts are escaped before concatenation, so spaces or an "&" in the product name
		// cannot split the mailto query into extra fields.
		bodyTitle = MyEscapeURL(bodyTitle);
		title = MyEscapeURL(title);
						
		Application.OpenURL("mailto:"+ConsoliAds.Instance.SupportEmail()+"?subject=" + bodyTitle+"&body=" 
		                    + title);
	}

	public static string MyEscapeURL (string url)
	{
		// EscapeURL encodes spaces as "+", which mail clients show literally, so they become
		// "%20": "Issues With" becomes "Issues+With" and then "Issues%20With".
		return WWW.EscapeURL(url).Replace("+","%20");
	}

	public static void logScreen(string screenName)
	{
		try
		{
			// Each analytics call has its own try, so a failure in GameAnalytics still lets the
			// Unity Analytics event go out; the log lines print either way.
			try {
				GameAnalyticsSDK.GameAnalytics.NewDesignEvent (screenName, 1f); 
			}catch(Exception){}

			Debug.Log ("GAMEANALYTICS Loged"); 

			try {
				UnityEngine.Analytics.Analytics.CustomEvent (screenName, null);
			}catch(Exception){}

			Debug.Log ("UNITYANALYTICS Loged"); 
		}
		catch(Exception f)
		{
			Debug.Log ("Error While Loging Screen::" + f);
		}
	}

    public static void showPanelView(int WhatPosition)
    {
        try
        {
            // This only stores the value; nothing else in this class acts on it.
            panelViewPosition = WhatPosition;
        }
        catch (Exception)
        {

        }
    }

    public static void hidePanelView()
    {

    }

    private static void onKidozInitSuccess(string value)
    {

    }
   
}
