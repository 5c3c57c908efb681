// Stand-in for the iOS native plug-in's popups: IOSDialogResult, the button a dialog was answered with.
public enum IOSDialogResult {
	YES
}
