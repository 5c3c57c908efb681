// Stand-in for the TalkingData game analytics SDK: TDGAMission records nothing.
public static class TDGAMission {
	public static void OnBegin(string missionId) {
	}

	public static void OnCompleted(string missionId) {
	}
}
