// Stand-in for the Chartboost SDK (ChartboostSDK), with no network: an interstitial is there once
// cached, and showing it uses the cache up.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static CBLocation Default = new CBLocation();
    }

    public static class Chartboost
    {
        static HashSet<CBLocation> cached = new HashSet<CBLocation>();

        public static void cacheInterstitial(CBLocation location) => cached.Add(location);
        public static bool hasInterstitial(CBLocation location) => cached.Contains(location);

        public static void showInterstitial(CBLocation location)
        {
            if (cached.Remove(location)) Console.WriteLine("ad: Chartboost interstitial");
        }
    }
}
