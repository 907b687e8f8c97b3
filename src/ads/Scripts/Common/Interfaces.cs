using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
    // This is the ad callback event listener.
    internal interface IAdListener {
        /// <summary>
        /// A platform client calls these to raise each ad lifecycle event. FireAdFailedToLoad
        /// carries the failure message.
        /// </summary>
        void FireAdLoaded();
        void FireAdFailedToLoad(string message);
        void FireAdOpened();
        void FireAdClosing();
        void FireAdClosed();
        void FireAdLeftApplication();
    }

    // This is the client interface for banner views
    // It should represent the native DFP client api and the native AdListener api.
    // These methods will be called by the actual banners each to perform on their platform.
    internal interface IGoogleMobileAdsBannerClient {
        /// <summary>
        /// Banner lifecycle: create with a unit id, size and edge, then load, show or hide, and
        /// finally destroy.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);
        void LoadAd(AdRequest request);
        void ShowBannerView();
        void HideBannerView();
        void DestroyBannerView();
    }

    // This is the client interface for interstitials
    // It should represent the native DFP client api and the native AdListener api.
    // These methods will be called by the actual interstitial each to perform on their platform.
    internal interface IGoogleMobileAdsInterstitialClient {
        /// <summary>
        /// Interstitial lifecycle. IsLoaded lets callers check readiness before calling
        /// ShowInterstitial.
        /// </summary>
        void CreateInterstitialAd(string adUnitId);
        void LoadAd(AdRequest request);
        bool IsLoaded();
        void ShowInterstitial();
        void DestroyInterstitial();
    }
}
