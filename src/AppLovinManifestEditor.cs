/*
 * Builds an Android manifest whose package is the bundle identifier and whose meta-data carries
 * the AppLovin SDK key from MASHSettings. It writes the manifest to Plugins/Android under the data
 * path, replacing any manifest already there.
 */
using UnityEngine;
using System.IO;

/// <summary>
/// Writes the Android manifest entry that carries the brand's AppLovin SDK key.
/// </summary>
public class AppLovinManifestEditor {

	public static string GetSelectedBrandAppLovinID(){
		return MASHSettings.getAPPLOVIN_SDK_KEY_ANDROID();
	}

	public static void GenerateManifest(){
		string folder = Application.dataPath+"/Plugins/Android";
		// CreateDirectory does nothing when the folder already exists.
		Directory.CreateDirectory(folder);
		string manifest = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" +
			"<manifest xmlns:android=\"http://schemas.android.com/apk/res/android\" package=\""+AdInitializer.GetbundleIdentifier()+"\">\n" +
			"  <application>\n" +
			"    <meta-data android:name=\"applovin.sdk.key\" android:value=\""+GetSelectedBrandAppLovinID()+"\" />\n" +
			"  </application>\n" +
			"</manifest>\n";
		File.WriteAllText(folder+"/AndroidManifest.xml", manifest);
		Debug.Log("AppLovin Manifest Generated");
	}
}
