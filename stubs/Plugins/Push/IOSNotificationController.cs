// Stand-in for the iOS native plug-in's notifications: IOSNotificationController keeps the scheduled
// local notifications in a list (nothing is shown); no permission is asked or granted, no device token comes.
using System;
using System.Collections.Generic;

public class IOSNotificationController : ISN_Singleton<IOSNotificationController> {
	readonly List<LocalNotificationTemplate> notifications = new List<LocalNotificationTemplate>();
	int lastId;

	public event Action<ISN_Result> OnNotificationScheduleResult;

	// A NotificationType mask; nothing is allowed.
	public static int AllowedNotificationsType { get { return 0; } }

	public void RequestNotificationPermissions() {
	}

	public int ScheduleNotification(int seconds, string message, bool sound) {
		lastId++;
		notifications.Add(new LocalNotificationTemplate(lastId, string.Empty, message, seconds));
		return lastId;
	}

	public void CancelAllLocalNotifications() {
		notifications.Clear();
	}
}
