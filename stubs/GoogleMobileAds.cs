// Stand-in for the Google Mobile Ads plug-in: no ad is fetched, each call prints what it was asked.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top, Bottom }

    public class AdSize
    {
        public static AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public Builder AddTestDevice(string deviceId) { return this; }
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class BannerView
    {
        private AdPosition position;

        public BannerView(string adUnitId, AdSize size, AdPosition position) { this.position = position; }

        public void LoadAd(AdRequest request) { Debug.Log("ads: banner loaded at " + position); }
        public void Show() { Debug.Log("ads: banner shown at " + position); }
        public void Hide() { Debug.Log("ads: banner hidden"); }
        public void Destroy() { Debug.Log("ads: banner at " + position + " destroyed"); }
    }

    public class InterstitialAd
    {
        private bool loaded;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request)
        {
            Debug.Log("ads: interstitial loaded");
            loaded = true;
        }
        public bool IsLoaded() { return loaded; }

        // A shown interstitial is used up until the next load.
        public void Show()
        {
            Debug.Log("ads: interstitial shown");
            loaded = false;
        }
    }
}
