// Stand-in for the Android native plug-in's popups: AndroidMessage, a message box; nothing is shown, the
// message is logged.
using UnityEngine;

public class AndroidMessage {
	public static AndroidMessage Create(string title, string message, string ok) {
		Debug.Log("AndroidMessage: " + title + ": " + message);
		return new AndroidMessage();
	}
}
