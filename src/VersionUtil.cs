using clientProto;

/// <summary>
/// Compares dotted versions ("1.0.5") of the program and of the resources: the build's own
/// (GameConfig), the server's (LoginService), and the resource version the last update brought
/// (the VERSION_DATA cookie's updatingVer).
/// </summary>
public static class VersionUtil
{
	/// <summary>
	/// 1 when a is newer than b, -1 when older, 0 when equal. Parts compare as numbers; a missing
	/// or non-numeric part counts as 0, so "1.0" equals "1.0.0".
	/// </summary>
	public static int compareVers(string a, string b)
	{
		string[] arrA = (a ?? string.Empty).Split('.');
		string[] arrB = (b ?? string.Empty).Split('.');
		int nCount = arrA.Length > arrB.Length ? arrA.Length : arrB.Length;
		for (int i = 0; i < nCount; i++)
		{
			int nA = 0;
			int nB = 0;
			if (i < arrA.Length)
				int.TryParse(arrA[i], out nA);
			if (i < arrB.Length)
				int.TryParse(arrB[i], out nB);
			if (nA != nB)
				return nA > nB ? 1 : -1;
		}
		return 0;
	}

	/// <summary>
	/// The resource version in use: the one the last update brought, or the build's own before
	/// any update (InitCookie resets the cookie when the build is newer).
	/// </summary>
	public static string currentSourceVer
	{
		get
		{
			VersionData pVersionData = Cookie.instance.getData<VersionData>("VERSION_DATA");
			if (pVersionData == null)
				return GameConfig.sourceVer;
			return pVersionData.updatingVer;
		}
	}

	/// <summary>
	/// The server names a newer program than this build. False until the server has named one.
	/// </summary>
	public static bool needUpdateAppVer
	{
		get
		{
			string strServerVer = LoginService.Instance.serAppVer;
			return !string.IsNullOrEmpty(strServerVer) && compareVers(strServerVer, GameConfig.appVer) == 1;
		}
	}

	/// <summary>
	/// The server names newer resources than those in use. False until the server has named them.
	/// </summary>
	public static bool needUpdateSourceVer
	{
		get
		{
			string strServerVer = LoginService.Instance.serSourceVer;
			return !string.IsNullOrEmpty(strServerVer) && compareVers(strServerVer, currentSourceVer) == 1;
		}
	}
}
