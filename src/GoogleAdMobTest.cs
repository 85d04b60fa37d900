/*
 * Wraps a Google Mobile Ads interstitial and a top smart banner. Start creates both objects, so it
 * must run before any other method. The Request methods load them with an empty AdRequest and the
 * Show methods display them.
 */
using UnityEngine;

public class GoogleAdMobTest : MonoBehaviour {

	private GoogleMobileAds.Api.InterstitialAd interstitial;
	private GoogleMobileAds.Api.BannerView bannerView;
	private string adUnitId = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
	private string adUnitIdBanner = "YOUR_ADMOB_BANNER_UNIT_ID";

	void Start () {
	
		interstitial = new GoogleMobileAds.Api.InterstitialAd(adUnitId);
		bannerView = new GoogleMobileAds.Api.BannerView(adUnitIdBanner, GoogleMobileAds.Api.AdSize.SmartBanner, GoogleMobileAds.Api.AdPosition.Top);
	}
	
	public void RequestBanner()
	{
		Debug.Log("Requesting Banner");
		GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
		
		bannerView.LoadAd(request);
	}
	
	public void ShowBanner()
	{
		Debug.Log("Showing Banner");
		bannerView.Show();
	}
	
	public void ShowAd()
	{
		Debug.Log("Showing Inter");
		// The interstitial shows only after a RequestInterstitial load has finished; otherwise the
		// call does nothing.
		if (interstitial.IsLoaded()) {
			interstitial.Show();
		}
	}
	public void RequestInterstitial()
	{
		Debug.Log("Requesting Inter");
		GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
		interstitial.LoadAd(request);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
