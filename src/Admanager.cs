/*
 * Keeps one Google Mobile Ads banner and one interstitial alive across scenes: Start stores the
 * instance, marks the object persistent and creates both ads. Closing the interstitial triggers a
 * rebuild, so a new ad starts loading for the next request. ShowInterstitial shows that ad only on
 * every INTERSTITIAL_TIME-th call and only once it has loaded. The banner is built once and
 * reused; canShowBanner, CreateBanner, HideBanner and the load callback together decide whether it
 * appears when loading finishes.
 */
using System;
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
public class Admanager : MonoBehaviour {
	private string bannerID = string.Empty;
	private string interstitialID = "YOUR_ADMOB_INTERSTITIAL_ID";
	public static Admanager instance;
	private BannerView bannerView;
	private InterstitialAd interstitial;
	
	//how many have display full screen ads
	private const int INTERSTITIAL_TIME = 2;
	
	private string unityAdsID = "YOUR_UNITY_ADS_GAME_ID";
	
	//number display full screen has array
	private const int UNITYADS_TIME = 0;	
	private int interstitial_count;
	private int unityads_count;
	
	//show or hide banner
	private bool canShowBanner;
	
	//setup admob
	void Start(){
		instance = this;
		//don't destroy ad
		DontDestroyOnLoad(gameObject);
		CreateInterstitial();
		CreateBanner();
	}
	public void CreateBanner(){
		// Set before any load starts, so HandleAdBannerLoaded shows the banner unless HideBanner
		// clears the flag while the ad is still loading.
		canShowBanner = true;
		if (bannerView == null) {
			bannerView = 
				new BannerView (bannerID, AdSize.Banner, AdPosition.BottomRight);
			// Create an empty ad request.
			AdRequest request = new AdRequest.Builder ().Build ();
			// Load the banner with the request.
			bannerView.LoadAd (request);
			
			bannerView.AdLoaded += HandleAdBannerLoaded;
			bannerView.AdFailedToLoad += HandleAdBannerFailedToLoad;
		} else {
			bannerView.Show();
		}
	}
	public void CreateInterstitial(){
		if (interstitial == null) {
			// Create an interstitial.
			interstitial = new InterstitialAd (interstitialID);
			// Create an empty ad request.
			AdRequest request = new AdRequest.Builder ().Build ();
			// Load the interstitial with the request.
			interstitial.LoadAd (request);
			interstitial.AdFailedToLoad += HandleAdFailedToLoad;
			interstitial.AdLoaded += HandleAdLoaded;
			interstitial.AdClosed += HandleAdClosed;
		} else {
			// Destroying and nulling first makes the recursive call take the creation branch, so
			// the recursion goes one level deep and the old ad is released before the new one
			// loads.
			interstitial.Destroy();
			interstitial = null;			
			CreateInterstitial();
		}
	}
	public void ShowInterstitial(){
		interstitial_count ++;
		if (interstitial_count % INTERSTITIAL_TIME == 0) {
			
				if (interstitial.IsLoaded ()) {
				interstitial.Show ();
			}
		}	
	}
	
	//stop ad banner
	public void StopBanner(){
		if (bannerView != null) {
			bannerView.Destroy();
			bannerView = null;
		}
	}
	
	#region Callback Admob InterstitialAd
	void HandleAdFailedToLoad (object sender, AdFailedToLoadEventArgs e)
	{
		print ("failed interstitial " + e.Message);
	}
	void HandleAdLoaded (object sender, EventArgs e)
	{
		print ("success interstitial");
	}
	void HandleAdClosed (object sender, EventArgs e)
	{
		CreateInterstitial ();
	}
	#endregion
	
	#region Callback Admob Banner
	void HandleAdBannerFailedToLoad (object sender, AdFailedToLoadEventArgs e)
	{
		print ("failed banner " + e.Message);
	}
	void HandleAdBannerLoaded (object sender, EventArgs e)
	{
		print ("success banner");
		// ShowBanner never sets this flag, so only CreateBanner lets a late-loading banner appear.
		if(canShowBanner){
			bannerView.Show();
		}else{
			BannerView view = (BannerView)sender;
			view.Hide();
		}
	}
	#endregion
	public void HideBanner(){
		canShowBanner = false;
		if(bannerView != null){
			bannerView.Hide();
		}
	}
	public void ShowBanner(){
		if(bannerView != null){
			bannerView.Show();
		}
	}
}
