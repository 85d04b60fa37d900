// Stand-in for the Vungle SDK. Nothing is ready before init; then an ad is cached at the end of
// the frame, a play uses it up, and the SDK caches the next one itself.
using System;
using UnityEngine;

public class Vungle
{
    static bool cached;

    internal static void Reset() { cached = false; }

    public static void init(string appId)
    {
        Console.WriteLine("[Vungle] initialised with app id " + appId);
        Host.Later(() => cached = true);
    }

    public static bool isAdvertAvailable() { return cached; }

    public static void playAd()
    {
        if (!cached) return;
        cached = false;
        Console.WriteLine("[Vungle] playing ad");
        Host.Later(() => cached = true);
    }
}
