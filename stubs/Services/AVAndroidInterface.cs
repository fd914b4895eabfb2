// Stand-in for the Android device bridge (the Java plug-in; not rebuilt): it logs each call, opens store
// links through Application.OpenURL and has no ad video to show.
using System;
using UnityEngine;

public static class AVAndroidInterface
{
    static void Call(string call) { Debug.Log("AVAndroidInterface." + call); }

    public static void RateGame(string appName, string appID)
    {
        Call("RateGame(" + appName + ", " + appID + ")");
        Application.OpenURL("market://details?id=" + appID);
    }

    public static class Notification
    {
        public static void OpenEmail(string sendTo, string subject, string contents) { Call("Notification.OpenEmail(" + sendTo + ", " + subject + ")"); }

        public static string GetVersion()
        {
            Call("Notification.GetVersion()");
            return string.Empty;
        }

        public static void SetNotification(int notificationID, DateTime when, string title, string contents)
        {
            Call("Notification.SetNotification(" + notificationID + ", " + when.ToString("s") + ", " + title + ")");
        }

        public static void SetNotificationRepeating(int notificationID, DateTime when, int repeatWhen, string title, string contents)
        {
            Call("Notification.SetNotificationRepeating(" + notificationID + ", " + when.ToString("s") + ", " + repeatWhen + ", " + title + ")");
        }

        public static void CancelNotifications() { Call("Notification.CancelNotifications()"); }
    }

    public static class HeyZap
    {
        public static void SetUp(string publisherID) { Call("HeyZap.SetUp(" + publisherID + ")"); }
        public static void ShowVideo() { Call("HeyZap.ShowVideo()"); }
        public static bool IsVideoAvailable() { return false; }
        public static void ShowInterstitial() { Call("HeyZap.ShowInterstitial()"); }
    }

    public static class UnityAds
    {
        public static void SetUp(string gameID) { Call("UnityAds.SetUp(" + gameID + ")"); }
        public static void ShowVideo(string zone) { Call("UnityAds.ShowVideo(" + zone + ")"); }
        public static bool IsVideoAvailable(string zone) { return false; }
    }

    public static class HouseAds
    {
        public static void ShowAppLinkInMarketPlaceWithReferral(string url, string appName, string slotId)
        {
            Call("HouseAds.ShowAppLinkInMarketPlaceWithReferral(" + appName + ", " + slotId + ")");
            Application.OpenURL(url);
        }

        public static void ShowMoreGamesInMarketPlace() { Call("HouseAds.ShowMoreGamesInMarketPlace()"); }
    }
}
