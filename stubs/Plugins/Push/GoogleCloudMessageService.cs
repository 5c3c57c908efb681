// Stand-in for the Android native plug-in's Google Cloud Messaging: there is no push service, so the
// device never registers (no event fires) and there is no registration id and no message.
public class GoogleCloudMessageService : SA_Singleton<GoogleCloudMessageService> {
	public string registrationId { get { return string.Empty; } }
	public string lastMessage { get { return string.Empty; } }

	public void InitPushNotifications() {
	}

	public void RgisterDevice() {
	}
}
