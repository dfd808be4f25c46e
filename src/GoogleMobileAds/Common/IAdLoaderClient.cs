/*
 * Contract that a platform-specific native ad loader implements: LoadAd starts a request, and its
 * outcome is reported through one of the two events below.
 */
namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    // Client interface for a native ad loader.
    public interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Begins the process of loading an ad. When the ad has finished loading,
        // an OnCustomNativeLoaded event will be sent to subscribers if the ad was received
        // successfully. Otherwise, OnAdFailedToLoad will be invoked.
        void LoadAd(AdRequest request);
    }
}
