// Stand-in for the Android native plug-in's local notifications: NotificationBuilder, one notification to schedule.
public class NotificationBuilder {
	public NotificationBuilder(int id, string title, string message, int time, bool soundEnable, bool vibrationEnable) {
		Id = id;
		Title = title;
		Message = message;
		Time = time;
		SoundEnable = soundEnable;
	}

	internal int Id { get; private set; }
	internal string Title { get; private set; }
	public string Message { get; private set; }
	// Seconds from now.
	public int Time { get; private set; }
	public bool SoundEnable { get; private set; }
}
