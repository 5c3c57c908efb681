/*
 * Fills mail report fields from a parameter string; only the title is resolved, while sender and
 * message text pass through unchanged.
 */
using System;
using data;

public class MailReportTextReplaceUtil
{
	public MailReportTextReplaceUtil()
	{
		
	}
	
	public static string ReplaceFrom(string strText,string strParamText)
	{
		return strText;
	}
	
	public static string ReplaceTitle(string strText,string strParamText)
	{
		// For example "com@res12" becomes 12, and that battle source's name replaces the text; a
		// non-numeric remainder makes int.Parse throw.
		strParamText = strParamText.Replace("com@res",string.Empty);
		strText = BattleSourceConfProxy.instance.getBattleSourceVOByID(int.Parse(strParamText)).name;
		return strText;
	}
	
	public static string ReplaceMessage(string strText,string strParamText)
	{
		return strText;
	}
}
