/*
 * Serializable record of one scheduled notification: a name, an active flag, a date and time split
 * into separate fields, and a title and body text.
 */
using System;
using UnityEngine;

/// <summary>
/// Periodic notification info.
/// </summary>
[Serializable]
public struct PeriodicNotificationInfo
{
    public string name;
    public bool isActive;
    public int year;
    public int month;
    public int day;
    public int hour;
    public int minute;
    public int second;
    public string notificationTitle;
    public string notificationContent;
};
