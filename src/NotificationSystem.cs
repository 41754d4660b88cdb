/*
 * Static helpers for scheduling one app-icon notification a given number of seconds ahead, calling
 * the manager's Cancel first, and for cancelling through that same call.
 */
using UnityEngine;
using Assets.SimpleAndroidNotifications;
using System;

public class NotificationSystem : MonoBehaviour {

	public static void CreateNewNotification(int secondsLater)
	{
		NotificationManager.Cancel ();
		NotificationManager.SendWithAppIcon (TimeSpan.FromSeconds (secondsLater), "HEXTRA", LanguageScript.NotificationMessage, new Color (0f, 0.6f, 1f), NotificationIcon.Heart);
	}

	public static void RegisterForNotifications()
	{
	}

	public static void DisableNotifications()
	{
		NotificationManager.Cancel ();
	}
}
