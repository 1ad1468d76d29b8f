// Stand-in for the Android local-notification plugin (LocalNotification): nothing is scheduled
// on a device. The calls log what was asked.
using UnityEngine;

public static class LocalNotification
{
    public static void SendNotification(int id, long delayMs, string title, string message, Color32 bgColor,
        bool sound = true, bool vibrate = true, bool lights = true, string bigIcon = "", string soundName = null, string channel = "default")
    {
        Debug.Log("[LocalNotification] #" + id + " in " + delayMs + " ms: " + title + " / " + message + " (channel " + channel + ")");
    }

    public static void ClearNotifications() { Debug.Log("[LocalNotification] ClearNotifications"); }
}
