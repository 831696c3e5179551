// Stand-in for the Prime31 Etcetera plug-in on Android: local notifications and the review prompt, kept in lists.
using System.Collections.Generic;
using UnityEngine;

public static class EtceteraAndroid
{
	public class Notification
	{
		public long secondsFromNow;
		public string title;
		public string subtitle;
		public string tickerText;
		public string extraData;
		public int requestCode;
	}

	// The notifications scheduled and not cancelled; a new one replaces any with the same request code.
	public static List<Notification> scheduledNotifications = new List<Notification>();

	// The titles of the review prompts shown.
	public static List<string> reviewRequests = new List<string>();

	public static int scheduleNotification(long secondsFromNow, string title, string subtitle, string tickerText, string extraData, int requestCode)
	{
		cancelNotification(requestCode);
		scheduledNotifications.Add(new Notification { secondsFromNow = secondsFromNow, title = title, subtitle = subtitle, tickerText = tickerText, extraData = extraData, requestCode = requestCode });
		return requestCode;
	}

	public static void cancelNotification(int requestCode)
	{
		scheduledNotifications.RemoveAll(n => n.requestCode == requestCode);
	}

	public static void resetAskForReview()
	{
		Debug.Log("EtceteraAndroid: review prompt reset");
	}

	public static void askForReviewNow(string title, string message, bool isAmazonAppStore)
	{
		reviewRequests.Add(title);
		Debug.Log("EtceteraAndroid: review asked: " + title + " - " + message);
	}
}
