/*
 * Android notification manager: each of the three overrides hands its arguments, unchanged, to the
 * matching AVAndroidInterface.Notification call, so scheduling and cancelling happen there.
 */
using System;

public class AVNotificationsManagerAndroid : AVNotificationsManager
{
	public override void CancelNotifications()
	{
		AVAndroidInterface.Notification.CancelNotifications();
	}

	public override void SetNotification(int notificationID, DateTime when, string title, string contents)
	{
		AVAndroidInterface.Notification.SetNotification(notificationID, when, title, contents);
	}

	public override void SetNotificationRepeating(int notificationID, DateTime when, int repeatWhen, string title, string contents)
	{
		AVAndroidInterface.Notification.SetNotificationRepeating(notificationID, when, repeatWhen, title, contents);
	}
}
