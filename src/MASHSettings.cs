/// <summary>
/// The app's settings: the ad and analytics keys (placeholders until the real ones are filled in),
/// the upload brand, and the bundle identifier, version and name, which name the ad settings file
/// and tag the Flurry events.
/// </summary>
public class MASHSettings {

	public static string getFLURRY_API_ANDROID(){ return "YOUR_FLURRY_ANDROID_API_KEY"; }
	public static string getFLURRY_API_IOS(){ return "YOUR_FLURRY_IOS_API_KEY"; }
	public static string getUNITY_ADS_ANDROID(){ return "YOUR_UNITY_ADS_GAME_ID"; }
	public static string getUNITY_PROJECT_ID_ANDROID(){ return "YOUR_UNITY_PROJECT_ID"; }
	public static string getAD_UNIT_ID_ANDROID(){ return "YOUR_ADMOB_BANNER_AD_UNIT_ID"; }
	public static string getAD_UNIT_ID_INTERSTETIAL_ANDROID(){ return "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID"; }
	public static Brand getAPPLICATION_UPLOAD_BRAND_ANDROID(){ return Brand.MASH; }
	public static string getAPPLOVIN_SDK_KEY_ANDROID(){ return "YOUR_APPLOVIN_SDK_KEY"; }
	public static string getADCOLONY_APP_ID_ANDROID(){ return "YOUR_ADCOLONY_APP_ID"; }
	public static string getADCOLONY_APP_ZONE_ID_ANDROID(){ return "YOUR_INTERSTITIAL_ZONE_ID"; }
	public static string getVUNGLE_APP_ID_IOS(){ return "YOUR_VUNGLE_APP_ID"; }
	public static string getANDROID_PACKAGE(){ return "com.yourcompany.yourgame"; }
	public static string getBUNDLE_VERSION(){ return "1.0"; }
	public static string getNAME(){ return "Your Game"; }
}
