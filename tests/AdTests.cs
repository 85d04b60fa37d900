/*
 * Tests that ads are shown, skipped, handed on after a failure or suppressed, and that ad settings
 * load from the right source. Each test writes settings XML to the device's stored settings path
 * and then loads the main menu, which starts the ad networks. It then calls an AdInitializer entry
 * point and counts the exact console lines the network stubs and the handler print. The GameTest
 * base gives every test a fresh device, so nothing carries over between them.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class AdTests : GameTest
{
    [Theory]
    [InlineData("Admob", "[AdMob] showing interstitial YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID")]
    [InlineData("Chartboost", "[Chartboost] showing interstitial at Default")]
    [InlineData("UnityAd", "[Unity Ads] showing the default placement")]
    [InlineData("AppLovin", "[AppLovin] showing interstitial")]
    [InlineData("AdColony", "[AdColony] showing interstitial of zone YOUR_INTERSTITIAL_ZONE_ID")]
    [InlineData("Vungle", "[Vungle] playing ad")]
    public void AnEventWhoseSettingsGiveOneNetworkAllShowsItsAd(string network, string shown)
    {
        // The file is written before the main menu loads so that the ad startup reads it instead
        // of the built-in settings.
        File.WriteAllText(StoredSettings, Settings(Event("GameComplete", network)));
        Load("MainMenu");

        // No frame is advanced before this call, so the test expects every network, Vungle
        // included, to be ready once Load returns.
        AdInitializer.ShowGameCompleteScreenAdd();

        // Exactly one show line is expected, and no "Ads Failed" line, which proves the chosen
        // network was used directly.
        Assert.Equal(1, Count(shown));
        Assert.DoesNotContain("Ads Failed", Output.ToString());
    }

    [Fact]
    public void ThePlayButtonShowsChartboostFromTheBuiltInSettings()
    {
        // With no stored file, the built-in settings apply, and the next test shows they map
        // PlayButtonPress to Chartboost.
        Load("MainMenu");
        Find<MainMenuButtons>().StartButtonPressed();
        Assert.Equal(1, Count("[Chartboost] showing interstitial at Default"));
    }

    [Fact]
    public void ASkipCountOfTwoShowsEveryThirdTime()
    {
        // A skip count of 2 means two calls are skipped before the third one shows an ad.
        File.WriteAllText(StoredSettings, Settings(Event("GamePause", "Vungle", 2)));
        Load("MainMenu");
        for (int i = 1; i <= 3; i++)
        {
            AdInitializer.ShowGamePausedAdd();
            // The frame lets the Vungle stub's deferred cache take effect, so a missing show can
            // come only from the skip count.
            Host.Frame();
            // Traced: i=1 gives 0 shows, i=2 gives 0, i=3 gives 1.
            Assert.Equal(i == 3 ? 1 : 0, Count("[Vungle] playing ad"));
        }
    }

    [Fact]
    public void ANetworkNotReadyHandsOnAlongTheFailureStackUpToTheLimit()
    {
        // GameFail is set to Admob, and the failure stack lists Admob and then AppLovin as the
        // order of fallbacks.
        File.WriteAllText(StoredSettings, Settings(Event("GameFail", "Admob"), "Admob", "AppLovin"));
        // NoFill keeps Admob from having an ad ready, which forces the failure path.
        GoogleMobileAds.Api.AdRequest.NoFill = true;
        Load("MainMenu");
        // The failure stack keeps the order written in the settings.
        Assert.Equal(new[] { AdvertisementType.Admob, AdvertisementType.AppLovin }, AdvertisementHandler.GetInstance().FailureStack);

        AdInitializer.ShowGameFaillScreenAdd();
        // Admob fails, so the handler takes the next network from the stack and shows AppLovin.
        Assert.Equal(1, Count("Next Ad To Show After Failure of Admob is AppLovin"));
        Assert.Equal(1, Count("[AppLovin] showing interstitial"));

        // AppLovin's next interstitial loads at the end of the frame, so now no network is ready.
        AdInitializer.ShowGameFaillScreenAdd();
        // "1" appears twice, once for Admob's failure in the first call and once again in this
        // call, so the count starts fresh with each show request.
        Assert.Equal(2, Count("Ads Failed Till Now 1"));
        // In this call the count reaches TotalFailuresToTest exactly once and never goes past it,
        // and then the limit message is printed.
        Assert.Equal(1, Count("Ads Failed Till Now " + AdInitializer.TotalFailuresToTest));
        Assert.Equal(0, Count("Ads Failed Till Now " + (AdInitializer.TotalFailuresToTest + 1)));
        Assert.Equal(1, Count("Reached Failure Limit, NO AD SHOWN"));
        // AppLovin is still shown only once, so no ad was shown after the limit.
        Assert.Equal(1, Count("[AppLovin] showing interstitial"));
    }

    [Fact]
    public void SettingsComeFromStorageElseTheBundleElseTheBuiltInXml()
    {
        // On a fresh device nothing is stored, so the built-in XML applies and is saved verbatim
        // to storage.
        AdvertisementHandler handler = AdvertisementHandler.GetInstance();
        Assert.Equal(AdvertisementType.Chartboost, handler.GetAdTypeToShowAtAdEvent(AdvertisementEventType.PlayButtonPress));
        Assert.Equal(handler.GetFileXMLData(), File.ReadAllText(StoredSettings));

        // With storage removed and a bundle file at the assets path, the next launch reads the
        // bundle and saves it to storage.
        File.Delete(StoredSettings);
        Directory.CreateDirectory(Application.dataPath + "/Scripts");
        File.WriteAllText(handler.GetAdSettingsAssetsFilePath(), Settings(Event("GameStart", "Vungle")));
        Launch();
        Assert.Equal(AdvertisementType.Vungle, AdvertisementHandler.GetInstance().GetAdTypeToShowAtAdEvent(AdvertisementEventType.GameStart));
        Assert.True(File.Exists(StoredSettings));

        // Storage now says AdColony for GameStart while the bundle still says Vungle, and AdColony
        // wins, so stored settings take precedence over the bundle.
        File.WriteAllText(StoredSettings, Settings(Event("GameStart", "AdColony") + Event("MainMenu", "Vungle")));
        Launch();
        Assert.Equal(AdvertisementType.AdColony, AdvertisementHandler.GetInstance().GetAdTypeToShowAtAdEvent(AdvertisementEventType.GameStart));
        Assert.Equal(AdvertisementType.Vungle, AdvertisementHandler.GetInstance().GetAdTypeToShowAtAdEvent(AdvertisementEventType.MainMenu));
    }

    [Fact]
    public void OnlineSettingsReplaceAndAreSavedWithTheBrandsDefaultAsFallback()
    {
        var files = new Dictionary<string, string>();
        // Binding to port 0 makes the OS pick a free port, which is released right away so that
        // HttpListener can use it.
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        string server = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
        free.Stop();
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add(server);
        listener.Start();
        Task.Run(() =>
        {
            while (listener.IsListening)
            {
                // Paths present in files get 200 with their body, and all others get 404 with an
                // empty body.
                HttpListenerContext context = listener.GetContext();
                string body;
                context.Response.StatusCode = files.TryGetValue(context.Request.Url.AbsolutePath, out body) ? 200 : 404;
                using (StreamWriter writer = new StreamWriter(context.Response.OutputStream)) writer.Write(body ?? "");
            }
        });
        try
        {
            files["/advertisement_settings/" + AdInitializer.GetbundleIdentifier() + ".xml"] = Settings(Event("GameStart", "Vungle"));
            // The brand file is served first, and Default_MASH is the fallback once the brand file
            // is gone.
            files["/advertisement_settings/Default_MASH.xml"] = Settings(Event("GameStart", "AdColony"));
            // The first pass finds the brand file and gets Vungle, then removes it. The second
            // pass gets 404 for the brand file and falls back to the default, which gives
            // AdColony.
            foreach (string expected in new[] { "Vungle", "AdColony" })
            {
                Launch();
                // The URL is set after Launch because Launch resets it to the local port 9
                // address.
                AdvertisementHandler.AdSettingsServerURL = server + "advertisement_settings/";
                Load("MainMenu");
                // The frame lets the online settings arrive before the assertions run.
                Host.Frame();
                Assert.Equal(expected, AdvertisementHandler.GetInstance().GetAdTypeToShowAtAdEvent(AdvertisementEventType.GameStart).ToString());
                // Downloaded settings replace storage verbatim.
                Assert.Equal(Settings(Event("GameStart", expected)), File.ReadAllText(StoredSettings));
                files.Remove("/advertisement_settings/" + AdInitializer.GetbundleIdentifier() + ".xml");
            }
        }
        finally { listener.Stop(); }
    }

    [Theory]
    [InlineData("Admob")]
    [InlineData("Chartboost")]
    [InlineData("UnityAd")]
    [InlineData("AdColony")]
    public void RemovedAdsShowNothing(string network)
    {
        File.WriteAllText(StoredSettings, Settings(Event("GameComplete", network)));
        Load("MainMenu");
        AdInitializer.DisableAllAds();

        AdInitializer.ShowGameCompleteScreenAdd();

        // Only the output after the last GameComplete lookup is checked, so earlier lines from
        // startup cannot affect the result.
        Assert.DoesNotContain("interstitial", Output.ToString().Substring(Output.ToString().LastIndexOf("Get Ad Type GameComplete")));
        Assert.DoesNotContain("Ads Failed", Output.ToString());
        // Unity Ads' show line does not contain "interstitial", so it is checked separately.
        Assert.DoesNotContain("Unity Ads] showing", Output.ToString());
    }

    [Fact]
    public void AFinishedRewardedVideoCreditsTheCoins()
    {
        Load("MainMenu");
        // The coin variant credits 10000 coins once the rewarded video finishes.
        AdInitializer.ShowUnityAdIncentivizedGetCoins();
        Assert.Equal(10000, PlayerPrefs.GetInt("TotalCoins"));

        // The plain rewarded call shows a second video but leaves the coins at 10000.
        AdInitializer.ShowUnityAdIncentivized();
        Assert.Equal(2, Count("[Unity Ads] showing rewardedVideo"));
        Assert.Equal(10000, PlayerPrefs.GetInt("TotalCoins"));
    }
}
