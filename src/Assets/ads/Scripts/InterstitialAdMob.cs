/*
 * Loads a Google Mobile Ads interstitial once in Start, then checks it every frame until it
 * reports loaded, shows it and stops checking through showad. Each interstitial event is wired to
 * a handler that only prints a log line; the banner handlers also only print.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class InterstitialAdMob : MonoBehaviour 
{
	private BannerView bannerView;
	private InterstitialAd interstitial;
	/// <summary>
	/// Stays 0 until Show is called; until the ad loads, every frame prints the not-ready message.
	/// </summary>
	private int showad;

	// Use this for initialization
	void Start () 
	{
		showad = 0;
		RequestInterstitial();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(showad == 0)
		{
			ShowInterstitial();
		}
	}

	private void RequestInterstitial()
	{
		string adUnitId = "ca-app-pub-0000000000000000/0000000000";
		
		// Initialize an InterstitialAd.
		this.interstitial = new InterstitialAd(adUnitId);
		// Register for ad events.
		this.interstitial.AdLoaded += HandleInterstitialLoaded;
		// A load failure is only logged. Nothing requests the ad again, so Update keeps checking
		// and logging every frame.
		this.interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		this.interstitial.AdOpened += HandleInterstitialOpened;
		this.interstitial.AdClosing += HandleInterstitialClosing;
		this.interstitial.AdClosed += HandleInterstitialClosed;
		this.interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
		// Load an interstitial ad.
		this.interstitial.LoadAd(createAdRequest());
	}


	// Returns an ad request.
	private AdRequest createAdRequest()
	{
		// An empty builder gives a request with no targeting options.
		return new AdRequest.Builder ().Build ();
	}

	private void ShowInterstitial()
	{
		if (this.interstitial.IsLoaded())
		{
			this.interstitial.Show();
			// Set only after Show, so this component shows the interstitial once.
			showad = 1;
		}
		else
		{
			print("Interstitial is not ready yet.");
		}
	}
	
	
	#region Banner callback handlers
	
	/// <summary>
	/// The banner callbacks only print which event arrived.
	/// </summary>
	public void HandleAdLoaded(object sender, System.EventArgs args)
	{
		print("HandleAdLoaded event received.");
	}
	
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}
	public void HandleAdOpened(object sender, System.EventArgs args)
	{
		print("HandleAdOpened event received");
	}
	
	void HandleAdClosing(object sender, System.EventArgs args)
	{
		print("HandleAdClosing event received");
	}
	public void HandleAdClosed(object sender, System.EventArgs args)
	{
		print("HandleAdClosed event received");
	}
	public void HandleAdLeftApplication(object sender, System.EventArgs args)
	{
		print("HandleAdLeftApplication event received");
	}
	
	#endregion
	
	#region Interstitial callback handlers
	
	/// <summary>
	/// The interstitial callbacks only print which event arrived, plus the error message on a
	/// failed load.
	/// </summary>
	public void HandleInterstitialLoaded(object sender, System.EventArgs args)
	{
		print("HandleInterstitialLoaded event received.");
	}
	
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}
	public void HandleInterstitialOpened(object sender, System.EventArgs args)
	{
		print("HandleInterstitialOpened event received");
	}
	
	void HandleInterstitialClosing(object sender, System.EventArgs args)
	{
		print("HandleInterstitialClosing event received");
	}
	public void HandleInterstitialClosed(object sender, System.EventArgs args)
	{
		print("HandleInterstitialClosed event received");
	}
	public void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
	{
		print("HandleInterstitialLeftApplication event received");
	}
	
	#endregion
}
