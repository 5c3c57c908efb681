/*
 * Lazily created singleton that parses resprotect_c XML in its constructor into StorshouseDataVO
 * rows keyed by build_buildid. Lookups return one row or null, or every row as a new list.
 */
using System.Collections.Generic;

public class StorshouseDataProxy
{
	private static StorshouseDataProxy _instance = null;
	
	private Dictionary<int, StorshouseDataVO> _dic = null;

	public StorshouseDataProxy()
	{
		setSource();
	}

	public static StorshouseDataProxy instance
	{
		get {
			if (_instance == null) {
				_instance = new StorshouseDataProxy();
			}
			return _instance;
		}
	}
	
	public Dictionary<int, StorshouseDataVO> dic
	{
		get { 
			return _dic; }
	}
	
	public void setSource()
	{
		_dic = new Dictionary<int, StorshouseDataVO>();
		string xmlText = TResources.loadText("conf/resprotect_c","xml");
		XmlParser.XMLParser parser = new XmlParser.XMLParser();
		XmlParser.XMLNode rootNode = parser.Parse(xmlText);
		XmlParser.XMLNodeList userNodeList = rootNode.GetNodeList("ResProtect_Tab>0>ResProtect");
		int length=userNodeList.Count;
		for(int i=0;i<length;i++)
		{
			XmlParser.XMLNode data= userNodeList[i] as XmlParser.XMLNode;
			StorshouseDataVO sVO = new StorshouseDataVO ();
			// The level field holds build_buildid, which becomes the dictionary key.
			sVO.level=int.Parse(data.GetValue("build_buildid>0>_text"));
			sVO.food=int.Parse(data.GetValue("res_res4>0>_text"));
			sVO.wood=int.Parse(data.GetValue("res_res2>0>_text"));
			sVO.ore=int.Parse(data.GetValue("res_res3>0>_text"));
			sVO.stone=int.Parse(data.GetValue("res_res1>0>_text"));
			// Rows with key 0 are skipped and a repeated key overwrites the earlier row.
			if (sVO.level!=0)
			{
				_dic[sVO.level]=sVO;
			}
		}
	}
	/// <summary>
	/// Returns null for an unknown id.
	/// </summary>
	public StorshouseDataVO getStorshouseDataVOByLevel(int id)
	{
		if(_dic.ContainsKey(id))
		{
			return _dic[id];
		}
		return null;
	}
	/// <summary>
	/// Builds a new list on each call, in dictionary enumeration order.
	/// </summary>
	public List<StorshouseDataVO> getSHDVOList()
	{
		List<StorshouseDataVO> list = new List<StorshouseDataVO>();
		foreach(int key in _dic.Keys)
		{
			list.Add(_dic[key]);
		}
		return list;
	}
}
