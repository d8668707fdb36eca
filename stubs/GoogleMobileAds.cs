// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api), with no network: a requested ad
// loads at once, unless offline is set, and showing one prints it and raises its opening and closing
// events.
// AdFailedToLoadEventArgs is the plug-in's own source, in src/.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) { }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static AdSize SmartBanner => new AdSize(0, 0);
        public AdSize(int width, int height) { }
    }

    public enum AdPosition { Top, Bottom }

    public class Reward : EventArgs
    {
        public string Type;
        public double Amount;
    }

    // What the plug-in's ad kinds share here: loading, showing and their events.
    public class AdUnit
    {
        readonly string kind;
        bool loaded;

        // Set by a test's own call: every load then fails, as with no network.
        public static bool offline;

        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        protected AdUnit(string kind) => this.kind = kind;

        public void LoadAd(AdRequest request)
        {
            if (offline)
            {
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No network" });
                return;
            }
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Console.WriteLine("ad: AdMob " + kind);
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            Watched();
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void Watched() { }

        public void Destroy() => loaded = false;
    }

    public class BannerView : AdUnit
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base("banner") { }
    }

    public class InterstitialAd : AdUnit
    {
        public InterstitialAd(string adUnitId) : base("interstitial") { }
    }

    public class NativeExpressAdView : AdUnit
    {
        public NativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position) : base("native express ad") { }
    }

    public class RewardBasedVideoAd : AdUnit
    {
        public static RewardBasedVideoAd Instance = new RewardBasedVideoAd();

        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;

        RewardBasedVideoAd() : base("rewarded video") { }

        public void LoadAd(AdRequest request, string adUnitId) => LoadAd(request);

        protected override void Watched()
        {
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            OnAdRewarded?.Invoke(this, new Reward { Type = "reward", Amount = 1 });
        }
    }
}
