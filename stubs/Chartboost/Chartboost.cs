// Stand-in for the Chartboost ad network SDK (ChartboostSDK): no ads are fetched; each interstitial shown is printed.
using System;

namespace ChartboostSDK
{
    /// <summary>
    /// A named place in the game where an ad shows.
    /// </summary>
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");

        readonly string name;

        CBLocation(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public static class Chartboost
    {
        public static void showInterstitial(CBLocation location)
        {
            Console.WriteLine("Ad: interstitial shown at " + location);
        }
    }
}
