// Stand-in for GoogleMobileAds.Api, the AdMob SDK. An ad loads at the end of the frame, as the SDK
// answers later; AdRequest.NoFill, set by a test, makes every load fail instead. A shown
// interstitial is used up, and its closed event fires as a viewer closes it.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public static bool NoFill;

        public class Builder { public AdRequest Build() { return new AdRequest(); } }
    }

    public class AdSize { public static readonly AdSize SmartBanner = new AdSize(); }

    public enum AdPosition { Top }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;
        public event EventHandler<EventArgs> OnAdLoaded, OnAdFailedToLoad, OnAdClosed;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            Host.Later(() =>
            {
                if (AdRequest.NoFill) { OnAdFailedToLoad?.Invoke(this, EventArgs.Empty); return; }
                loaded = true;
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            });
        }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Console.WriteLine("[AdMob] showing interstitial " + adUnitId);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy() { loaded = false; }
    }

    public class BannerView
    {
        readonly string adUnitId;
        bool loaded;
        public event EventHandler<EventArgs> OnAdFailedToLoad;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            Host.Later(() =>
            {
                if (AdRequest.NoFill) OnAdFailedToLoad?.Invoke(this, EventArgs.Empty);
                else loaded = true;
            });
        }

        public void Show() { if (loaded) Console.WriteLine("[AdMob] showing banner " + adUnitId); }
        public void Hide() { if (loaded) Console.WriteLine("[AdMob] hiding banner " + adUnitId); }
        public void Destroy() { loaded = false; }
    }
}
