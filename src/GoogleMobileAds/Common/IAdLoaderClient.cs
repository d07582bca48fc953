using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    // Client for AdLoader that provides the interface for AdLoader to call the native SDK.
    public interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Results arrive only through the two events above, not a return value.
        /// </summary>
        void LoadAd(AdRequest request);
    }
}
