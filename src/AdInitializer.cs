/*
 * Sets up the ad networks and Flurry analytics once per session, then acts as a static hub that
 * game screens call at named moments to show an ad, show or hide the banner, play a rewarded video
 * or grant purchases. Each moment goes through ShowAdWithEventType, which resets the shared
 * failure counter and asks AdvertisementHandler which network to use. Each network's show method
 * either shows a ready ad or counts a miss and hands off to the next network in the handler's
 * FailureStack, stopping once TotalFailuresToTest misses are reached. The static interstitial and
 * bannerView are built only in Start when ads are enabled, so the show, hide and disable methods
 * depend on that setup. Purchases, unlocks and the remove-ads flag live in PlayerPrefs.
 */
using UnityEngine;
using System;

using UnityEngine.UI;
using UnityEngine.Advertisements;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using Analytics;

public class AdInitializer : MonoBehaviour
{
    /// <summary>
    /// Limit on misses for one ad request. With 10, misses one to nine still try another network
    /// and the tenth ends the chain, so at most ten networks are checked per request.
    /// </summary>
    public static int TotalFailuresToTest = 10;
    /// <summary>
    /// Misses so far in the current ad request. ShowAdWithEventType resets it to zero and
    /// IncrementAndTestFailure advances it.
    /// </summary>
    public static int CurrentFailureIndex = 0;

    /// <summary>
    /// Read from settings in InitializeIds. MoreAppsButtonPress uses it to pick which store page to
    /// open.
    /// </summary>
    public static Brand ApplicationUploadBrand;

    /// <summary>
    /// InitializeIds replaces these values at the start of every Start, before any SDK is set up.
    /// </summary>
    private string FLURRY_API_ANDROID = "YOUR_FLURRY_ANDROID_API_KEY";
    private string FLURRY_API_IOS = "YOUR_FLURRY_IOS_API_KEY";
    private string UNITY_ADS = "YOUR_UNITY_ADS_GAME_ID";
    private string UNITY_PROJECT_ID = "YOUR_UNITY_PROJECT_ID";
    private string adUnitId = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
    private string adUnitIdIntestetial = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";

    public static string MORE_APPS_URL_MASH = "https://play.google.com/store/apps/developer?id=Publisher+Alpha";
    public static string MORE_APPS_URL_ZENSALIO = "https://play.google.com/store/apps/developer?id=Publisher+Bravo";
    public static string MORE_APPS_URL_LORNETEC = "https://play.google.com/store/apps/developer?id=Publisher+Charlie";
    public static string MORE_APPS_URL_ZENMENO = "https://play.google.com/store/apps/developer?id=Publisher+Delta";
    public static string MORE_APPS_URL_ZAPPY = "https://play.google.com/store/apps/developer?id=Publisher+Echo";
    public static string MORE_APPS_URL_TORTAVIK = "https://play.google.com/store/apps/developer?id=Publisher+Foxtrot";
    public static string MORE_APPS_URL_ZALTENEX = "https://play.google.com/store/apps/developer?id=Publisher+Golf";
    public static string MORE_APPS_URL_SELLENEX = "https://play.google.com/store/apps/developer?id=Publisher+Hotel";
    public static string MORE_APPS_URL_WELDARO = "https://play.google.com/store/apps/developer?id=Publisher+Foxtrot";
    public static string MORE_APPS_URL_STAIN = "https://play.google.com/store/apps/developer?id=Publisher+India";
    public static string MORE_APPS_URL_JS = "https://play.google.com/store/apps/developer?id=Publisher+Juliet";



    /// <summary>
    /// Shared AdMob interstitial. It is created in CreateInterstitial and reloaded whenever it is
    /// closed, so another ad starts loading after every showing. It stays null when ads were
    /// removed before Start.
    /// </summary>
    public static InterstitialAd interstitial;

    /// <summary>
    /// Top smart banner. It is created only when ads are not removed and stays null otherwise.
    /// </summary>
    public static BannerView bannerView;

