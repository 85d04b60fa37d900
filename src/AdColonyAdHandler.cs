using UnityEngine;

/// <summary>
/// Keeps one AdColony interstitial of Constants.InterstitialZoneID ready, and requests the next one
/// when the viewer closes it.
/// </summary>
public class AdColonyAdHandler {

	static AdColony.InterstitialAd Interstitial;

	public static void InitializeAdColony(){
		Debug.Log("Configuring AdColony With " + Constants.AppID);
		AdColony.Ads.OnRequestInterstitial += (ad) => { Interstitial = ad; };
		AdColony.Ads.OnClosed += (ad) => { ConfigureAds(); };
		AdColony.Ads.Configure(Constants.AppID, Constants.InterstitialZoneID);
	}

	public static void ConfigureAds(){
		Debug.Log("Requesting AdColony Interstitial For Zone " + Constants.InterstitialZoneID);
		AdColony.Ads.RequestInterstitialAd(Constants.InterstitialZoneID);
	}

	public static bool HasInterstitial(){
		return Interstitial != null && !Interstitial.Expired;
	}

	public static void ShowInterstitial(){
		AdColony.Ads.ShowAd(Interstitial);
	}
}
