using UnityEngine;

/// <summary>
/// Switchable log over UnityEngine.Debug. Log and LogWarning write only while EnableLog is on
/// (InitApplication turns it on in debug builds); LogError always writes.
/// </summary>
public static class DebugUtil
{
	private static bool m_bEnableLog = false;

	public static bool EnableLog
	{
		get{return m_bEnableLog;}
		set{m_bEnableLog = value;}
	}

	public static void Log(object pMessage)
	{
		if (m_bEnableLog)
			Debug.Log(pMessage);
	}

	public static void LogWarning(object pMessage)
	{
		if (m_bEnableLog)
			Debug.LogWarning(pMessage);
	}

	public static void LogError(object pMessage)
	{
		Debug.LogError(pMessage);
	}
}
