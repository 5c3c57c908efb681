// Stand-in for the iOS native plug-in's notifications: NotificationType, the kinds of notification (a bit mask).
using System;

[Flags]
public enum NotificationType {
	Badge = 1,
	Sound = 2,
	Alert = 4
}
