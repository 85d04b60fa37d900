/*
 * Button hooks that each call one AppLovin method, with a log line first. Initializing also starts
 * an interstitial preload. HasInterstetial only logs whether one is ready.
 */
using UnityEngine;

public class AppLovinTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public void InitializeAppLovin(){
		Debug.Log ("Initializing App Lovin");
		AppLovin.InitializeSdk ();
		AppLovin.PreloadInterstitial ();
	}

	public void PreLoadInterstitial(){
		Debug.Log ("Pre Loading Inters");
		AppLovin.PreloadInterstitial ();
	}

	public void HasInterstetial() {
		if (AppLovin.HasPreloadedInterstitial ()) {
			Debug.Log("Has Interstitial");
				}
		else {
			Debug.Log("NO Interstitial") ;
				}
	}

	public void ShowInterstetial() {
		Debug.Log ("Showing Inters");
		AppLovin.ShowInterstitial ();

	}

	public void ShowRewardedInterstetial() {
		Debug.Log ("Showing Rewarded Inters");
		AppLovin.ShowRewardedInterstitial ();
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}


}
