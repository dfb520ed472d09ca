// Plain stand-in for the mobile ads plug-in, with no network: each ad shown or hidden prints one
// line; a requested rewarded video loads at once, and showing it raises its opening, started,
// rewarded and closed events in that order.
using System;

namespace GoogleMobileAds
{
    // The plug-in's entry point: the game imports the namespace but calls none of it.
    public static class MobileAds { }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public enum AdSize { SmartBanner }
    public enum AdPosition { Bottom }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; private set; } = new RewardBasedVideoAd();
        bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            // Loads at once and never fails, unlike the plug-in, which fetches the ad over the
            // network and may raise OnAdFailedToLoad.
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Console.WriteLine("ad shown: rewarded video");
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            // The reward is fixed at one "coins", whatever the ad unit is set to give.
            OnAdRewarded?.Invoke(this, new Reward { Type = "coins", Amount = 1 });
            OnAdClosed?.Invoke(this, EventArgs.Empty);
            Console.WriteLine("ad hidden: rewarded video");
        }
    }

    public class InterstitialAd
    {
        bool loaded;
        public InterstitialAd(string adUnitId) { }
        public void LoadAd(AdRequest request) => loaded = true;
        public void Show()
        {
            if (loaded) Console.WriteLine("ad shown: interstitial");
        }
        public void Destroy() => loaded = false;
    }

    public class BannerView
    {
        bool shown;
        public BannerView(string adUnitId, AdSize size, AdPosition position) { }
        /// <summary>
        /// Ignored: this banner shows only on Show, while the plug-in's banner appears once it has
        /// loaded.
        /// </summary>
        public void LoadAd(AdRequest request) { }
        public void Show()
        {
            shown = true;
            Console.WriteLine("ad shown: banner");
        }
        public void Hide()
        {
            if (shown) Console.WriteLine("ad hidden: banner");
            shown = false;
        }
        public void Destroy() => shown = false;
    }
}
