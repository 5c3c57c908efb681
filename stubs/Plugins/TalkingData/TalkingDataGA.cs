// Stand-in for the TalkingData game analytics SDK: TalkingDataGA records nothing.
using System.Collections.Generic;

public static class TalkingDataGA {
	public static void OnStart(string appId, string channelId) {
	}

	public static void OnEnd() {
	}

	public static void OnEvent(string actionId, Dictionary<string, object> parameters) {
	}
}
