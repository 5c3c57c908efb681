// Stand-in for the AppsFlyer SDK: AppsFlyer tracks nothing.
public static class AppsFlyer {
	public static void setAppsFlyerKey(string key) {
	}

	public static void createValidateInAppListener(string aObject, string callbackMethod, string callbackFailedMethod) {
	}

	public static void loadConversionData(string callbackObject, string callbackMethod, string callbackFailedMethod) {
	}

	public static void trackAppLaunch() {
	}

	public static void setCustomerUserID(string customerUserID) {
	}

	/// <summary>
	/// Empty, unlike the SDK, which reports the event.
	/// </summary>
	public static void trackEvent(string eventName, string eventValue) {
	}
}
