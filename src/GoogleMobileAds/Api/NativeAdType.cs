namespace GoogleMobileAds.Api
{
    using GoogleMobileAds.Common;

    /// <summary>
    /// Represents a native ad format that is rendered with the assets provided by the
    /// Google Mobile Ads SDK in an ad template defined in the DFP UI.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Native ad that is rendered with the assets provided by the Google Mobile Ads SDK in an ad
        /// template defined in the DFP UI.
        /// </summary>
        CustomTemplate,
    }
}
