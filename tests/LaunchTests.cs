/*
 * Loads the main menu and checks that the AppLovin key reaches both the SDK and the Android
 * manifest, that the level count is stored and that Flurry starts with both platform keys.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class LaunchTests : GameTest
{
    [Fact]
    public void MainMenuStartsTheAdNetworksAndFlurryWithTheSettings()
    {
        Load("MainMenu");

        // The same brand key must appear in the init line and in the manifest's applovin.sdk.key
        // entry.
        string key = AppLovinManifestEditor.GetSelectedBrandAppLovinID();
        Assert.Equal(1, Count("[AppLovin] initialised with SDK key " + key));
        Assert.Contains("android:name=\"applovin.sdk.key\" android:value=\"" + key + "\"", File.ReadAllText(Application.dataPath + "/Plugins/Android/AndroidManifest.xml"));
        Assert.Equal(MASHGameplaySettings.getTotalNoOfLevels(), PlayerPrefs.GetInt("TotalLevels"));
        Assert.Equal(1, Count("[Flurry] session started with iOS key " + MASHSettings.getFLURRY_API_IOS() + " and Android key " + MASHSettings.getFLURRY_API_ANDROID()));
    }
}
