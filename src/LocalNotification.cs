/*
 * Schedules a repeating Android local notification when the component starts, by calling a static
 * Java method through AndroidJavaClass. Start picks the timing: a two-minute test notification in
 * debug mode, otherwise one repeating every HoursDelay hours with NotificationText as its message.
 */
using System;
using UnityEngine;

public class LocalNotification : MonoBehaviour
{
    public string NotificationText;
    public bool EnableLocalNotification;
    private static string fullClassName = "net.agasper.unitynotification.UnityNotificationManager";


    private static string mainActivityClassName = "com.solrator.unityplugin.CustomUnityPlayerActivityForPermissions";//android plugin

    public bool isDebugOn;
    public int HoursDelay;
    private void Start()
    {
        // The screen stays on while this runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Debug.Log("Consoli SDK Version 2.0.3 R1");
        // Nothing is scheduled when notifications are disabled or NotificationText is empty.
        if (this.EnableLocalNotification && this.NotificationText.Length > 0)
        {
            if (this.isDebugOn)
            {
                this.SendRepeatingNotification(1, 120, 120, "app_icon", Application.productName, "TEST NOTIFICATION. DEBUG MODE IS ON.",
                   new Color32(255, 0x44, 0x44, 0xff), true, true, true, "");
                Debug.Log("Test Notification Call Sent.");
            }
            else
            {
                // Hours become seconds here; for example, HoursDelay 24 gives 86400 s for both the
                // first delay and the repeat interval.
                this.SendRepeatingNotification(1, HoursDelay * 60 * 60, HoursDelay * 60 * 60, "app_icon", Application.productName, this.NotificationText,
                  new Color32(255, 0x44, 0x44, 0xff), true, true, true, "");
            }


        }
    }


    public void ShowRateUsButton()
    {

    }
    public void SendRepeatingNotification(int id, long delay, long timeout, string iconName, string title, string message, Color32 bgColor, bool sound = true, bool vibrate = true, bool lights = true, string bigIcon = "")
    {
        var javaclass = new AndroidJavaClass(fullClassName);
        // Delays arrive in seconds and are sent in milliseconds (120 s becomes 120000 ms), and
        // booleans become 0 or 1. The colour is packed as r*65536+g*256+b, so (255, 0x44, 0x44)
        // gives 16711680+17408+68 = 16729156. message and iconName each fill two argument slots.
        object[] parameters = { id, delay * 1000L, title, message, message, timeout * 1000L, sound ? 1 : 0, vibrate ? 1 : 0, lights ? 1 : 0, iconName, iconName, bgColor.r * 65536 + bgColor.g * 256 + bgColor.b, mainActivityClassName };

        if (javaclass != null)
        {
            javaclass.CallStatic("SetRepeatingNotification", parameters);
        }
    }
}
