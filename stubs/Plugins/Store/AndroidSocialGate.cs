// Stand-in for the Android native plug-in's sharing: AndroidSocialGate; no mail is sent, it is logged.
using UnityEngine;

public static class AndroidSocialGate {
	public static void SendMail(string subject, string body, string emailChooserTitle, string recipients, Texture2D texture = null) {
		Debug.Log("AndroidSocialGate.SendMail to " + recipients + ": " + subject);
	}
}
