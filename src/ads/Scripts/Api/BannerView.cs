/*
 * Declares a banner ad view type with no members or behaviour.
 */
namespace GoogleMobileAds.Api {
    public class BannerView {
    }
}
