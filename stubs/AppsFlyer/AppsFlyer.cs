// Stand-in for the AppsFlyer SDK (install attribution): nothing is sent. The calls log what was
// asked.
using UnityEngine;

public static class AppsFlyer
{
    public static void setAppsFlyerKey(string key) { Debug.Log("[AppsFlyer] setAppsFlyerKey " + key); }

    public static void setAppID(string appleAppId) { Debug.Log("[AppsFlyer] setAppID " + appleAppId); }

    public static void init(string devKey, string callbackObject) { Debug.Log("[AppsFlyer] init " + devKey + " callbacks to " + callbackObject); }
}
