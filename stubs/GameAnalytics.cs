// Stand-in for the GameAnalytics SDK: events are logged, nothing is sent.
using UnityEngine;

namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus { Undefined, Start, Complete, Fail }

    public static class GameAnalytics
    {
        public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01, string progression02, int score)
        {
            Debug.Log("GameAnalytics progression " + progressionStatus + " " + progression01 + ":" + progression02 + " score " + score);
        }

        public static void NewDesignEvent(string eventName, float eventValue)
        {
            Debug.Log("GameAnalytics design " + eventName + " = " + eventValue);
        }
    }
}
