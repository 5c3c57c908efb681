/*
 * Text for one online notice, whose title and message carry placeholders that InitText fills from
 * server parameters. strIcon derives the icon path from nResID, e.g. 3 gives
 * "icon/onlinenotice/3".
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;

public class OnlineNoticeVO
{
	public OnlineNoticeVO()
	{
	}
	
	public int nID;
	public int nResID;
	public string strTitle;
	public string strMessage;
	
	public virtual string strIcon {
		get {
			return "icon/onlinenotice/" + nResID;
		}
	}

	public void InitText(List<string> pParamList){
		// Rewrites the stored fields in place, so a later call works on already filled text.
		strTitle = Replace(strTitle, pParamList);
		strMessage = Replace(strMessage, pParamList);
	}
	
	/// <summary>
	/// Placeholders are "{" + format letters + index digits + "}", e.g. "{d0}" with param
	/// "12345" becomes "12,345" and "{p1}" with "2500" becomes "0.25%". The format is the leading
	/// letters and the index the digits before "}"; other braces are left as they are.
	/// </summary>
	private string Replace(string strText, List<string> pParamList){
		// Each pass searches for '{' starting from i. A rejected brace advances i by one; a
		// replaced one moves i past the inserted text, so that text is never rescanned. Trace "Hi
		// {s0}!" with ["Bob"]: i = 3, end = 6, letters "s", index 0; the text becomes "Hi Bob!", i
		// = 6, and no braces remain.
		for(int i = strText.IndexOf('{'); i != -1; i = strText.IndexOf('{', i)){
			var end = strText.IndexOf('}', i);
			var digit = i + 1;
			while(digit < end && char.IsLetter(strText[digit])) digit++;
			int paramIndex;
			// A brace is rejected when there is no closing brace, no letters, or the part after
			// the letters is not plain digits (no sign or spaces), e.g. "{}", "{d}" or "{d-1}".
			if(end == -1 || digit == i + 1 || !int.TryParse(strText.Substring(digit, end - digit), NumberStyles.None, CultureInfo.InvariantCulture, out paramIndex)){
				i++;
				continue;
			}
			var format = strText.Substring(i + 1, digit - i - 1);
			var replacement = string.Empty;

			// An index past the end of the list stops the whole scan, leaving this and every later
			// placeholder untouched.
			if(pParamList.Count - 1 < paramIndex){
				break;	
			}

			switch(format){
			case "d":
				replacement = int.Parse(pParamList[paramIndex]).ToString("N0");
				break;
			case "s":
				replacement = pParamList[paramIndex];
				break;
			case "t":
				replacement = DateUtil.getTimeStr(int.Parse(pParamList[paramIndex]));
				break;
			case "p":
				replacement = (float.Parse(pParamList[paramIndex])/10000f).ToString("0.00") + "%";
				break;
			//区域名字
			case "K":
				replacement = KingdomProxy.instance.getKingdomVOByID(int.Parse(pParamList[paramIndex])).name;
				break;
			//玩家称号
			case "N":
				replacement = LoginService.Instance.loginInfo.home_user_data.base_info.user_name;
				break;
			//联盟名字
			case "U":
				replacement = LoginService.Instance.loginInfo.union_data != null ? LoginService.Instance.loginInfo.union_data.union_name : string.Empty;
				break;
			//联盟简称
			case "UL":
				replacement = LoginService.Instance.loginInfo.union_data != null ? LoginService.Instance.loginInfo.union_data.union_nick : string.Empty;
				break;
			// An unknown format gives an empty replacement, so the placeholder is removed.
			default:
				break;
			}
			
			// string.Replace substitutes every occurrence of this placeholder text, so "{s0} and
			// {s0}" is filled in one pass.
			strText = strText.Replace(strText.Substring(i, end - i + 1), replacement);
			i += (replacement ?? string.Empty).Length;
		}
		return strText;
	}
	
}
