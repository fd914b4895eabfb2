/*
 * Lazily creates one Android-backed notification component on first Instance access; subclasses
 * schedule and cancel notifications.
 */
using UnityEngine;
using System;

public abstract class AVNotificationsManager : MonoBehaviour
{
	public static AVNotificationsManager m_Instance;

	public static AVNotificationsManager Instance
	{
		get
		{
			// Being public, m_Instance keeps any instance assigned before first access.
			if (m_Instance == null)
			{
				m_Instance = new GameObject().AddComponent<AVNotificationsManagerAndroid >();
				m_Instance.gameObject.name = "AVNotificationManager";
				// Keeps the object across scene loads, so later accesses reuse it.
				DontDestroyOnLoad(m_Instance.gameObject);
			}
			return m_Instance;
		}
	}	

	public abstract void CancelNotifications();

	public abstract void SetNotification(int notificationID, DateTime when, string title, string contents);
	public abstract void SetNotificationRepeating(int notificationID, DateTime when, int repeatWhen, string title, string contents);

	/// <summary>
	/// Does nothing unless a subclass overrides it.
	/// </summary>
	public virtual void RequestNotificationPermission()
    {
    }
}
