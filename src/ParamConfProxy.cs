/*
 * Loads one XML config resource into a string-to-string dictionary and serves lookups from it as
 * raw strings, ints or ulongs. The shared instance is created lazily and loads the table in its
 * constructor, so the first read of instance parses the file. Calling setSource again throws away
 * the old dictionary and rebuilds it from the resource.
 */
using UnityEngine;
using System.Collections.Generic;

//功能参数控制代理
public class ParamConfProxy{
	private static ParamConfProxy _instance;

	private Dictionary<string,string> _dic;

	public ParamConfProxy()
	{
		setSource ();
	}

	public static ParamConfProxy instance
	{
		get
		{
			if(_instance == null)
				_instance = new ParamConfProxy();
			return _instance;
		}
	}
		
	public void setSource()
	{
		_dic = new Dictionary<string, string>();

		string tmp = TResources.loadText("conf/conf_config_c", "xml"); 

		XmlParser.XMLParser xmlParser = new XmlParser.XMLParser();
		
		XmlParser.XMLNode xmlNode = xmlParser.Parse(tmp);

		XmlParser.XMLNodeList nodeList = xmlNode.GetNodeList("Conf_Config_Tab>0>Conf_Config");

		int countI = nodeList.Count;
		for(int i = 0;i < countI;i++)
		{
			XmlParser.XMLNode node = nodeList[i] as XmlParser.XMLNode;
			
			string k = node.GetValue("conf_confname>0>_text");
			string v = node.GetValue("conf_param>0>_text");
			
			// Indexer assignment means a repeated conf_confname keeps the value of the last row
			// read instead of throwing.
			_dic[k] = v;
		}
	}

	public string getParam(string key)
	{
		if(_dic.ContainsKey(key))
			return _dic[key];

		return null;
	}

	public int GetIntParam( string key )
	{
		if( _dic.ContainsKey( key))
		{
			return int.Parse(_dic [key]);
		}
		// A missing key gives -1, which callers cannot tell apart from a stored -1; a present but
		// non-numeric value makes int.Parse throw.
		return -1;
	}

	public ulong GetUlongParam( string key )
	{
		if( _dic.ContainsKey( key))
		{
			return ulong.Parse(_dic [key]);
		}
		return 0L;
	}
}
