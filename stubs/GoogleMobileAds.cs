// Stand-in for the Google Mobile Ads plug-in, an ad service that can't be reached here: a loaded
// interstitial is shown by printing its ad unit id, once.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }
    public enum AdPosition { Top }
    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }
        public void LoadAd(AdRequest request) { }
    }
    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;
        public void LoadAd(AdRequest request) => loaded = true;
        public bool IsLoaded() => loaded;
        public void Destroy() => loaded = false;
        public void Show()
        {
            if (loaded)
                Console.WriteLine("interstitial ad shown: " + adUnitId);
            loaded = false;
        }
    }
}
