/*
 * Runs the ad scripts through typed commands and checks what they print or keep. The first test
 * follows the one ads object across scene loads. The others place extra scripts through Start's
 * callback and read the lines captured by Printing, which clears the capture before each batch of
 * commands.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Scenes;

public class AdsTests : GameTest
{
    [Fact]
    public void AdsManagerKeepsTheFirstInstanceAcrossScenes()
    {
        Start();
        // Kept so it can be compared with the ads object that remains after a level and a return
        // home.
        var first = AdsManager.instanceRef;

        PlayLevel(1);
        Do("GameManager home");

        Assert.Single(Engine.Objects, o => o.name == "Ads");
        Assert.Same(first, AdsManager.instanceRef);
        // A destroyed Unity object converts to false, so this also checks that the first instance
        // was never destroyed.
        Assert.True(first);
    }

    [Fact]
    public void AdMobShowsBannersAndReloadsInterstitialAndRewardedVideoAfterUse()
    {
        Start();
        AdsManager.instanceRef.isSmartBanner = true;
        AdsManager.instanceRef.bannerOnTop = true;

        string printed = Printing("Ads ShowBanner", "Ads HideBanner", "Ads showAdmobNative", "Ads hideAdmobNative");
        Assert.Contains("shows banner defaultBanner smart at TOP_CENTER", printed);
        Assert.Contains("removes banner defaultBanner", printed);
        Assert.Contains("shows native banner defaultNativeBanner 320x360 at TOP_LEFT", printed);
        Assert.Contains("removes native banner defaultNativeBanner", printed);

        printed = Printing("Ads ShowInterstitial", "Ads ShowInterstitial", "Ads showAdmobRewardVideo", "Ads showAdmobRewardVideo");
        // Two matching lines for two calls show that each interstitial is loaded again after it is
        // shown.
        Assert.Equal(2, printed.Split('\n').Count(line => line.Contains("shows an interstitial")));
        Assert.Equal(2, printed.Split('\n').Count(line => line.Contains("shows a rewarded video")));

        // Closing the video before its reward must still leave a new video ready for the next
        // call.
        admob.Admob.Instance().closeBeforeReward = true;
        printed = Printing("Ads showAdmobRewardVideo", "Ads showAdmobRewardVideo");
        Assert.Equal(2, printed.Split('\n').Count(line => line.Contains("shows a rewarded video")));
    }

    [Fact]
    public void UnityAdsShowAdAndRewardedButton()
    {
        Start(scene =>
        {
            if (scene == 0)
            {
                // NoAds starts hidden and must stay hidden after the rewarded button's video.
                Add<UnityAdsRewared>("RewardButton").NoAdsObject = Blank("NoAds", false);
            }
        });

        string printed = Printing("Ads ShowUnityAd", "RewardButton ShowAd");

        Assert.Contains("Unity Ads shows video", printed);
        Assert.Contains("Unity Ads shows rewardedVideo", printed);
        Assert.False(Shown("NoAds"));
    }
}
