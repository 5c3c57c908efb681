// Stand-in for the Google Play OBB downloader plug-in: there is no external storage and no expansion file.
public static class GooglePlayDownloader {
	public static string GetExpansionFilePath() {
		return null;
	}

	public static string GetMainOBBPath(string expansionFilePath) {
		return null;
	}

	public static string GetPatchOBBPath(string expansionFilePath) {
		return null;
	}

	public static void FetchOBB() {
	}
}
