// Stand-in for the Android native plug-in's popups: AndroidDialog, a yes/no dialog; nothing is shown, the
// message is logged, and no answer ever comes (OnComplete is never called).
using System;
using UnityEngine;

public class AndroidDialog {
	public Action<AndroidDialogResult> OnComplete;

	public static AndroidDialog Create(string title, string message, string yes, string no) {
		Debug.Log("AndroidDialog: " + title + ": " + message);
		return new AndroidDialog();
	}
}
