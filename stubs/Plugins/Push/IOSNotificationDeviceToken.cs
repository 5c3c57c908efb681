// Stand-in for the iOS native plug-in's notifications: IOSNotificationDeviceToken, the push token (none comes here).
public class IOSNotificationDeviceToken {
	public string tokenString { get; private set; }
}
