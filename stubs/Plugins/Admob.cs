// Stand-in for the AdMob Unity plug-in (admob.Admob): loads always succeed, shown ads are printed.
using UnityEngine;

namespace admob {
    /// <summary>
    /// One shared Admob object tracks a banner flag and two ready flags: a load sets a ready flag,
    /// a show clears it, and only a rewarded video raises events, through
    /// rewardedVideoEventHandler.
    /// </summary>
    public delegate void AdmobEventHandler(string eventName, string msg);

    public class AdSize {
        public static AdSize SmartBanner = new AdSize();
    }

    public class AdPosition {
        public const int TOP_LEFT = 1;
        public const int TOP_CENTER = 2;
        public const int TOP_RIGHT = 3;
        public const int MIDDLE_LEFT = 4;
        public const int MIDDLE_CENTER = 5;
        public const int MIDDLE_RIGHT = 6;
        public const int BOTTOM_LEFT = 7;
        public const int BOTTOM_CENTER = 8;
        public const int BOTTOM_RIGHT = 9;
    }

    public class AdmobEvent {
        public const string onAdLoaded = "onAdLoaded";
        public const string onAdFailedToLoad = "onAdFailedToLoad";
        public const string onAdOpened = "onAdOpened";
        public const string onAdClosed = "onAdClosed";
        public const string onAdLeftApplication = "onAdLeftApplication";
        public const string onRewarded = "onRewarded";
        public const string onRewardedVideoStarted = "onRewardedVideoStarted";
    }

    public class Admob : IAdmobListener {
        static Admob instance;

        public event AdmobEventHandler rewardedVideoEventHandler;

        bool interstitialReady;
        bool rewardedVideoReady;

        /// <summary>Whether a banner is on screen.</summary>
        public bool bannerShown { get; private set; }

        public static Admob Instance() {
            if (instance == null) {
                instance = new Admob();
            }
            return instance;
        }

        /// <summary>Host-facing, for tests: forgets the instance, its loaded ads and its subscribers.</summary>
        public static void Reset() {
            instance = null;
        }

        /// <summary>
        /// Ignores both IDs and does nothing, where the plug-in sets up its ad units with them.
        /// </summary>
        public void initAdmob(string bannerID, string fullID) {
        }

        public void showBannerRelative(AdSize size, int position, int marginY, string instanceName) {
            if (!bannerShown) {
                bannerShown = true;
                Debug.Log("[ad] banner shown");
            }
        }

        public void removeBanner(string instanceName) {
            removeAllBanner();
        }

        public void removeAllBanner() {
            if (bannerShown) {
                bannerShown = false;
                Debug.Log("[ad] banner removed");
            }
        }

        public void loadInterstitial() {
            // This stub is ready at once and never fails, unlike the plug-in, which loads over the
            // network and can report onAdFailedToLoad.
            interstitialReady = true;
        }

        public bool isInterstitialReady() {
            return interstitialReady;
        }

        public void showInterstitial() {
            if (interstitialReady) {
                interstitialReady = false;
                Debug.Log("[ad] interstitial shown");
            }
        }

        public void loadRewardedVideo(string id) {
            rewardedVideoReady = true;
        }

        public bool isRewardedVideoReady() {
            return rewardedVideoReady;
        }

        /// <summary>
        /// The reward and the close come on the next frame, never inside this call.
        /// </summary>
        public void showRewardedVideo() {
            if (rewardedVideoReady) {
                rewardedVideoReady = false;
                Debug.Log("[ad] rewarded video shown");
                UnityHost.Later(() => {
                    onAdmobEvent("rewardedVideo", AdmobEvent.onRewarded, "");
                    onAdmobEvent("rewardedVideo", AdmobEvent.onAdClosed, "");
                });
            }
        }

        /// <summary>
        /// Where the plug-in delivers its events; rewarded-video events go to
        /// rewardedVideoEventHandler.
        /// </summary>
        public void onAdmobEvent(string adtype, string eventName, string paramString) {
            if (adtype == "rewardedVideo" && rewardedVideoEventHandler != null) {
                rewardedVideoEventHandler(eventName, paramString);
            }
        }
    }
}