    /// <summary>
    /// Static, so the SDK setup in Start runs at most once per app session even if another
    /// AdInitializer starts later.
    /// </summary>
    static bool initialized = false;

    //-------------------------------------
    public static AdInitializer intance;

    /// <summary>
    /// Requests the next ad as soon as one is closed, so ShowAdmobIntestetial can find a loaded ad
    /// on a later call.
    /// </summary>
    public void OnInterClosed(object sender, EventArgs args)
    {
        Debug.Log("Inter did closed....");
        RequestInterstetial();
    }

    /// <summary>
    /// When the AdMob banner fails to load, an AppLovin ad is shown in its place. HideBannerView
    /// hides both.
    /// </summary>
    public void OnBannerFailedToLoad(object sender, EventArgs args)
    {
        AppLovin.ShowAd();
        Debug.Log("Banner did Failed To Load.... Trying To Show Apploving Banner Ads");
    }
    public void OnInterFailedToLoad(object sender, EventArgs args)
    {
        Debug.Log("Inter did Failed To Load....");
    }
    public void OnInterDidLoaded(object sender, EventArgs args)
    {
        Debug.Log("Inter did Loaded....");
    }
    /// <summary>
    /// Loads a new ad into the existing interstitial. CreateInterstitial must have run first,
    /// because interstitial is only assigned there.
    /// </summary>
    public static void RequestInterstetial()
    {
        Debug.Log("Requesting Admob Interstetial");
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }

    /// <summary>
    /// Hooks the closed, loaded and failed events before the first load so the first result is also
    /// handled, then starts loading.
    /// </summary>
    public void CreateInterstitial()
    {
        Debug.Log("Creating Admob Interstetial");
        interstitial = new InterstitialAd(adUnitIdIntestetial);
        interstitial.OnAdClosed += OnInterClosed;
        interstitial.OnAdLoaded += OnInterDidLoaded;
        interstitial.OnAdFailedToLoad += OnInterFailedToLoad;

        RequestInterstetial();
    }

    /// <summary>
    /// Handler for the Chartboost dismiss and click events. It caches a new interstitial at the
    /// same location so one can be ready for the next ShowChartboost.
    /// </summary>
    void CacheChartboost(ChartboostSDK.CBLocation location)
    {
        Debug.Log("I am Caching Chartboost");
        ChartboostSDK.Chartboost.cacheInterstitial(location);
    }

    /// <summary>
    /// Pulls ids from MASHSettings into the key fields, ApplicationUploadBrand and the AdColony
    /// values in Constants. Start calls it before any SDK call that reads them.
    /// </summary>
    void InitializeIds()
    {
        FLURRY_API_ANDROID = MASHSettings.getFLURRY_API_ANDROID();
        FLURRY_API_IOS = MASHSettings.getFLURRY_API_IOS();
        UNITY_ADS = MASHSettings.getUNITY_ADS_ANDROID();
        UNITY_PROJECT_ID = MASHSettings.getUNITY_PROJECT_ID_ANDROID();
        adUnitId = MASHSettings.getAD_UNIT_ID_ANDROID();
        adUnitIdIntestetial = MASHSettings.getAD_UNIT_ID_INTERSTETIAL_ANDROID();
        ApplicationUploadBrand = MASHSettings.getAPPLICATION_UPLOAD_BRAND_ANDROID();
        Constants.AppID = MASHSettings.getADCOLONY_APP_ID_ANDROID();
        Constants.InterstitialZoneID = MASHSettings.getADCOLONY_APP_ZONE_ID_ANDROID();
        Debug.Log("InterstitialZoneID ID " + Constants.InterstitialZoneID);
    }

