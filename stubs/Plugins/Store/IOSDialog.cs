// Stand-in for the iOS native plug-in's popups: IOSDialog, a yes/no dialog; nothing is shown, the message
// is logged, and no answer ever comes (OnComplete is never called).
using System;
using UnityEngine;

public class IOSDialog {
	public Action<IOSDialogResult> OnComplete;

	public static IOSDialog Create(string title, string message, string yes, string no) {
		Debug.Log("IOSDialog: " + title + ": " + message);
		return new IOSDialog();
	}
}
