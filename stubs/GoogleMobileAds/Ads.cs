// Stand-in for the Google Mobile Ads SDK: a banner and an interstitial that load at once and print
// a line when shown; the event argument types are declarations only.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public class BannerView
    {
        readonly string adUnitId;
        bool loaded;

        public BannerView(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public void Show()
        {
            if (loaded)
            {
                Console.WriteLine("[ad] banner " + adUnitId);
            }
        }
    }

    /// <summary>
    /// A loaded interstitial shows once; another needs a new load.
    /// </summary>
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
            loaded = true;
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (loaded)
            {
                loaded = false;
                Console.WriteLine("[ad] interstitial " + adUnitId);
            }
        }
    }
}
