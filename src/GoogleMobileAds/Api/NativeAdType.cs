/*
 * Native ad formats; CustomTemplate is the only member declared.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate
    }
}
