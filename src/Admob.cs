/*
 * Creates a persistent banner and one interstitial in Start, using the same request for both, and
 * keeps them in static fields. ShowInstertial counts calls in a static counter and shows the
 * interstitial once that counter reaches ADS_SHOWTIME.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class Admob : MonoBehaviour {
	private const int ADS_SHOWTIME = 2;
	private string bannerID = "YOUR_ADMOB_BANNER_ID";
	private string instertialID = "YOUR_ADMOB_INTERSTITIAL_ID";
	public static BannerView bannerView;
	
	public static Admob instance;
	
	private static int count;
	//setup admob
	void Start () {
		instance = this;
		DontDestroyOnLoad(gameObject);
		bannerView = new BannerView(bannerID, AdSize.Banner, AdPosition.BottomRight);
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);
		
		interstitial = new InterstitialAd(instertialID);
		interstitial.LoadAd(request);
	}
	
	//Show or hide ad banner
	public void ShowBanner(){
		bannerView.Show();
	}
	public void HideBanner(){
		bannerView.Hide();
	}
	
	
	//Show full screen ads
	public static InterstitialAd interstitial = null;
	public static void ShowInstertial(){
		
		count++;
		// With 2, the counter resets on each show, so calls 2, 4, 6 show the ad and calls 1, 3, 5
		// do nothing.
		if(count >= ADS_SHOWTIME){
			count = 0;
			interstitial.Show();
		}
		
		
	}
}
