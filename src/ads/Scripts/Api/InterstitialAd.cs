/*
 * Wraps a native interstitial client: LoadAd, IsLoaded and Show are forwarded to it, and the
 * client reports back through the IAdListener methods, each of which raises the matching public
 * event with this ad as sender.
 */
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api {
    public class InterstitialAd : IAdListener {
        private IGoogleMobileAdsInterstitialClient client;

        public event EventHandler<EventArgs> AdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
        public event EventHandler<EventArgs> AdOpened;
        public event EventHandler<EventArgs> AdClosing;
        public event EventHandler<EventArgs> AdClosed;
        public event EventHandler<EventArgs> AdLeftApplication;

        // Creates an InterstitialAd.
        public InterstitialAd(string adUnitId) {
            // The client gets this ad as its listener before the ad unit is set, so every callback
            // it fires from then on reaches these events.
            client = new InterstitialClient(this);
            client.CreateInterstitialAd(adUnitId);
        }

        // Loads an InterstitialAd.
        public void LoadAd(AdRequest request) {
            client.LoadAd(request);
        }

        // Determines whether the InterstitialAd has loaded.
        public bool IsLoaded() {
            return client.IsLoaded();
        }

        // Shows the InterstitialAd.
        public void Show() {
            client.ShowInterstitial();
        }

        #region IAdListener implementation

        /// <summary>
        /// Implemented explicitly, so the callbacks are reachable only through IAdListener; with no
        /// handler subscribed, the null-conditional call does nothing.
        /// </summary>
        void IAdListener.FireAdLoaded() {
            AdLoaded?.Invoke(this, EventArgs.Empty);
        }

        void IAdListener.FireAdFailedToLoad(string message) {
            // Each failure gets new event args that carry the client's message.
            AdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = message });
        }

        void IAdListener.FireAdOpened() {
            AdOpened?.Invoke(this, EventArgs.Empty);
        }

        void IAdListener.FireAdClosing() {
            AdClosing?.Invoke(this, EventArgs.Empty);
        }

        void IAdListener.FireAdClosed() {
            AdClosed?.Invoke(this, EventArgs.Empty);
        }

        void IAdListener.FireAdLeftApplication() {
            AdLeftApplication?.Invoke(this, EventArgs.Empty);
        }

        #endregion
    }
}
