/*
 * Native ad kinds; CustomTemplate is the only value declared.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate
    }
}
