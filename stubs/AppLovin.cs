// Stand-in for the AppLovin SDK. Nothing is ready before InitializeSdk; a preloaded interstitial is
// ready at the end of the frame and a show uses it up. The banner shows once the SDK is initialised.
using System;
using UnityEngine;

public class AppLovin
{
    static string sdkKey;
    static bool initialized, preloaded;

    internal static void Reset() { sdkKey = null; initialized = preloaded = false; }

    public static void SetSdkKey(string key) { sdkKey = key; }

    public static void InitializeSdk()
    {
        initialized = true;
        Console.WriteLine("[AppLovin] initialised with SDK key " + sdkKey);
    }

    public static void PreloadInterstitial() { if (initialized) Host.Later(() => preloaded = true); }
    public static bool HasPreloadedInterstitial() { return preloaded; }
    public static void ShowInterstitial() { Show("interstitial"); }
    public static void ShowRewardedInterstitial() { Show("rewarded interstitial"); }

    static void Show(string kind)
    {
        if (!preloaded) return;
        preloaded = false;
        Console.WriteLine("[AppLovin] showing " + kind);
    }

    public static void SetAdPosition(float x, float y) { }
    public static void ShowAd() { if (initialized) Console.WriteLine("[AppLovin] showing banner"); }
    public static void HideAd() { if (initialized) Console.WriteLine("[AppLovin] hiding banner"); }
}
