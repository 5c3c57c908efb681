/*
 * Builds localized strings from a comma-separated config value of the form
 * "formatKey,field1,field2". The format text comes from getText. Each following field's text is
 * read from the given XML node, converted according to its placeholder's type, and substituted for
 * the matching placeholder. getText loads the current language's conf table into a static
 * dictionary on first use, and reset drops that dictionary so the next lookup reloads it.
 */
using System;
using System.Collections.Generic;
using XmlParser;

class LMForConf
{
	const char douhao = ',';
	const string symbo_s = "s";
	const string symbo_p = "p";
	const string symbo_t = "t";

	const char kuofu = '{';
	const string ATStr = "@";

	const string _text = ">0>_text";
	const string _n1 = "N1";
	const string _dot0 = ".0";

	static bool haveReportError;
	public static void test()
	{
		string txt = TResources.loadText("lang/text", "xml");
        XMLParser tmpParser = new XMLParser();
        XMLNode tmpBasicNode = tmpParser.Parse(txt);
        XMLNodeList tmpNodeList = tmpBasicNode.GetNodeList("Conf_Text_Tab>0>Conf_Text");
		XMLNode tmpNode = tmpNodeList[0] as XMLNode;
        string strTitle = tmpNode.GetValue("build_desc>0>_text");
		string tmpStr = combinLang(strTitle, tmpNode);
		DebugUtil.Log(tmpStr);
	}

	/// <summary>
	/// 地图运营活动用的combinLang
	/// </summary>
	public static string combinLang(string str,XMLNode node)
	{
		string[] arr = str.Split(douhao);
		string fmtStr = arr[0];
		string result = getText(fmtStr);
		int len = arr.Length;
		for (int i = 1; i < len; i++) 
		{
			// Field i fills placeholder i-1; if a placeholder is missing, the input comes back
			// unchanged.
			string FMT = getFormat(fmtStr,i-1,str);
			if(FMT == null)
			{
				return str;
			}
			string txtStr = arr[i] + _text;
			string tmpStr = node.GetValue(txtStr);
			// The placeholder's second character picks the conversion: p divides by 100, t formats
			// a time, and s takes text.
			string type = FMT.Substring(1,1);

			if(symbo_p == type)
			{
				// Converts hundredths to one decimal and drops a trailing .0, so 1250 gives 12.5
				// and 1200 gives 12.
				tmpStr = (int.Parse(tmpStr) / 100f).ToString(_n1);
				tmpStr = tmpStr.Replace(_dot0,String.Empty);

			}
			else if(symbo_t == type)
			{
				tmpStr = DateUtil.getTimeLangStr(int.Parse(tmpStr));
			}
			else if(symbo_s == type)
			{
				// An s value starting with @ is a language key, looked up through getText.
				if(arr[i].StartsWith(ATStr))
				{
					string txt = arr[i].Substring(1);
					tmpStr = getText(txt);
				}
			}

			result = result.Replace(FMT,tmpStr);
		}

		result = LM.fixArab(result);
		return result;
	}

	static string getFormat(string langID,int dex,string nodeText = "")
	{
		string txt = getText(langID);

		char[] arr = txt.ToCharArray();
		int len = arr.Length;
		// Returns the first four-character run starting with { whose third character's digit
		// equals dex, for example {s0} for dex 0; only single-digit indices can match, and the
		// loop bound keeps i+3 in range.
		for (int i = 0; i < len - 3; i++)
		{
			if(arr[i] == kuofu)
			{
				if(((int)Char.GetNumericValue(arr[i+2])) == dex)
				{
					return String.Empty + arr[i] + arr[i+1] + arr[i+2] + arr[i+3];
				}
			}
		}

		// A miss is logged once per process, and only in debug builds.
		if(GameConfig.isDebugingBuild)
		{
			if(!haveReportError)
			{
				DebugUtil.LogError("多言语问题,配置表是 " + nodeText + "    text.xml中是 " + txt);
				haveReportError = true;
			}
		}

		return null;
	}

	public static void reset()
	{
		_dic = null;
	}

	static Dictionary<string, LangVO> _dic;
	private static void setSource()
	{
		string txt = TResources.loadText("lang/conf_" + LM.currentLangName , "xml");
		XMLParser tmpParser = new XMLParser();
		XMLNode tmpBasicNode = tmpParser.Parse(txt);
		XMLNodeList tmpNodeList = tmpBasicNode.GetNodeList("lang_Tab>0>lang");
		int leng = tmpNodeList.Count;


		_dic = new Dictionary<string, LangVO>();

		for (int i = 0; i < leng; i++) {

			XMLNode tmpNode = tmpNodeList[i] as XMLNode;
			LangVO tmpItemVO;

			tmpItemVO = new LangVO();

			string idPath = "id>0>_text";
			tmpItemVO.key = tmpNode.GetValue(idPath);
			string strPath = "str>0>_text";
			tmpItemVO.str = tmpNode.GetValue(strPath);

			// A repeated id overwrites the earlier entry.
			_dic[tmpItemVO.key] = tmpItemVO;
		}
	}

	public static string getText(string key)
	{
		if(_dic == null)
		{
			setSource();
		}
		
		if(_dic.ContainsKey(key))
		{
			return _dic[key].str;
		}
		// Unknown keys come back as the key itself.
		return key;
	}



}
