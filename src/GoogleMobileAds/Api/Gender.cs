/*
 * Gender values for the mobile ads API, with Unknown as 0.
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
