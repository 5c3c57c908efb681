/*
 * Loads the research config table and indexes its rows three ways: by id, by kind and by type. The
 * constructor only reads the raw text. setSource parses it into fresh dictionaries and sets isDone
 * at the end, so lookups made before that find null dictionaries. setSourceInNewThread runs the
 * same parse on a background thread and returns at once, and callers poll isDone.
 */
using System.Collections.Generic;
using XmlParser;
using UnityEngine;


public class TecConfProxy
{
	private  static TecConfProxy _instance;
	
	private string xmlText;
	private Dictionary<int,TecAdvancedVO> _dic;
	private Dictionary<int,List<TecAdvancedVO>> _kindDic;
	private Dictionary<int,List<TecAdvancedVO>> _typeDic;
	
	public TecConfProxy()
	{
		xmlText = TResources.loadText("conf/research_c");
		
	}

	public static TecConfProxy instance
    {
		get
        {
            if (_instance == null)
				_instance = new TecConfProxy();
 
            return _instance;
        }
    }
    
    public Dictionary<int,TecAdvancedVO> dic{
    	get{
    		return _dic;
    	}
    }

    /// <summary>
    /// Each call replaces all three dictionaries, so lists handed out earlier keep the old rows.
    /// </summary>
    public void setSource(){
		_kindDic = new Dictionary<int, List<TecAdvancedVO>>();
    	_dic = new Dictionary<int, TecAdvancedVO>();
    	_typeDic = new Dictionary<int, List<TecAdvancedVO>>();
		XMLParser parser = new XMLParser();
		XMLNode xNode = parser.Parse(xmlText);
		XMLNodeList nodelist = xNode.GetNodeList("ResearchData_Tab>0>ResearchData");
		
		// Each path selects the text of the first child with that tag under one ResearchData node.
		string research_id = "research_id>0>_text";
		string research_type = "research_type>0>_text";
		string research_class = "research_class>0>_text";
		string research_classname = "research_classname>0>_text";
		
		string research_upgradetech = "research_upgradetech>0>_text";
		string research_pretech = "research_pretech>0>_text";
		string research_prebuild = "research_prebuild>0>_text";
		string research_func = "research_func>0>_text";
		string research_param1 = "research_param1>0>_text";
		string research_param2 = "research_param2>0>_text";
		string research_classlevel = "research_classlevel>0>_text";
		string research_classmaxlevel = "research_classmaxlevel>0>_text";
		string research_researchtime = "research_researchtime>0>_text";
		string research_resource = "research_resource>0>_text";
		
		string research_power = "research_power>0>_text";
		string research_addexp = "research_addexp>0>_text";
		
		string research_icon = "research_icon>0>_text";
		string research_classdesc = "research_classdesc>0>_text";
		string research_shortname = "research_shortname>0>_text";
		
		int nodeLen = nodelist.Count;
		for (int i = 0; i < nodeLen; i++){
			XMLNode node = nodelist[i] as XMLNode;
			TecAdvancedVO vo = new TecAdvancedVO();
			// int.Parse throws on an empty or non-numeric cell, which stops the load before isDone
			// is set.
			vo.id = int.Parse (node.GetValue(research_id));
			// The table's type column fills kind, and its class column fills type.
			vo.kind = int.Parse (node.GetValue(research_type));
			vo.type = int.Parse (node.GetValue(research_class));
			vo.name = LMForConf.combinLang(node.GetValue(research_classname), node);
			vo.nextLevelTecID = int.Parse (node.GetValue(research_upgradetech));
			vo.preTech = SplitToIntList.split(node.GetValue(research_pretech), '|');
			vo.preBuild = SplitToIntList.split(node.GetValue(research_prebuild), '|');
			vo.tecFuc = int.Parse (node.GetValue(research_func));
			vo.param1 = int.Parse (node.GetValue(research_param1));
			vo.param2 = int.Parse (node.GetValue(research_param2));
			vo.level = int.Parse (node.GetValue(research_classlevel));
			vo.maxLevel = int.Parse (node.GetValue(research_classmaxlevel));
			vo.costTime = int.Parse (node.GetValue(research_researchtime));
			vo.needSource = SplitToIntList.split(node.GetValue(research_resource), '|');
			
			vo.addPower = int.Parse (node.GetValue(research_power));
			vo.addExp = int.Parse (node.GetValue(research_addexp));
			
			vo.resID = int.Parse (node.GetValue(research_icon));
			vo.desc = LMForConf.combinLang(node.GetValue(research_classdesc), node);
			vo.shortName = LMForConf.combinLang(node.GetValue(research_shortname), node);

			// Every row from this table is marked as research, so icon uses the tech folder and
			// showColor comes from the branch kind.
			vo.isTec = true;
			// A later row with the same id overwrites the earlier one in dic, but both rows are
			// still added to the kind and type lists.
			_dic[vo.id] = vo;
			if(!_kindDic.ContainsKey(vo.kind)){
				_kindDic[vo.kind] = new List<TecAdvancedVO>();
			}
			_kindDic[vo.kind].Add(vo);
			if(!_typeDic.ContainsKey(vo.type)){
				_typeDic[vo.type] = new List<TecAdvancedVO>();
			}
			_typeDic[vo.type].Add(vo);
		}
		_isDone = true;
    }

    /// <summary>
    /// Returns true only when the row's function has a config entry marked as percent. A null row
    /// or an unknown function gives false.
    /// </summary>
    public bool getIsPrecentParam(TecAdvancedVO vo){
    	if(vo == null){return false;}
    	FucDescVO funcDescVO = FucDescConf.instance.getFucDescVOByID(vo.tecFuc);
    	if(funcDescVO != null && funcDescVO.isPercent){
    		return true;
    	}else{
    		return false;
    	}
    }

    public TecAdvancedVO getTecAdvancedVOByID(int id){
    	if(_dic.ContainsKey(id)){
    		return _dic[id];
    	}else{
    		return null;
    	}
    }
    /// <summary>
    /// Indexes directly, so an unknown kind throws KeyNotFoundException instead of returning null.
    /// </summary>
    public List<TecAdvancedVO> getTecAdvacedVOListByKind(int kind){
    	return _kindDic[kind];
    }

	/// <summary>
	/// Works like the kind lookup. Callers get the shared list itself, so changing it changes the
	/// index.
	/// </summary>
	public List<TecAdvancedVO> getTecAdvacedVOListByType(int type){
		return _typeDic[type];
	}
	
	public void setSourceInNewThread(){
		if(_isDone)return;
		System.Threading.Thread t1 = new System.Threading.Thread(new System.Threading.ThreadStart(setSource));
		// A background thread does not keep the process alive when the app exits.
		t1.IsBackground = true;
		t1.Start();
	}
	
	private bool _isDone;
	public bool isDone{get{ return _isDone;}}
}
