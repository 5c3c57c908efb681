/*
 * Loads the research branch table into a dictionary keyed by kind as soon as the singleton is
 * built, because the constructor calls setSource. Lookups by kind return the branch row, or a
 * fallback of colour 0 or null.
 */
using UnityEngine;
using XmlParser;
using System.Collections.Generic;

public class TecKindProxy  {
	private static TecKindProxy _instance;
	private Dictionary<int,TecKindVO> _dic;

	public TecKindProxy(){
		setSource();
	}
	
	public static TecKindProxy instance
	{
		get
		{
			if (_instance == null)
				_instance = new TecKindProxy();
			
			return _instance;
		}
	}

	public Dictionary<int,TecKindVO> dic{get{return _dic;}}
	
	/// <summary>
	/// Calling this again rebuilds the dictionary from the file, and a repeated kind id keeps the
	/// last row.
	/// </summary>
	public void setSource()
	{
		_dic = new Dictionary<int, TecKindVO>();

		string xmlText = TResources.loadText("conf/researchtreeshow_c");
		XMLParser parser = new XMLParser();
		XMLNode xNode = parser.Parse(xmlText);
		XMLNodeList nodelist = xNode.GetNodeList("ResearchTreeshow_Tab>0>ResearchTreeshow");
		
		string kind = "researchtree_id>0>_text";
		string unlockLevel = "researchtree_unlocklevel>0>_text";
		string showLevel = "researchtree_showlevel>0>_text";
		string name = "researchtree_name>0>_text";
		string showType = "researchtree_type>0>_text";
		int nodeLen = nodelist.Count;
		
		for (int i = 0; i < nodeLen; i++){
			XMLNode node = nodelist[i] as XMLNode;
			TecKindVO vo = new TecKindVO();
			
			vo.kind = int.Parse(node.GetValue(kind));
			vo.showLevel = int.Parse(node.GetValue(showLevel));
			vo.unlockLevel = int.Parse (node.GetValue(unlockLevel));
			vo.name = LMForConf.combinLang(node.GetValue(name), node);
			vo.showColor = int.Parse(node.GetValue(showType));
			_dic[vo.kind] = vo;
		}	
	}
	/// <summary>
	/// An unknown kind gives colour 0, which TecTreeRender matches to no sprite, so the background
	/// stays as it was.
	/// </summary>
	public int getShowColorByKind(int k){
		if(_dic.ContainsKey(k)){
			return _dic[k].showColor;
		}else{
			return 0;
		}
	}

	public TecKindVO getVOByKind(int k){
		if(_dic.ContainsKey(k)){
			return _dic[k];
		}else{
			return null;
		}
	}
}
