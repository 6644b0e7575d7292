// Stand-in for the AdMob plugin's C# API (admob): no network. It prints what it shows and removes; an
// ad is ready from its load until it is shown, and showing one raises its events through the handlers
// (a rewarded video: its reward, then its close).
using System;

namespace admob
{
    public delegate void AdmobEventHandler(string eventName, string msg);

    public static class AdmobEvent
    {
        public const string onAdClosed = "onAdClosed";
        public const string onRewarded = "onRewarded";
    }

    public enum AdPosition
    {
        TOP_CENTER,
        BOTTOM_CENTER,
        TOP_LEFT
    }

    public class AdSize
    {
        public readonly int width, height;

        public AdSize(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public static readonly AdSize Banner = new AdSize(320, 50);
        /// <summary>As wide as the screen, its height fitted to it (0 by 0 here).</summary>
        public static readonly AdSize SmartBanner = new AdSize(0, 0);

        public override string ToString() => width == 0 ? "smart" : width + "x" + height;
    }

    public class Admob
    {
        static Admob instance;
        bool testing, interstitialReady, rewardedVideoReady;

        public event AdmobEventHandler bannerEventHandler, interstitialEventHandler, rewardedVideoEventHandler, nativeBannerEventHandler;

        public static Admob Instance() => instance ??= new Admob();

        public void initAdmob(string bannerId, string interstitialId)
        {
        }

        public void setTesting(bool value)
        {
            testing = value;
            Console.WriteLine("AdMob test mode " + (value ? "on" : "off"));
        }

        public void loadInterstitial() => interstitialReady = true;

        public bool isInterstitialReady() => interstitialReady;

        public void showInterstitial()
        {
            interstitialReady = false;
            Print("shows an interstitial");
            interstitialEventHandler?.Invoke(AdmobEvent.onAdClosed, "");
        }

        public void loadRewardedVideo(string id) => rewardedVideoReady = true;

        public bool isRewardedVideoReady() => rewardedVideoReady;

        /// <summary>Set by a test: the next rewarded video is closed before its reward.</summary>
        public bool closeBeforeReward;

        public void showRewardedVideo()
        {
            rewardedVideoReady = false;
            Print("shows a rewarded video");
            if (!closeBeforeReward)
            {
                rewardedVideoEventHandler?.Invoke(AdmobEvent.onRewarded, "1");
            }
            closeBeforeReward = false;
            rewardedVideoEventHandler?.Invoke(AdmobEvent.onAdClosed, "");
        }

        public void showBannerRelative(AdSize size, AdPosition position, int marginY, string instanceName)
        {
            Print("shows banner " + instanceName + " " + size + " at " + position);
            bannerEventHandler?.Invoke("onAdLoaded", instanceName);
        }

        public void removeBanner(string instanceName) => Print("removes banner " + instanceName);

        public void showNativeBannerRelative(AdSize size, AdPosition position, int marginY, string nativeId, string instanceName)
        {
            Print("shows native banner " + instanceName + " " + size + " at " + position);
            nativeBannerEventHandler?.Invoke("onAdLoaded", instanceName);
        }

        public void removeNativeBanner(string instanceName) => Print("removes native banner " + instanceName);

        void Print(string what) => Console.WriteLine("AdMob " + (testing ? "(test) " : "") + what);
    }
}
