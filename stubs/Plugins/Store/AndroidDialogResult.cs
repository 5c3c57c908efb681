// Stand-in for the Android native plug-in's popups: AndroidDialogResult, the button a dialog was answered with.
public enum AndroidDialogResult {
	YES
}
