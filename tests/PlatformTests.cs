/*
 * Checks the platform services and helpers outside the menus: rating, rewarded video and
 * notification managers whose native calls the host prints, the house-ad slider and its tracking,
 * object pooling, a breakable object's flight, math helpers and a stopwatch profiler. Native
 * bridge calls are read back from Host.Printed, so the assertions look for the exact printed call.
 * Timing is driven with Host.Wait and Host.Frame, and the tracking test posts to a local log
 * server on a free port.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using Xunit;

public class PlatformTests : GameTest
{
    [Fact]
    public void Ratings_AndroidOpensTheStore_iOSMailsWithEscapedSpaces_EditorLogs_VersionPerPlatform()
    {
        var go = new GameObject("Ratings");
        var android = go.AddComponent<AVRatingsManagerAndroid>();
        // The Android manager opens the store page for the package, and GetVersion goes through
        // the notification bridge.
        android.AskToRate();
        Assert.Contains("OpenURL: market://details?id=" + AVAppConstants.AndroidPackageName, Host.Printed);
        android.GetVersion();
        Assert.Contains("AVAndroidInterface.Notification.GetVersion()", Host.Printed);

        var ios = go.AddComponent<AVRatingsManagerIOS>();
        // The iOS manager opens mail with subject and body escaped, spaces as %20, and reports an
        // empty version.
        ios.OpenEmail("help@example.com", "Hi there", "Nice game");
        Assert.Contains("OpenURL: mailto:help@example.com?subject=Hi%20there&body=Nice%20game", Host.Printed);
        Assert.Equal(string.Empty, ios.GetVersion());

        go.AddComponent<AVRatingsManagerEditor>().AskToRate();
        Assert.Contains("Asking to rate", Host.Printed);
    }

    [Fact]
    public void RewardedVideos_EditorsCompleteAtTheEndOfTheFrame_AndroidPassesTheZone_TheRewardIsHandedOn()
    {
        var rewards = new List<RewardType>();
        Action<RewardType> onReward = rewards.Add;
        // Rewards are collected through the static event, and the finally block unsubscribes so
        // later tests receive none.
        VideoRewardHelper.OnVideoRewarded += onReward;
        try
        {
            var go = new GameObject("Ads");
            var unityAdsEditor = go.AddComponent<AVUnityAdsEditor>();
            var heyZapEditor = go.AddComponent<AVHeyZapManagerEditor>();
            var unityAds = go.AddComponent<AVUnityAdsAndroid>();
            var heyZap = go.AddComponent<AVHeyZapManagerAndroid>();
            // The first frame runs the Android Unity Ads setup call.
            Host.Frame();
            Assert.Contains("AVAndroidInterface.UnityAds.SetUp(YOUR_UNITY_ADS_GAME_ID)", Host.Printed);

            // Editor ads grant their reward only at the end of the frame, so nothing arrives until
            // Host.Frame.
            unityAdsEditor.ShowVideo(RewardType.Gems);
            Assert.Empty(rewards);
            Host.Frame();
            heyZapEditor.ShowVideo(RewardType.Coins);
            Host.Frame();
            Assert.Equal(new[] { RewardType.Gems, RewardType.Coins }, rewards);
            Assert.True(unityAdsEditor.VideoAvailable(RewardType.Gems));

            // The Android manager passes the zone string for the reward type, and VideoComplete
            // with that string hands on the matching reward.
            unityAds.ShowVideo(RewardType.Resurrection);
            Assert.Contains("AVAndroidInterface.UnityAds.ShowVideo(" + AVAppConstants.AndroidUnityAdsReviveRewardString + ")", Host.Printed);
            unityAds.VideoComplete(AVAppConstants.AndroidUnityAdsReviveRewardString);
            Assert.Equal(RewardType.Resurrection, rewards.Last());

            heyZap.ShowVideo(RewardType.Coins);
            Assert.Contains("AVAndroidInterface.HeyZap.ShowVideo()", Host.Printed);
        }
        finally
        {
            VideoRewardHelper.OnVideoRewarded -= onReward;
        }
    }

    [Fact]
    public void Notifications_OneManagerKeptAcrossScenes_CallsReachTheBridge()
    {
        // The first access makes one Android manager on a named object that survives a level load.
        var manager = AVNotificationsManager.Instance;
        Assert.IsType<AVNotificationsManagerAndroid>(manager);
        Assert.Equal("AVNotificationManager", manager.gameObject.name);
        Application.LoadLevel("Empty");
        Host.Frame();
        Assert.Same(manager, AVNotificationsManager.Instance);
        Assert.True(manager);

        // Each call reaches the bridge, printed with id, time and title but without the message
        // body.
        manager.SetNotification(1, new DateTime(2027, 1, 1), "Come back", "Your pets miss you");
        manager.SetNotificationRepeating(2, new DateTime(2027, 1, 2), 86400, "Daily", "Run again");
        manager.CancelNotifications();
        Assert.Equal(new[]
        {
            "AVAndroidInterface.Notification.SetNotification(1, 2027-01-01T00:00:00, Come back)",
            "AVAndroidInterface.Notification.SetNotificationRepeating(2, 2027-01-02T00:00:00, 86400, Daily)",
            "AVAndroidInterface.Notification.CancelNotifications()"
        }, Host.Printed.Skip(Host.Printed.Count - 3));
    }

    [Fact]
    public void HouseAdSlider_StepsAndBouncesBetweenItsAds_APressedAdOpensItsStoreLinkWithItsReferral()
    {
        Start("Demo");
        var holder = Named("AdHolder").transform;
        // The holder rests for about five seconds, then every 8 seconds moves by 16, going 16, 32
        // and back to 16 and 0.
        Host.Wait(4.9f);
        Assert.Equal(0f, holder.localPosition.x);
        var stops = new List<float>();
        for (var i = 0; i < 4; i++)
        {
            Host.Wait(8);
            stops.Add(holder.localPosition.x);
        }
        Assert.Equal(new[] { 16f, 32f, 16f, 0f }, stops);

        // Pressing the second ad opens the store link with a URL-encoded referrer that names the
        // package as source and 2 as medium.
        Do("click HouseAd2");
        var package = AVAppConstants.AndroidPackageName;
        Assert.Equal("OpenURL: market://details?id=" + package + "&referrer=utm_source%3D" + package + "%26utm_medium%3D2", Host.Printed.Last());
    }

    [Fact]
    public void HouseAdTracking_PostsQueuedBatches_ClearsWhatWasSentOnSuccess_RetriesThreeTimes_SendsOnPauseQuitAndEveryTwoMinutes()
    {
        using (var server = new HouseAdLogServer(FreePort()))
        {
            HouseAdsTrackingServerInterface.houseAdLogURL = server.Url;
            var tracker = HouseAdsTrackingServerInterface.Instance;
            tracker.AddImpressionData("slot1", 5);
            tracker.AddImpressionData("slot2", 6);
            tracker.AddClicksData("slot3", 7);
            // Pausing sends the three queued entries; the one added after the pause waits for the
            // next send, which quitting triggers.
            Host.Broadcast("OnApplicationPause", true);
            tracker.AddImpressionData("late", 1);
            Host.Frame();
            Assert.Equal(new[] { "impression app=53 slot=slot1 age=0s updated=5", "impression app=53 slot=slot2 age=0s updated=6", "click app=53 slot=slot3 age=0s updated=7" }, server.Records);
            Host.Broadcast("OnApplicationQuit");
            Host.Frame();
            Assert.Equal(4, server.Records.Count);
            Assert.Equal("impression app=53 slot=late age=0s updated=1", server.Records.Last());

            // Two failures and then a success still deliver the click, because a send is tried
            // three times.
            server.FailNext = 2;
            tracker.AddClicksData("slot4", 8);
            Host.Broadcast("OnApplicationQuit");
            Host.Wait(0.1f);
            Assert.Equal(5, server.Records.Count);

            // Three failures use up every try, and the click is not delivered but stays queued.
            server.FailNext = 3;
            tracker.AddClicksData("slot5", 9);
            Host.Broadcast("OnApplicationQuit");
            Host.Wait(0.1f);
            Assert.Equal(0, server.FailNext);
            Assert.Equal(5, server.Records.Count);

            // Periodic sending fires at two minutes, not at 119 seconds, and then delivers the
            // kept click with its age.
            tracker.StartPeriodicalDataSend();
            Host.Wait(119);
            Assert.Equal(5, server.Records.Count);
            Host.Wait(1.1f);
            Assert.Matches("^click app=53 slot=slot5 age=\\d+s updated=9$", server.Records.Last());
        }
    }

    [Fact]
    public void Pool_ReusesAFreeInstanceOfThePrefab_RecycleFreesIt_RecyclingThePrefabFreesAll_NukeDestroysAll_PooledObjectCachesRenderers()
    {
        // The manager must exist before Create, which parents new instances under it.
        var manager = new GameObject("Pool").AddComponent<PoolingManager>();
        var prefabs = new GameObject("Prefabs");
        // The template sits under an inactive parent, so only the created copies are active.
        prefabs.SetActive(false);
        var coin = new GameObject("Coin").AddComponent<PooledObject>();
        coin.transform.parent = prefabs.transform;
        coin.gameObject.AddComponent<MeshRenderer>();
        new GameObject("Shine").AddComponent<MeshRenderer>().transform.parent = coin.transform;

        // Create activates an instance at the given position, and its PooledObject caches both
        // renderers, its own and the child's.
        var first = PoolingManager.Create(coin.gameObject, new Vector3(1, 2, 3));
        Assert.True(first.gameObject.activeSelf);
        Assert.Equal(new Vector3(1, 2, 3), first.transform.position);
        Assert.Same(manager.transform, first.transform.parent);
        Assert.Equal(2, first.gameObject.GetComponent<PooledObject>().Renderers.Length);

        // Recycling deactivates the instance and the next Create reuses it; while that copy is in
        // use, another Create makes a new one.
        PoolingManager.Recycle(first);
        Assert.False(first.gameObject.activeSelf);
        Assert.Same(first.gameObject, PoolingManager.Create(coin.gameObject).gameObject);
        var second = PoolingManager.Create(coin.gameObject);
        Assert.NotSame(first.gameObject, second.gameObject);

        // Recycling the template frees every instance made from it, and later Creates reuse them
        // in creation order.
        PoolingManager.Recycle(coin.gameObject);
        Assert.False(first.gameObject.activeSelf || second.gameObject.activeSelf);
        Assert.Same(first.gameObject, PoolingManager.Create(coin.gameObject).gameObject);
        Assert.Same(second.gameObject, PoolingManager.Create(coin.gameObject).gameObject);

        // _NUKE destroys every instance by the end of the frame, so the next Create builds a new
        // one.
        PoolingManager._NUKE();
        Host.Frame();
        Assert.True(first.gameObject == null && second.gameObject == null);
        Assert.NotSame(first.gameObject, PoolingManager.Create(coin.gameObject).gameObject);
    }

    [Fact]
    public void BreakableObject_FliesAndSpinsUnderGravity_UntilResetRestoresThePose()
    {
        var crate = new GameObject("Crate").AddComponent<AGBreakableObject>();
        crate.transform.localPosition = new Vector3(0, 1, 0);
        crate.ResetPosition();
        // After one second the crate has moved 2 along z, its height lies near 1 + 5 − 7.38 / 2 =
        // 2.31, it has turned about 90 degrees, and it reads inactive while flying.
        crate.BreakWithVelocity(new Vector3(0, 5, 2), new Vector3(0, 90, 0));
        Host.Wait(1);
        Assert.InRange(crate.Position.z, 1.9f, 2.1f);
        Assert.InRange(crate.Position.y, 1 + 5 - 7.38f / 2 - 0.2f, 1 + 5 - 7.38f / 2 + 0.2f);
        Assert.InRange(crate.transform.localRotation.eulerAngles.y, 89f, 92f);
        Assert.False(crate.IsActive);

        // Reset restores the first pose and marks the crate active again.
        crate.ResetPosition();
        Host.Wait(0.5f);
        Assert.Equal(new Vector3(0, 1, 0), crate.Position);
        Assert.Equal(Vector3.zero, crate.transform.localRotation.eulerAngles);
        Assert.True(crate.IsActive);
    }

    [Fact]
    public void MathFunctions()
    {
        // Rotating (2, 1) about (1, 1) by 90 degrees gives (1, 2).
        var turned = AVMathFunctions.RotatePoint(new Vector2(2, 1), new Vector2(1, 1), 90);
        Assert.Equal(1f, turned.x, 4);
        Assert.Equal(2f, turned.y, 4);
        Assert.Equal(5f, AVMathFunctions.DistanceBetweenPoints(new Vector2(0, 0), new Vector2(3, 4)));
        Assert.Equal(25.0, AVMathFunctions.DistanceBetweenPointsSqr(new Vector2(0, 0), new Vector2(3, 4)));
        // The angle from (0, 1) to (0, 0) is 90 degrees, and two identical points give 0.
        Assert.Equal(90.0, AVMathFunctions.AngleBetweenTwoPoints(new Vector2(0, 1), new Vector2(0, 0)), 4);
        Assert.Equal(0.0, AVMathFunctions.AngleBetweenTwoPoints(new Vector2(2, 2), new Vector2(2, 2)));
        Assert.Equal(180f, AVMathFunctions.RadiansToDegrees((float)Math.PI), 3);
        Assert.Equal((float)Math.PI, AVMathFunctions.DegreesToRadians(180f), 5);
        // The last argument acts as a percent: at 50 the quadratic curve gives x = 0.25·0 + 0.5·50
        // + 0.25·100 = 50 and y = 0.5·100 = 50.
        var middle = AVMathFunctions.bezierCurvePoint(new Vector2(0, 0), new Vector2(50, 100), new Vector2(100, 0), 50);
        Assert.Equal(50f, middle.x);
        Assert.Equal(50f, middle.y);
    }

    [Fact]
    public void StopwatchProfiler_LogsTheElapsedMilliseconds()
    {
        // The profiler times from construction to Stop and prints the elapsed milliseconds, here
        // about the 50 ms slept.
        var profiler = new AVStopWatchProfiler("Load");
        Thread.Sleep(50);
        profiler.Stop();
        var match = Regex.Match(Host.Printed.Last(), @"^Profiler Stopping \[Load\]: ([\d.]+) ms$");
        Assert.True(match.Success);
        Assert.InRange(float.Parse(match.Groups[1].Value), 45f, 1000f);
    }
}
