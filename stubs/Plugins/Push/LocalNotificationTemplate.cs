// Stand-in for the Android native plug-in's local notifications: LocalNotificationTemplate, one scheduled notification.
public class LocalNotificationTemplate {
	internal LocalNotificationTemplate(int id, string title, string message, int seconds) {
		this.id = id;
		this.title = title;
		this.message = message;
		this.seconds = seconds;
	}

	public int id { get; private set; }
	internal string title { get; private set; }
	internal string message { get; private set; }
	internal int seconds { get; private set; }
}
