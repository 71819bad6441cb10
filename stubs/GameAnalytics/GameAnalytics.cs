// Stand-in for the GameAnalytics SDK (GameAnalyticsSDK): no analytics service; prints each progression event.
using System;

namespace GameAnalyticsSDK
{
    /// <summary>
    /// Two progression statuses; each event call prints one line with the status, the progression
    /// name and the score when one is given.
    /// </summary>
    public static class GA_Progression
    {
        public enum GAProgressionStatus
        {
            GAProgressionStatusStart,
            GAProgressionStatusComplete
        }
    }

    public static class GameAnalytics
    {
        public static void NewProgressionEvent(GA_Progression.GAProgressionStatus progressionStatus, string progression01)
        {
            Console.WriteLine("GameAnalytics: " + progressionStatus + " " + progression01);
        }

        public static void NewProgressionEvent(GA_Progression.GAProgressionStatus progressionStatus, string progression01, int score)
        {
            Console.WriteLine("GameAnalytics: " + progressionStatus + " " + progression01 + " score " + score);
        }
    }
}
