// Stand-in for ChartboostSDK, the Chartboost SDK. What is cached is ready at the end of the frame; a
// show uses it up, and an interstitial's dismissed event fires as a viewer closes it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");
        readonly string name;
        CBLocation(string name) { this.name = name; }
        public override string ToString() { return name; }
    }

    public class Chartboost
    {
        static HashSet<CBLocation> interstitials = new HashSet<CBLocation>();
        static HashSet<CBLocation> moreApps = new HashSet<CBLocation>();
        /// <summary>
        /// didClickInterstitial is never raised in this stub, while the real SDK raises it when a
        /// viewer taps the ad.
        /// </summary>
        public static event Action<CBLocation> didDismissInterstitial, didClickInterstitial;

        internal static void Reset()
        {
            interstitials.Clear();
            moreApps.Clear();
            didDismissInterstitial = null;
            didClickInterstitial = null;
        }

        public static void cacheInterstitial(CBLocation location) { Host.Later(() => interstitials.Add(location)); }
        public static bool hasInterstitial(CBLocation location) { return interstitials.Contains(location); }

        public static void showInterstitial(CBLocation location)
        {
            if (!interstitials.Remove(location)) return;
            Console.WriteLine("[Chartboost] showing interstitial at " + location);
            // Here the dismissed event fires at once during the show; the real SDK raises it only
            // after the viewer closes the interstitial.
            didDismissInterstitial?.Invoke(location);
        }

        public static void cacheMoreApps(CBLocation location) { Host.Later(() => moreApps.Add(location)); }

        public static void showMoreApps(CBLocation location)
        {
            if (moreApps.Remove(location)) Console.WriteLine("[Chartboost] showing more apps at " + location);
        }

        public static void cacheInPlay(CBLocation location) { Console.WriteLine("[Chartboost] caching in-play at " + location); }
    }
}
