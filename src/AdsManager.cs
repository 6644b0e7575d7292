/*
 * Keeps one ad controller alive across scenes and drives two ad services through it: AdMob,
 * through the admob plugin, for banners, interstitials, native banners and rewarded video, and
 * Unity Ads for plain and rewarded video. Awake claims the static instanceRef and sets up AdMob
 * from the inspector flags. Start starts Unity Ads and checks the release date against the clock.
 * Other scripts call the public show and hide methods through instanceRef. The event handlers
 * reload interstitials and rewarded videos after they close, so the next show call finds one
 * ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;

  public class AdsManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake; later copies destroy themselves, so this refers to the
    /// surviving object.
    /// </summary>
    public static AdsManager instanceRef;
    admob.Admob ad;

    public bool useBanner;
    public string banner_id;
    public bool isSmartBanner;
    public bool bannerOnTop;
    public bool useInterstitial;
    public string interstitial_id;
    public bool useNativeAd;
    public string nativeAd_id;
    public int nativeAdWidth = 320;
    public int nativeAdHeight = 360;
    public bool useRewardedVideo;
    public string rewardedvideo_id;
    public bool testAds;

    public string unityID;
    /// <summary>
    /// Static, so other scripts can read it without the instance; it is written only in Start and
    /// stays false until then.
    /// </summary>
    public static bool datePassed;

    public int day;
    public int month;
    public int year;

    /// <summary>
    /// Built in OnEnable from year, month and day, which must form a valid date, or the DateTime
    /// constructor throws, as with their default of zero.
    /// </summary>
    private System.DateTime releaseDate;

    void OnEnable()
    {
        releaseDate = new System.DateTime(year, month, day);
    }
    void Awake()
    {
        // Only the first instance survives; DontDestroyOnLoad keeps it across scene loads, so a
        // copy in a later scene does not add a second set of handlers.
        if (instanceRef == null)
        {
            instanceRef = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            DestroyImmediate(gameObject);
            return;
        }
        ad = admob.Admob.Instance();

        // Set before the first ad requests, so they are test ads too.
        if (testAds)
        {
            ad.setTesting(true);
        }
        else
        {
            ad.setTesting(false);
        }

        // Both the banner id and the interstitial id go to this one init call; rewarded video and
        // native ads pass their ids in their own calls.
        if (useBanner || useInterstitial)
        {
            ad.initAdmob(banner_id, interstitial_id);
        }

        if (useBanner)
        {
            ad.bannerEventHandler += onBannerEvent;
        }

        if (useInterstitial)
        {
            ad.loadInterstitial();
            ad.interstitialEventHandler += onInterstitialEvent;
        }



        if (useRewardedVideo)
        {
            ad.loadRewardedVideo(rewardedvideo_id);
            ad.rewardedVideoEventHandler += onRewardedVideoEvent;
        }

        if (useNativeAd)
        {
            ad.nativeBannerEventHandler += onNativeBannerEvent;
        }

    }

    // Start is called before the first frame update
    void Start()
    {
        // DateTime.Now is local time, so the flag turns true from local midnight of the release
        // day.
        if (releaseDate <= System.DateTime.Now)
        {
            datePassed = true;
        }
        else
        {
            datePassed = false;
        }
        // False here turns off Unity Ads test mode, whatever the testAds flag used for AdMob says.
        Advertisement.Initialize(unityID, false);
    }

    public void ShowUnityAd()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }

    public void ShowInterstitial()
    {
        if (ad.isInterstitialReady())
        {
                ad.showInterstitial();
        }
    }

    public void showAdmobRewardVideo()
    {
        if (ad.isRewardedVideoReady())
        {
            ad.showRewardedVideo();
        }
    }

    /// <summary>
    /// Picks one of four size and position pairs; each uses the name defaultBanner, which
    /// HideBanner removes.
    /// </summary>
    public void ShowBanner()
    {
        if (isSmartBanner)
        {
            if (bannerOnTop)
            {
                ad.showBannerRelative(admob.AdSize.SmartBanner, admob.AdPosition.TOP_CENTER, 0, "defaultBanner");
            }
            else
            {
                ad.showBannerRelative(admob.AdSize.SmartBanner, admob.AdPosition.BOTTOM_CENTER, 0, "defaultBanner");
            }
        }
        else
        {
            if (bannerOnTop)
            {
                ad.showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_CENTER, 0, "defaultBanner");
            }
            else
            {
                ad.showBannerRelative(admob.AdSize.Banner, admob.AdPosition.BOTTOM_CENTER, 0, "defaultBanner");
            }
        }
    }

    public void HideBanner()
    {
        ad.removeBanner("defaultBanner");
    }

    /// <summary>
    /// Places the native ad at the top left with no margin, under the name defaultNativeBanner that
    /// hideAdmobNative removes.
    /// </summary>
    public void showAdmobNative()
    {
        //AdSize size, adPosition, margin, adUnitID, bannerID    
        ad.showNativeBannerRelative(new admob.AdSize(nativeAdWidth, nativeAdHeight), admob.AdPosition.TOP_LEFT, 0, nativeAd_id, "defaultNativeBanner" );
    }

    public void hideAdmobNative()
    {
        ad.removeNativeBanner("defaultNativeBanner");
    }

    void onInterstitialEvent(string eventName, string msg)
    {
        Debug.Log("handler onAdmobEvent---" + eventName + "   " + msg);
        // Reloading on each close keeps an interstitial loading for the next ShowInterstitial
        // call.
        if (eventName == admob.AdmobEvent.onAdClosed)
        {
            ad.loadInterstitial();
        }
    }

    void onBannerEvent(string eventName, string msg)
    {
        Debug.Log("handler onAdmobBannerEvent---" + eventName + "   " + msg);
    }

    void onRewardedVideoEvent(string eventName, string msg)
    {
        Debug.Log("handler onRewardedVideoEvent---" + eventName + "  rewarded: " + msg);
        if (eventName == admob.AdmobEvent.onAdClosed)
        {
            // Reloads once the video closes, rewarded or closed early.
            ad.loadRewardedVideo(rewardedvideo_id);
        }
    }

    void onNativeBannerEvent(string eventName, string msg)
    {
        Debug.Log("handler onAdmobNativeBannerEvent---" + eventName + "   " + msg);
    }

    // Implement a function for showing a rewarded video ad:
    public void ShowVideoAd()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = AdCallbackhanler;

        // Checks the rewardedVideo placement, not the default one used by ShowUnityAd; if nothing
        // is ready, no callback fires.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo", options);
        }
    }

    // Implement AdCallbackhanler() to respond to different ad outcomes: 
    void AdCallbackhanler(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("Ad Finished. Rewarding player...");

                //This is for Video Ad
                if (Application.loadedLevel == 3)
                {
                    // Scene index 3 takes the reward message on GameManager, other scenes on
                    // MainCamera; the named object must exist, or Find returns null and
                    // SendMessage throws.
                    GameObject.Find("GameManager").SendMessage("videoWatched");
                }
                else
                {
                    GameObject.Find("MainCamera").SendMessage("videoWatched");
                }
                break;
            case ShowResult.Skipped:
                Debug.Log("Ad Skipped");
                break;
            case ShowResult.Failed:
                Debug.Log("Ad failed");
                break;
        }
    }
}
