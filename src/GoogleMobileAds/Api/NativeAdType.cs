namespace GoogleMobileAds.Api
{

    /// <summary>
    /// Controls the types of native ads requested.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// An custom native ad.
        /// </summary>
        CustomTemplate
    }
}
