/*
 * Wraps the admob plugin in static calls so any script can show banners, interstitials and
 * rewarded videos. Start reads a stored ad frequency, initializes the plugin with one set of unit
 * IDs on Android and another elsewhere, preloads a rewarded video and shows the banner.
 * ShowBanner, RequestRewardedAd, LoadInterstitial and IsInterstitialReady each check the stored
 * no-ad flag first, and only a value of 0 lets them act.
 */
using UnityEngine;

public class AdManager : MonoBehaviour {

	public static int  currentCount;
    /// <summary>
    /// Stays at 2 unless Start finds a nonzero stored frequency.
    /// </summary>
    public static int adFrequency = 2 ;

    void Start ()
    {
        // A stored 0 is treated as unset, so the default of 2 is kept.
        if(PlayerPrefsManager.GetAdFrequency() != 0)
        {
            adFrequency = PlayerPrefsManager.GetAdFrequency();
        }

	    if (Application.platform == RuntimePlatform.Android) 
	    {
		    admob.Admob.Instance().initAdmob("ANDROID_BANNER_AD_UNIT_ID", "ANDROID_INTERSTITIAL_AD_UNIT_ID");
		    admob.Admob.Instance().loadRewardedVideo("ANDROID_REWARDED_AD_UNIT_ID");
	    }
	    else 
	    {
		    admob.Admob.Instance().initAdmob("OTHER_BANNER_AD_UNIT_ID", "OTHER_INTERSTITIAL_AD_UNIT_ID");
		    admob.Admob.Instance().loadRewardedVideo("OTHER_REWARDED_AD_UNIT_ID");
	    }
        ShowBanner();
    }

    public static void ShowBanner()
    {
       	if (PlayerPrefsManager.GetNoAdMode () == 0) 
		{
	    	admob.Admob.Instance().showBannerRelative(admob.AdSize.SmartBanner, admob.AdPosition.BOTTOM_CENTER, 0, "defaultBanner");
        }
    }

   public static void HideBanner()
   {
	   // The named banner is removed first, then any remaining banners.
	   admob.Admob.Instance().removeBanner("defaultBanner");
       admob.Admob.Instance().removeAllBanner();
    }

    public static void RequestRewardedAd()
    {
    	if (PlayerPrefsManager.GetNoAdMode () == 0) 
        {
		    if (Application.platform == RuntimePlatform.Android) 
		    {
			    admob.Admob.Instance().loadRewardedVideo("ANDROID_REWARDED_AD_UNIT_ID");
		    }
		    else 
		    {
			    admob.Admob.Instance().loadRewardedVideo("OTHER_REWARDED_AD_UNIT_ID");
		    }
        }
    }

	public static void LoadInterstitial()
	{
    	// A load is skipped when IsInterstitialReady is true; because that check also needs level
    	// above 5, at level 5 or below loadInterstitial is called on every call.
    	if (PlayerPrefsManager.GetNoAdMode () == 0 && !IsInterstitialReady())
        {
    	    admob.Admob.Instance().loadInterstitial();
        }
	}


	public static bool IsInterstitialReady()
	{
        // True only when the plugin has an interstitial loaded, the stored level is 6 or more, and
        // no-ad mode is 0.
        if (admob.Admob.Instance().isInterstitialReady() && PlayerPrefsManager.GetLevel() > 5 && PlayerPrefsManager.GetNoAdMode() == 0) {
			return true;
		}
		else{
			return false;
		}
	}

	/// <summary>
	/// No level or no-ad check happens here; those live in IsInterstitialReady.
	/// </summary>
	public static void ShowInterstitial()
	{
			admob.Admob.Instance().showInterstitial();
	}


	public static bool IsRewardedVideoReady()
	{
		return admob.Admob.Instance().isRewardedVideoReady();
	}

	public static void ShowRewardedVideo()
	{
		admob.Admob.Instance().showRewardedVideo();
	}



    // Update is called once per frame
    void Update () {
    
    }




}
