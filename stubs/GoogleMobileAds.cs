// Stand-in for the AdMob plug-in (GoogleMobileAds.Api); not AdMob. Ads are not fetched or drawn: a
// request loads at once, a shown interstitial is used up until the next LoadAd, and each banner or
// interstitial shown or hidden prints a line.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) => Console.WriteLine("AdMob initialized for " + appId);
    }

    public class AdSize
    {
        readonly string name;

        AdSize(string name)
        {
            this.name = name;
        }

        public static readonly AdSize Banner = new AdSize("Banner");
        public static readonly AdSize SmartBanner = new AdSize("SmartBanner");

        public override string ToString() => name;
    }

    public enum AdPosition
    {
        Top, Bottom, TopLeft
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
        readonly string adUnitId;
        readonly AdSize size;
        readonly AdPosition position;
        bool loaded;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.size = size;
            this.position = position;
        }

        /// <summary>
        /// This stub only marks the banner loaded and shows nothing. The real BannerView fetches an
        /// ad and displays it by itself once loaded, without a call to Show.
        /// </summary>
        public void LoadAd(AdRequest request) => loaded = true;

        public void Show()
        {
            if (loaded)
            {
                Console.WriteLine("Banner " + adUnitId + " " + size + " shown at " + position);
            }
        }

        public void Hide() => Console.WriteLine("Banner " + adUnitId + " hidden");
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            Console.WriteLine("Interstitial " + adUnitId + " requested");
            loaded = true;
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            Console.WriteLine("Interstitial " + adUnitId + " shown");
            loaded = false;
        }

        public void Destroy() => loaded = false;
    }

    public class RewardBasedVideoAd
    {
    }
}
