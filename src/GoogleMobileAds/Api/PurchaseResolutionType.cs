/*
 * Outcomes a purchase can be resolved with, from Failure at 0 to InvalidProduct at 3.
 */
namespace GoogleMobileAds.Api
{
    public enum PurchaseResolutionType
    {
        Failure,
        Success,
        Cancelled,
        InvalidProduct
    }
}
