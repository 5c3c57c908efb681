// Stand-in for the Android native plug-in's local notifications: AndroidNotificationManager keeps the
// scheduled notifications in a list (nothing is shown); the app was never opened from a notification.
using System;
using System.Collections.Generic;

public class AndroidNotificationManager : SA_Singleton<AndroidNotificationManager> {
	readonly List<LocalNotificationTemplate> notifications = new List<LocalNotificationTemplate>();
	int lastId;

	public event Action<int> OnNotificationIdLoaded;

	// Answers -1: not launched from a notification.
	public void LocadAppLaunchNotificationId() {
		if (OnNotificationIdLoaded != null) {
			OnNotificationIdLoaded(-1);
		}
	}

	public int ScheduleLocalNotification(string title, string message, int seconds, bool sound) {
		return Schedule(new LocalNotificationTemplate(lastId + 1, title, message, seconds));
	}

	public int ScheduleLocalNotification(NotificationBuilder builder) {
		return Schedule(new LocalNotificationTemplate(builder.Id, builder.Title, builder.Message, builder.Time));
	}

	public List<LocalNotificationTemplate> LoadPendingNotifications(bool includeAll) {
		return new List<LocalNotificationTemplate>(notifications);
	}

	public void CancelAllLocalNotifications() {
		notifications.Clear();
	}

	// A notification replaces one with the same id, as on Android.
	int Schedule(LocalNotificationTemplate notification) {
		notifications.RemoveAll(n => n.id == notification.id);
		notifications.Add(notification);
		lastId = Math.Max(lastId, notification.id);
		return notification.id;
	}
}
