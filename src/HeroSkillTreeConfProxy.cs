/*
 * Loads hero skill definitions from the conf/skill_c XML into TecAdvancedVO objects and indexes
 * them three ways: by skill_id, by kind (skill_type) and by type (skill_class). The shared
 * instance is created on first access and parses the file once in its constructor; lookups then
 * read only the in-memory dictionaries. getIsPrecentParam consults FucDescConf for whether a
 * skill's function value is a percentage.
 */
using UnityEngine;
using System.Collections.Generic;
using XmlParser;
public class HeroSkillTreeConfProxy
{
	private static HeroSkillTreeConfProxy _instance;
	private Dictionary<int,TecAdvancedVO> _dic;
	private Dictionary<int,List<TecAdvancedVO>> _kindDic;
	private Dictionary<int,List<TecAdvancedVO>> _typeDic;
	public HeroSkillTreeConfProxy()
	{
		setSource();
	}
	
	public static HeroSkillTreeConfProxy instance
	{
		get{
			if(_instance == null)
			{
				_instance  = new HeroSkillTreeConfProxy();
			}
			return _instance;
		}
	}
	//get
	public Dictionary<int,TecAdvancedVO> dic
	{
		get{
			return _dic;
		}
	}
	//methods
	public void setSource()
	{
		// Rebuilds all three indexes from scratch, so calling it again discards the previous data.
		_kindDic = new Dictionary<int, List<TecAdvancedVO>>();
		_dic = new Dictionary<int,TecAdvancedVO>();
		_typeDic = new Dictionary<int,List<TecAdvancedVO>>();
		string cityXmlString = TResources.loadText("conf/skill_c","xml");
		
		XMLParser parser = new XMLParser();
		XMLNode rootNode = parser.Parse(cityXmlString);
		
		XMLNodeList nodeList = rootNode.GetNodeList("SkillData_Tab>0>SkillData");
		
		int count = nodeList.Count;
		for(int i = 0 ; i < count; ++i)
		{
			XMLNode node = nodeList[i] as XMLNode;
			TecAdvancedVO vo = new TecAdvancedVO();
			// Each numeric field goes through int.Parse, so a missing or non-numeric value throws
			// and stops loading.
			vo.id = int.Parse(node.GetValue("skill_id>0>_text"));
			vo.kind = int.Parse(node.GetValue("skill_type>0>_text"));
			vo.type = int.Parse(node.GetValue("skill_class>0>_text"));
			vo.name = LMForConf.combinLang(node.GetValue("skill_classname>0>_text"),node);
			vo.desc = LMForConf.combinLang(node.GetValue("skill_classdesc>0>_text"),node);
			vo.nextLevelTecID = int.Parse(node.GetValue("skill_upgradeskill>0>_text"));
			vo.preTech = SplitToIntList.split(node.GetValue("skill_preskill>0>_text"),'|');
			vo.preBuild = new List<int>();
			vo.tecFuc =int.Parse(node.GetValue("skill_func>0>_text"));
			vo.param1 = int.Parse(node.GetValue("skill_param1>0>_text"));
			vo.param2 = int.Parse(node.GetValue("skill_param2>0>_text"));
			vo.level = int.Parse(node.GetValue("skill_classlevel>0>_text"));
			vo.maxLevel = int.Parse(node.GetValue("skill_classmaxlevel>0>_text"));
			// Fields with no column in this file are given fixed defaults.
			vo.costTime = 0;
			vo.needSource = new List<int>();
			vo.addPower= int.Parse(node.GetValue("skill_power>0>_text"));
			vo.addExp = 0;
			vo.resID = int.Parse(node.GetValue("skill_icon>0>_text"));
			vo.isTec = false;
			vo.longName =  LMForConf.combinLang(node.GetValue("skill_classlongname>0>_text"),node);
			// A repeated skill_id overwrites the earlier entry here, while the kind and type lists
			// keep both.
			_dic[vo.id] = vo;
			if(!_kindDic.ContainsKey(vo.kind))
			{
				_kindDic[vo.kind] = new List<TecAdvancedVO>();
			}
			_kindDic[vo.kind].Add(vo);

			if(!_typeDic.ContainsKey(vo.type))
			{
				_typeDic[vo.type] = new List<TecAdvancedVO>();
			}
			
			_typeDic[vo.type].Add(vo);
		}


	}
	
	public TecAdvancedVO getTecAdvancedVOByID(int id)
	{
		
		if(_dic.ContainsKey(id))
		{
			return _dic[id];
		}
		return null;
	}

	public List<TecAdvancedVO> getTecAdvacedVOListByKind(int kind)
	{
		// Unlike the type lookup, an unknown kind throws KeyNotFoundException instead of returning
		// null.
		return _kindDic[kind];
	}
	
	/// <summary>
	/// A null vo, or a function id without a FucDescConf entry, gives false.
	/// </summary>
	public bool getIsPrecentParam(TecAdvancedVO vo)
	{
		if(vo == null)
		{
			return false;
		}
		FucDescVO fdv = FucDescConf.instance.getFucDescVOByID(vo.tecFuc);
		if( fdv != null && fdv.isPercent)
		{
			return true;
		}
		return false;
	}


	
	public List<TecAdvancedVO> getTecAdvacedVOListByType(int type)
	{
		if(_typeDic.ContainsKey(type))
		{
			return _typeDic[type];
		}
		DebugUtil.LogError(type + " can not be find in heroSKill type");
		return null;
	}
}
