using GoogleMobileAds.Api;
using UnityEngine;

public class AdmobControl : SingletonParent<AdmobControl>
{
    public string idBanner = "ADMOB_BANNER_ID_PLACEHOLDER";
    public string idInterstitial = "ADMOB_INTERSTITIAL_ID_PLACEHOLDER";
    private BannerView bannerView;
    private InterstitialAd interstitial;

    public void ShowBanner()
    {
        if (bannerView == null)
        {
            bannerView = new BannerView(idBanner);
            bannerView.LoadAd(new AdRequest());
        }
        bannerView.Show();
    }

    public void RequestInterstitial()
    {
        interstitial = new InterstitialAd(idInterstitial);
        interstitial.LoadAd(new AdRequest());
    }

    /// <summary>
    /// Shows only an interstitial that RequestInterstitial has loaded.
    /// </summary>
    public void ShowInterstitial()
    {
        if (interstitial != null && interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }
}
