// Stand-in for the ad network: the native interstitial client behind the Google Mobile Ads plugin.
// An ad loads at once and is shown as a line on standard output; no network is reached.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
    internal class InterstitialClient : IGoogleMobileAdsInterstitialClient {
        private IAdListener listener;
        private string adUnitId;
        private bool loaded;

        public InterstitialClient(IAdListener listener) {
            this.listener = listener;
        }

        public void CreateInterstitialAd(string adUnitId) {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request) {
            // Fires AdLoaded at once, unlike the plugin, which loads asynchronously.
            loaded = true;
            listener.FireAdLoaded();
        }

        public bool IsLoaded() {
            return loaded;
        }

        public void ShowInterstitial() {
            Console.WriteLine("Interstitial ad " + adUnitId + " shown.");
            loaded = false;
            listener.FireAdOpened();
            listener.FireAdClosing();
            listener.FireAdClosed();
        }

        public void DestroyInterstitial() {
            loaded = false;
        }
    }
}
