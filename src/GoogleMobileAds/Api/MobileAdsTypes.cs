/*
 * Declares ad-targeting enums and the client interfaces for an ad loader and a custom native
 * template ad. The loader starts work with LoadAd and reports success or failure through its two
 * events. The template client reads text and image assets by key and records clicks and
 * impressions.
 */
using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown = 0,
        Male = 1,
        Female = 2,
    }

    public enum NativeAdType
    {
        CustomTemplate = 0,
    }
}

namespace GoogleMobileAds.Common
{
    public interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;
        void LoadAd(AdRequest request);
    }

    public interface ICustomNativeTemplateClient
    {
        string GetTemplateId();
        byte[] GetImageByteArray(string key);
        List<string> GetAvailableAssetNames();
        string GetText(string key);
        void PerformClick(string assetName);
        void RecordImpression();
    }
}
