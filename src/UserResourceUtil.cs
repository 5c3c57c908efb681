/*
 * Gives display names and values for the player's resources and shortens large numbers with K, M,
 * G or T suffixes. Values come from LoginService.getSourceNum, so they read 0 before login.
 */
using UnityEngine;
using clientProto;
using data;

public class UserResourceUtil
{
	static string[] g_arrCellArr = new string[] {"K","M","G","T", "0.00", "."};
	
	public UserResourceUtil ()
	{
	}

	public static string GetResourceName(int nID)
	{
		return LM.getText("com@ResourceName"+nID);
	}

	public static ulong GetResourceValue(int nID)
	{
		ulong nResult = 0;

		nResult = LoginService.Instance.getSourceNum(nID);

		return nResult;
	}

	public static string GetResourceValueForShort(int nID)
	{
		return GetFormated((ulong)GetResourceValue(nID));
	}

	public static string GetFormated(int nValue)
	{
		return GetFormated((ulong)nValue);
	}

	/// <summary>
	/// Scales by 1000 per step and formats with two decimals. Values below 1000 are shown whole, so
	/// 999 gives "999" and 1500 gives "1.50K".
	/// </summary>
	public static string GetFormated(ulong uValue)
	{
		string nDanwei = string.Empty;
		string nValueStr = string.Empty;
		if (uValue < 1000)
		{
			nValueStr = uValue.ToString();
		}
		else if (uValue < 1000 * 1000)
		{
			nDanwei = g_arrCellArr[0];

			float nHelpValue = (float)uValue * 0.001f;
			nValueStr = nHelpValue.ToString(g_arrCellArr[4]);
		}
        else if(uValue< 1000 * 1000 * 1000)
        {
			nDanwei = g_arrCellArr[1];

			float nHelpValue = (float)uValue * 0.000001f;
			nValueStr = nHelpValue.ToString(g_arrCellArr[4]);			   
        }
		else if(uValue<1000 * 1000 * 1000 * 1000L)
		{
			nDanwei = g_arrCellArr[2];

			float nHelpValue = (float)uValue * 0.000000001f;
			nValueStr = nHelpValue.ToString(g_arrCellArr[4]);
		}
		else
		{
			nDanwei = g_arrCellArr[3];

			nValueStr = ((float)uValue * 0.000000000001f).ToString(g_arrCellArr[4]);
		}


		int nPointIndex = nValueStr.IndexOf(g_arrCellArr[5]);
		// Keeps three characters when the point is at index 3 or missing, and four otherwise. So
		// 12400 gives "12.40", cut to "12.4K", and 123000 gives "123.00", cut to "123K"; strings
		// under five characters stay whole.
		int nShortIndex = nPointIndex > 2 || nPointIndex < 0 ? 3 : 4;
		if (nValueStr.Length >= 5)
			nValueStr = nValueStr.Substring(0, nShortIndex);
		return nValueStr + nDanwei;
	}
}
