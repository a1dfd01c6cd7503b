// Stand-in for the Chartboost plug-in (ChartboostSDK); not Chartboost. Ads are not fetched or drawn:
// caching an interstitial makes it ready at once, showing it prints a line and uses it up.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
    public class CBLocation
    {
        readonly string name;

        CBLocation(string name)
        {
            this.name = name;
        }

        public static readonly CBLocation HomeScreen = new CBLocation("Home Screen");

        public override string ToString() => name;
    }

    public static class Chartboost
    {
        static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

        public static void cacheInterstitial(CBLocation location) => cached.Add(location);

        public static bool hasInterstitial(CBLocation location) => cached.Contains(location);

        public static void showInterstitial(CBLocation location)
        {
            if (cached.Remove(location))
            {
                Console.WriteLine("Chartboost interstitial shown at " + location);
            }
        }
    }
}
