/// <summary>
/// Push settings per category (the pushM_ PlayerPrefs): 1 off, 2 vibration, 3 sound and vibration.
/// </summary>
public enum NotificationStatus
{
	PUSH_SOUND_VIBRATION = 3
}
