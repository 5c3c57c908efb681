// Stand-in for the iOS native plug-in's popups: IOSMessage, a message box; nothing is shown, the message is logged.
using UnityEngine;

public class IOSMessage {
	public static IOSMessage Create(string title, string message, string ok = "Ok") {
		Debug.Log("IOSMessage: " + title + ": " + message);
		return new IOSMessage();
	}
}
