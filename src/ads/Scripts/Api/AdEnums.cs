/*
 * Choices for ad placement and user gender in the ads API.
 */
namespace GoogleMobileAds.Api {
    public enum AdPosition {
        Top,
        Bottom
    };

    public enum Gender {
        Unknown,
        Male,
        Female
    };
}