	// Use this for initialization
	void Start () {
        // Assigned before the initialized check, so every instance registers itself even when
        // setup is skipped.
        intance = this;
        InitializeIds();
        if (!initialized)
        {
            // Any exception stops the rest of setup and is only logged. If it happens before
            // initialized is set, a later Start tries again. If it happens after, setup is not
            // repeated.
            try
            {
                Debug.Log("Register Vungle iOS ID  With " + MASHSettings.getVUNGLE_APP_ID_IOS());

                Debug.Log("Register AdColony Android ID  With " + MASHSettings.getADCOLONY_APP_ID_ANDROID());

                

				AppLovinManifestEditor.GenerateManifest ();

                // AppLovin setup runs in order: the SDK key is set, the SDK is started, and an
                // interstitial is preloaded for ShowAppLovinInterstetial.
                AppLovin.SetSdkKey(AppLovinManifestEditor.GetSelectedBrandAppLovinID());
                AppLovin.InitializeSdk();
                AppLovin.PreloadInterstitial();
                AppLovin.SetAdPosition(-20000f, -40000f);

                // AdColony is initialized before its ads are configured, using the Constants ids
                // set in InitializeIds.
                AdColonyAdHandler.InitializeAdColony();
                AdColonyAdHandler.ConfigureAds();

                VungleAdHandler.Initialize();

               		
                // Marked done here, before analytics and ad loading, so a failure in the steps
                // below does not make setup run again.
                initialized = true;

                // Stops the device screen from sleeping while the app runs.
                Screen.sleepTimeout = SleepTimeout.NeverSleep;

                // Starts the Flurry session with both platform keys. LogFlurryEvent and the timed
                // events below send to it.
                Analytics.MonoSingleton<Analytics.Flurry>.Instance.StartSession(FLURRY_API_IOS, FLURRY_API_ANDROID);
                AdvertisementHandler ahandler =AdvertisementHandler.GetInstance();
                Debug.Log("Tryng Onlien File Read");
                // Runs as a coroutine on this component, so Start continues without waiting for
                // the online settings to arrive.
                StartCoroutine(ahandler.LoadAdvertisementSettingsOnline());

                // The whole ad SDK load is skipped once the remove-ads flag is stored, which
                // leaves interstitial and bannerView null. TotalLevels is also saved only inside
                // this branch.
                if (PlayerPrefs.GetInt("RemoveAds") != 1)
                {
                    Debug.Log("Initializing Ads");
                    Advertisement.Initialize(UNITY_ADS);

					Debug.Log("Registring unity analytics with " + UNITY_PROJECT_ID);
                    CreateInterstitial();
                    bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);
                    Debug.Log("Requesting Banner");
                    AdRequest request = new AdRequest.Builder().Build();
                    // The banner starts loading as soon as it is created and is shown at the top
                    // by default.
                    bannerView.LoadAd(request);
                    bannerView.OnAdFailedToLoad += OnBannerFailedToLoad;

                    Debug.Log("Total Levels "+ MASHGameplaySettings.getTotalNoOfLevels());
                    // Stored for UnlockAllLevels, which copies this count into
                    // UnlockedLevelsCount.
                    PlayerPrefs.SetInt("TotalLevels", MASHGameplaySettings.getTotalNoOfLevels());

                    //Cache The Things
                    ChartboostSDK.Chartboost.cacheMoreApps(ChartboostSDK.CBLocation.Default);
                    ChartboostSDK.Chartboost.cacheInPlay(ChartboostSDK.CBLocation.Default);

                    Debug.Log("I am Caching Chartboost");
                    ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
                    // Re-caching after every dismiss or click keeps a Chartboost interstitial in
                    // preparation for ShowChartboost.
                    ChartboostSDK.Chartboost.didDismissInterstitial += CacheChartboost;
                    ChartboostSDK.Chartboost.didClickInterstitial += CacheChartboost;

                }
            }
            catch (Exception e)
            {
                Debug.Log("Error Initializing Ads " + e);
            }
        }
     }

    public static void ShowCBMoreApps()
    {
        Debug.Log("Showing Chartboost more apps");
        ChartboostSDK.Chartboost.showMoreApps(ChartboostSDK.CBLocation.Default);
    }
	
    /// <summary>
    /// Shows the AdMob banner. Any exception, such as a NullReferenceException when bannerView was
    /// never created, is logged and ignored.
    /// </summary>
    public static void ShowBannerView()
    {
        try
        {
            bannerView.Show();
        }
        catch(Exception e)
        {
            Debug.Log("Exception Hiding Banner");
        }
    }

    /// <summary>
    /// Hides the AdMob banner and the AppLovin ad. If the banner call throws, the AppLovin hide is
    /// skipped as well, because both calls are in one try block.
    /// </summary>
    public static void HideBannerView()
    {
        try
        {
            bannerView.Hide();
            AppLovin.HideAd();
        }
        catch (Exception e)
        {
            Debug.Log("Exception Hiding Banner");
        }
    }

    /// <summary>
    /// Adds the bundle version to the event name. For example, "Store Scene" is logged as "Store
    /// Scene v " followed by the version string. Errors while logging are swallowed.
    /// </summary>
    public static void LogFlurryEvent(string e)
    {
        Debug.Log("Trying to Log Flurry Event "+ e);
        try
        {
            e = e + " v "+GetbundleVersion();
            Analytics.MonoSingleton<Analytics.Flurry>.Instance.LogEvent(e);
        }
        catch(Exception ee)
        {
            Debug.Log("Loging Flurry");
        }

    }


    /// <summary>
    /// Unity Ads
    /// </summary>


    public static void ShowUnityAdIncentivizedGetCoins()
    {
        Debug.Log("ShowUnityAdIncentivizedGetCoins");
        // If the rewardedVideo placement is not ready, nothing is shown and no coins are granted.
        if (Advertisement.isReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo", new ShowOptions { pause = true, resultCallback = HandleShowResultGetCoins });
        }
    }

    public static void ShowUnityAdIncentivized()
    {
        Debug.Log("ShowUnityAdIncentivized");
        if (Advertisement.isReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo", new ShowOptions { pause = true, resultCallback = HandleShowResult });
        }
    }

    /// <summary>
    /// Only a finished video grants coins, adding 10000 through PurchaseCoinsVideoPlay. Skipped or
    /// failed views grant nothing.
    /// </summary>
    public static void HandleShowResultGetCoins(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                {
                    PurchaseCoinsVideoPlay();
                Debug.Log("The ad was successfully shown.");    
                break;
                }
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    /// <summary>
    /// Only logs the outcome. No reward is tied to this handler.
    /// </summary>
    public static void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    /// <summary>
    /// Reports to the caller whether the rewarded video was watched to the end. It passes true only
    /// for Finished and false for a skip or failure. When no video is ready, it calls back with
    /// false at once.
    /// </summary>
    public static void ShowUnityAdIncentivized(Action<bool> onVideoPlayed)
    {
        if (Advertisement.isReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo", new ShowOptions
            {
                pause = true,
                resultCallback = (result) =>
                {
                    switch (result)
                    {
                        case ShowResult.Finished:
                            onVideoPlayed(true);
                            break;
                        case ShowResult.Failed:
                            onVideoPlayed(false);
                            break;
                        case ShowResult.Skipped:
                            onVideoPlayed(false);
                            break;
                    }
                }
            });
        }
        else
        {
            onVideoPlayed(false);
        }
    }

    public void HideBannerViewNonStatic()
    {
        HideBannerView();
    }
     public void ShowBannerViewNonStatic()
    {
        ShowBannerView();
    }

    /// <summary>
    /// Entry point for every game-moment ad. It resets the miss count so each moment gets a fresh
    /// run of fallbacks, then shows the network that AdvertisementHandler chooses for that event.
    /// </summary>
    public static void ShowAdWithEventType(AdvertisementEventType t)
    {
        CurrentFailureIndex = 0;
        ShowAdWithAdEvent(AdvertisementHandler.GetInstance().GetAdTypeToShowAtAdEvent(t));
    }
    /// <summary>
    /// Dispatches to one network's show method. Any other value, such as NONE from a skipped or
    /// unmatched roll, shows nothing and counts no miss.
    /// </summary>
    public static void ShowAdWithAdEvent(AdvertisementType typeToShow)
    {
        switch (typeToShow)
        {
            case AdvertisementType.Admob: ShowAdmobIntestetial(); break;
            case AdvertisementType.Chartboost: ShowChartboost(); break;
            case AdvertisementType.UnityAd: ShowUnityAds(); break;
            case AdvertisementType.AppLovin: ShowAppLovinInterstetial(); break;
            case AdvertisementType.AdColony: ShowAdColonyInterstetial(); break;
            case AdvertisementType.Vungle: ShowVungleAd(); break;
        }
    }

    #region ADvertisementShowType

    /// <summary>
    /// Returns the entry after ae in FailureStack, wrapping from the last entry back to the first.
    /// For example, with the stack [Admob, Chartboost, Vungle], a Vungle miss yields Admob. If ae
    /// appears more than once, its first position is used. If ae is absent or the stack is empty,
    /// the result is Vungle.
    /// </summary>
    public static AdvertisementType FindNextAdEventToShowOnAdEventFailure(AdvertisementType ae)
    {
        AdvertisementType[] aadList = AdvertisementHandler.GetInstance().FailureStack;
        for (int i = 0; i < aadList.Length; i++)
        {
            if (ae == aadList[i])
            {
                if (i != (aadList.Length - 1))
                {
                    return aadList[i + 1];
                }
                else
                {
                    return aadList[0];
                }
            }
        }
        return AdvertisementType.Vungle;
    }

    /// <summary>
    /// Called by the show methods only after IncrementAndTestFailure allows another try. This
    /// mutual recursion ends when an ad is shown, the miss limit is reached, or RemoveAds makes a
    /// method return early.
    /// </summary>
    public static void ShowAdOnAdFailure(AdvertisementType ae)
    {
        AdvertisementType adType = FindNextAdEventToShowOnAdEventFailure(ae);
        Debug.Log("Next Ad To Show After Failure of " + ae.ToString() + " is "+ adType.ToString());



        ShowAdWithAdEvent(adType);
    }

    //Return true to test other Ad
    public static bool IncrementAndTestFailure()
    {
        // Counts one miss. With the limit at 10, misses one to nine return true and the tenth
        // returns false.
        CurrentFailureIndex++;
        Debug.Log("Ads Failed Till Now "+CurrentFailureIndex);
        if (CurrentFailureIndex >= TotalFailuresToTest)
        {
            return false;
        }
            return true;
    }

    #region IndividualPlaces
    /// <summary>
    /// After the remove-ads purchase, this returns without showing anything or counting a miss.
    /// Otherwise, if no ad is loaded, it counts a miss and moves on to the next network.
    /// </summary>
    public static void ShowAdmobIntestetial()
    {
        if (PlayerPrefs.GetInt("RemoveAds") == 1)
        {
            return;
        }
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            if (IncrementAndTestFailure())
            {
                ShowAdOnAdFailure(AdvertisementType.Admob);
            }
            else
            {
                Debug.Log("Reached Failure Limit, NO AD SHOWN");
            }
        }
    }

    public static void ShowChartboost()
    {
        if (PlayerPrefs.GetInt("RemoveAds") == 1)
        {
            return;
        }
        if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
        {
            ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
        }
        else
        {
            // Requests a new cache before falling back, so a later call may find an interstitial
            // ready.
            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
            if (IncrementAndTestFailure())
            {
                Debug.Log("I am Caching Chartboost");
                ShowAdOnAdFailure(AdvertisementType.Chartboost);
            }
            else
            {
                Debug.Log("Reached Failure Limit, NO AD SHOWN");
            }
        }
    }
    public static void ShowUnityAds()
    {
        if (PlayerPrefs.GetInt("RemoveAds") == 1)
        {
            return;
        }
        try
        {
            Debug.Log("Trying To Show Unity Ads");
            // Uses the default Unity Ads placement, unlike the rewarded methods, which name
            // rewardedVideo. An exception here is logged and ends the fallback chain for this
            // request.
            if (Advertisement.isReady())
            {
                Debug.Log("Showing Unity Ads");
                Advertisement.Show();
            }
            else
            {
                if (IncrementAndTestFailure())
                {
                    ShowAdOnAdFailure(AdvertisementType.UnityAd);
                }
                else
                {
                    Debug.Log("Reached Failure Limit, NO AD SHOWN");
                }
            }
        }
        catch (Exception e)
        {
            Debug.Log("Error Showing Unity Ads " + e);
        }
    }
    public static void ShowAppLovinInterstetial()
    {
        // After an ad is shown, or after a miss has been handed to the next network, another
        // AppLovin interstitial is preloaded. Reaching the miss limit returns before that preload.
        if (AppLovin.HasPreloadedInterstitial())
        {
            Debug.Log("Has Interstitial");
            AppLovin.ShowInterstitial();
        }
        else
        {

            if (IncrementAndTestFailure())
            {
               ShowAdOnAdFailure(AdvertisementType.AppLovin);
            }
            else
            {
                Debug.Log("Reached Failure Limit, NO AD SHOWN");
                return;
            }
        }
        AppLovin.PreloadInterstitial();
    }

    public static void ShowAdColonyInterstetial()
    {
        if (PlayerPrefs.GetInt("RemoveAds") == 1)
        {
            return;
        }
        if (AdColonyAdHandler.HasInterstitial())
        {
            AdColonyAdHandler.ShowInterstitial();
        }
        else
        {
            if (IncrementAndTestFailure())
            {
                ShowAdOnAdFailure(AdvertisementType.AdColony);
            }
            else
            {
                Debug.Log("Reached Failure Limit, NO AD SHOWN");
            }
        }
    }

    public static void ShowVungleAd()
    {

        // A Vungle video that is not cached counts as a miss, the same as for the other networks.
        if (VungleAdHandler.HasCachedAd())
        {
            VungleAdHandler.ShowVideoAd();
        }
        else
        {
            if (IncrementAndTestFailure())
            {
                ShowAdOnAdFailure(AdvertisementType.Vungle);
            }
            else
            {
                Debug.Log("Reached Failure Limit, NO AD SHOWN");
            }
        }
    }
    #endregion

    #endregion

    #region Unlock

    /// <summary>
    /// Sets the UnlockAll flag. Once it is set, later calls do nothing.
    /// </summary>
    public static void UnlockAllItems()
    {
        //This function will be called when user purchased items unlocker for locking user from purchaing deafault items.
        if (PlayerPrefs.GetInt("UnlockAll") == 1)
        {
            return;
        }
        PlayerPrefs.SetInt("UnlockAll", 1);
    }

    /// <summary>
    /// Stores the remove-ads flag, which the show methods check, then hides and destroys the banner
    /// and interstitial so no ad from them appears again this session.
    /// </summary>
    public static void DisableAllAds()
    {
        //This function will be called when user purchased remove ads game vc upgrade
        if (PlayerPrefs.GetInt("RemoveAds") == 1)
        {
            return;
        }
        PlayerPrefs.SetInt("RemoveAds", 1);
        HideBannerView();
        bannerView.Destroy();
        interstitial.Destroy();
    }


    /// <summary>
    /// Each grant adds a fixed amount to a PlayerPrefs total. For example, a finished rewarded
    /// video turns 500 coins into 10500.
    /// </summary>
    public static void PurchaseCoinsVideoPlay()
    {
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 10000);
    }

    public static void PurchaseCoinsOne()
    {
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 20000);
    }
    public static void PurchaseCoinsTwo()
    {
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 60000);
    }
    public static void PurchaseCoinsThree()
    {
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 100000);
    }
    public static void PurchaseCoinsFour()
    {
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 150000);
    }
    public static void PurchaseCoinsFive()
    {
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 5000000);
    }
    /// <summary>
    /// Diamonds work like coins but use their own TotalDiamonds key. For example, this grant turns
    /// 3 diamonds into 8.
    /// </summary>
    public static void PurchaseDiamondsOne()
    {
        PlayerPrefs.SetInt("TotalDiamonds", PlayerPrefs.GetInt("TotalDiamonds") + 5);
    }
    public static void PurchaseDiamondsTwo()
    {
        PlayerPrefs.SetInt("TotalDiamonds", PlayerPrefs.GetInt("TotalDiamonds") + 10);
    }
    public static void PurchaseDiamondsThree()
    {
        PlayerPrefs.SetInt("TotalDiamonds", PlayerPrefs.GetInt("TotalDiamonds") + 20);
    }
    public static void PurchaseDiamondsFour()
    {
        PlayerPrefs.SetInt("TotalDiamonds", PlayerPrefs.GetInt("TotalDiamonds") + 40);
    }
    public static void PurchaseDiamondsFive()
    {
        PlayerPrefs.SetInt("TotalDiamonds", PlayerPrefs.GetInt("TotalDiamonds") + 100);
    }

    /// <summary>
    /// Unlocks every level by copying TotalLevels. Start stores that value only when ads are
    /// enabled, and if it was never stored, GetInt returns 0.
    /// </summary>
    public static void UnlockAllLevels()
    {
        //This function will be called when user purchased all levels unlocker
        PlayerPrefs.SetInt("UnlockedLevelsCount", PlayerPrefs.GetInt("TotalLevels"));
    }
    #endregion

    #region GameEvents

    /// <summary>
    /// Each game-moment hook shows the ad configured for its event, and some of them also notify
    /// RatingSystem or Flurry. The NonStatic copies below let them be called through an instance.
    /// </summary>
    public static void ShowStartButtonPressAdd()
    {

        ShowAdWithEventType(AdvertisementEventType.PlayButtonPress);
        RatingSystem.Instance.EventDidOccur("StartButtonPress");
    }

    public static void ShowGamePlayStartAdd()
    {
        RatingSystem.Instance.EventDidOccur("GameStart");
        // Logs the selected level. If none is stored, PlayerPrefs returns 0.
        LogFlurryEvent("GamePlay Start " + PlayerPrefs.GetInt("SelectedLevel"));
        ShowAdWithEventType(AdvertisementEventType.GameplayStart);
        
        // Ends any running timed "GameplayStart Session" event before beginning a new one, so
        // every gameplay start begins fresh timing. ShowBackToMainMenuScreenAdd closes it.
        Analytics.MonoSingleton<Analytics.Flurry>.Instance.EndLogEvent("GameplayStart Session");
        Analytics.MonoSingleton<Analytics.Flurry>.Instance.BeginLogEvent("GameplayStart Session");
    }

    public static void ShowGamePausedAdd()
    {
        ShowAdWithEventType(AdvertisementEventType.GamePause);
    }

    public static void ShowGameCompleteScreenAdd()
    {
        RatingSystem.Instance.EventDidOccur("GameComplete");

        ShowAdWithEventType(AdvertisementEventType.GameComplete);
        
    }


    public static void ShowGameFaillScreenAdd()
    {
        RatingSystem.Instance.EventDidOccur("GameFail");
        ShowAdWithEventType(AdvertisementEventType.GameFail);

    }

    public static void ShowBackToMainMenuScreenAdd()
    {
        ShowAdWithEventType(AdvertisementEventType.GameplayHome);

        Analytics.MonoSingleton<Analytics.Flurry>.Instance.EndLogEvent("GameplayStart Session");
    }


    public static void ShowMainMenuExitDialogueAdd()
    {
        ShowAdWithEventType(AdvertisementEventType.MainMenuExitDialogue);
        RatingSystem.Instance.EventDidOccur("MainMenuExit");
    }

    public static void ShowGameplayExitDialogueAdd()
    {
        ShowAdWithEventType(AdvertisementEventType.GameplayExitDialogue);
        RatingSystem.Instance.EventDidOccur("GameplayExit");
    }

    public static void ShowSelectionScreenEntredAd()
    {
        ShowAdWithEventType(AdvertisementEventType.SelectionScene);
       
    }
    public static void StoreSceneEntred()
    {
        LogFlurryEvent("Store Scene");
    }
    public static void ShowGameStartedAdd()
    {
        ShowAdWithEventType(AdvertisementEventType.GameStart);
    }
    public void ShowStartButtonPressAddNonStatic()
    {
        ShowStartButtonPressAdd();
    }

    public void ShowGamePlayStartAddNonStatic()
    {
        ShowGamePlayStartAdd();
    }

    public void ShowGamePausedAddNonStatic()
    {
        ShowGamePausedAdd();
    }

    public void ShowGameCompleteScreenAddNonStatic()
    {
        ShowGameCompleteScreenAdd();
    }


    public void ShowGameFaillScreenAddNonStatic()
    {
        ShowGameFaillScreenAdd();
        
    }

    public void ShowBackToMainMenuScreenAddNonStatic()
    {
        ShowBackToMainMenuScreenAdd();
    }

    public void ShowSelectionScreenEntredAdNonStatic()
    {
        ShowSelectionScreenEntredAd();
    }
    public void ShowGameStartedAddNonStatic()
    {
        ShowGameStartedAdd();
    }

    public static void StartGamePlay()
    {
        Debug.Log("AdInitializer StartGamePlay");
    }

    public static void MoreAppsButtonPress()
    {
        Debug.Log("AdInitializer MoreAppsButtonPress");
        // Opens the developer store page for the configured brand. A brand without a case opens
        // nothing.
        switch (ApplicationUploadBrand)
        {
            case Brand.MASH: Application.OpenURL(MORE_APPS_URL_MASH); break;
            case Brand.ZENSALIO: Application.OpenURL(MORE_APPS_URL_ZENSALIO); break;
            case Brand.LORNETEC: Application.OpenURL(MORE_APPS_URL_LORNETEC); break;
            case Brand.ZENMENO: Application.OpenURL(MORE_APPS_URL_ZENMENO); break;
            case Brand.ZAPPY: Application.OpenURL(MORE_APPS_URL_ZAPPY); break;
            case Brand.TORTAVIK: Application.OpenURL(MORE_APPS_URL_TORTAVIK); break;
            case Brand.ZALTENEX: Application.OpenURL(MORE_APPS_URL_ZALTENEX); break;
            case Brand.SELLENEX: Application.OpenURL(MORE_APPS_URL_SELLENEX); break;
            case Brand.WELDARO: Application.OpenURL(MORE_APPS_URL_WELDARO); break;
            case Brand.STAIN: Application.OpenURL(MORE_APPS_URL_STAIN); break;
            case Brand.JS: Application.OpenURL(MORE_APPS_URL_JS); break;
        }
    }

    public static void FBButtonClick()
    {
        Debug.Log("AdInitializer FBButtonClick");
    }

    public static void TwitterButtonClick()
    {
        Debug.Log("AdInitializer TwitterButtonClick");
    }

    public static void GPlusButtonClick()
    {
        Debug.Log("AdInitializer GPlusButtonClick");
    }
    #endregion

    #region PlayerPrefsGetterSetters

    /// <summary>
    /// Package name and version come from MASHSettings. The version is appended to Flurry events,
    /// and the package builds the store link in RateUsButtonPress.
    /// </summary>
    public static string GetbundleIdentifier()
    {
        return MASHSettings.getANDROID_PACKAGE();
    }
    public static string GetbundleVersion()
    {
        return MASHSettings.getBUNDLE_VERSION();
    }
    public static string GetproductName()
    {
        return MASHSettings.getNAME();
    }
   
    #endregion

    #region Rate

    public static void RateUsButtonPress()
    {
        // Builds the app's store page address from its package name.
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + GetbundleIdentifier());
    }
    #endregion
    private void Update()
	{
	}
}
