/*
 * Gender values in the GoogleMobileAds API: unknown, male or female.
 */
namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }
}
