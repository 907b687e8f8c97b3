/*
 * Declares an ad size type that holds no data or behaviour.
 */
namespace GoogleMobileAds.Api {
    public class AdSize {
    }
}
