/*
 * Requests one full-screen interstitial ad when the object starts, then checks every frame until
 * the ad has loaded, shows it once and stops checking. The interstitial event handlers it
 * registers only log each event.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class InterstitialAdMob : MonoBehaviour {

	private BannerView bannerView;
	private InterstitialAd interstitial;

	/// <summary>
	/// Stays 0 until the ad has been shown, then becomes 1; Update polls only while it is 0.
	/// </summary>
	private int showad;

	// Use this for initialization
	void Start () {
		showad = 0;
		// The request must exist before the first Update, because ShowInterstitial calls IsLoaded
		// on it.
		RequestInterstitial ();
	}
	// Update is called once per frame
	void Update () {
	
		// Polling covers the time the load takes; until the ad is ready, a message is printed
		// every frame.
		if(showad == 0){
			ShowInterstitial ();
		}
	}


	private void RequestInterstitial()
	{
		string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
		
		// Initialize an InterstitialAd.
		this.interstitial = new InterstitialAd(adUnitId);
		
		// Register for ad events.
		this.interstitial.AdLoaded += HandleInterstitialLoaded;
		this.interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		// All six interstitial events are wired to the HandleInterstitial methods before LoadAd,
		// so events raised by the load reach them.
		this.interstitial.AdOpened += HandleInterstitialOpened;
		this.interstitial.AdClosing += HandleInterstitialClosing;
		this.interstitial.AdClosed += HandleInterstitialClosed;
		this.interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
		
		// Load an interstitial ad.
		this.interstitial.LoadAd(this.createAdRequest());
	}
	
	// Returns an ad request with custom ad targeting.
	private AdRequest createAdRequest()
	{
		// A builder with no options set produces a plain request with no extra targeting.
		return new AdRequest.Builder().Build();
	}
	
	private void ShowInterstitial(){
		
		if (this.interstitial.IsLoaded()) {
			this.interstitial.Show();
			
			// The flag is set only after Show, so an ad that never loads keeps the polling
			// running.
			showad = 1;
		} else {
			print("Interstitial is not ready yet.");
		}
	}
	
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
	
	public void HandleInterstitialLoaded(object sender, System.EventArgs args)
	{

		print("HandleInterstitialLoaded event received.");
	}
	
	public void HandleInterstitialFailedToLoad(object sender,AdFailedToLoadEventArgs args)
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

}
