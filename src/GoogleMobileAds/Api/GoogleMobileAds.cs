/*
 * Enums used on ad requests: the kind of native ad to load, and the gender value a request can
 * carry.
 */
namespace GoogleMobileAds.Api
{
    // Enum overview:
    // https://developers.google.com/mobile-ads-sdk/docs/dfp/fundamentals

    // Enum defining types of Native Ads.
    public enum NativeAdType
    {
        CustomTemplate
    }

    // Gender values that can be passed in on an ad request.
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }
}
