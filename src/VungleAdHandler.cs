using UnityEngine;

/// <summary>
/// Starts Vungle with the settings' app id and plays its cached video ad.
/// </summary>
public class VungleAdHandler {

	public static void Initialize(){
		Debug.Log("Initializing Vungle");
		Vungle.init(MASHSettings.getVUNGLE_APP_ID_IOS());
	}

	public static bool HasCachedAd(){
		return Vungle.isAdvertAvailable();
	}

	public static void ShowVideoAd(){
		Vungle.playAd();
	}
}
