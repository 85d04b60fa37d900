// Stand-in for the AdColony SDK. Nothing is ready before Configure; an interstitial requested for
// a configured zone arrives at the end of the frame, a show uses it up, and its closed event fires as a
// viewer closes it.
using System;
using System.Linq;
using UnityEngine;

namespace AdColony
{
    public class InterstitialAd
    {
        public string ZoneId;
        public bool Expired;
    }

    public static class Ads
    {
        static string[] zones;
        public static event Action<InterstitialAd> OnRequestInterstitial, OnClosed;

        internal static void Reset() { zones = null; OnRequestInterstitial = null; OnClosed = null; }

        public static void Configure(string appId, params string[] zoneIds)
        {
            zones = zoneIds;
            Console.WriteLine("[AdColony] configured app " + appId + " with zones " + string.Join(", ", zoneIds));
        }

        public static void RequestInterstitialAd(string zoneId)
        {
            if (zones != null && zones.Contains(zoneId)) Host.Later(() => OnRequestInterstitial?.Invoke(new InterstitialAd { ZoneId = zoneId }));
        }

        public static void ShowAd(InterstitialAd ad)
        {
            if (ad.Expired) return;
            ad.Expired = true;
            Console.WriteLine("[AdColony] showing interstitial of zone " + ad.ZoneId);
            OnClosed?.Invoke(ad);
        }
    }
}
