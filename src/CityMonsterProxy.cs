/*
 * Loads city monster config into two indexes. The first is keyed by position, where a later row
 * with the same position replaces the earlier one. The second is keyed by group, where every row
 * is kept in file order. getListByGroup returns a fresh empty list for an unknown group but the
 * cached list otherwise, so changes a caller makes to that list also change the cache.
 */
using UnityEngine;
using System.Collections.Generic;

public class CityMonsterProxy {

	private static CityMonsterProxy _instance;
	private Dictionary<int,CityMonsterVO> _dic;
	private Dictionary<int,List<CityMonsterVO>> _groupDic;

	public CityMonsterProxy () {
		setSource();
	}
	
	public static CityMonsterProxy instance {
		get {
			if(_instance == null){
				_instance = new CityMonsterProxy ();
			}
			return _instance;
		}
	}

	public void setSource() {
		_dic = new Dictionary<int, CityMonsterVO>();
		_groupDic = new Dictionary<int, List<CityMonsterVO>>();
		string value = TResources.loadText("conf/conf_citymonster_c","xml");
		XmlParser.XMLParser xmlParser = new XmlParser.XMLParser();
		XmlParser.XMLNode rootNode = xmlParser.Parse(value);
		XmlParser.XMLNodeList nodelist = rootNode.GetNodeList("Conf_CityMonster_Tab>0>Conf_CityMonster");
			
		//根节点list
		XmlParser.XMLNode node;
		CityMonsterVO vo;
		
		int num = nodelist.Count;
		for (int i=0; i < num; i ++) {
			node = nodelist[i] as XmlParser.XMLNode;
			vo = new CityMonsterVO();
			vo.id = int.Parse(node.GetValue("citymonster_id>0>_text"));
			vo.monsterID = int.Parse(node.GetValue("citymonster_monsterid>0>_text"));
			vo.pos = int.Parse(node.GetValue("citymonster_position>0>_text"));
			vo.group = int.Parse(node.GetValue("citymonster_group>0>_text"));
			// The dictionary is keyed by position, not id, to match getMonsterVOByPos.
			_dic[vo.pos] = vo;
			if(!_groupDic.ContainsKey(vo.group)){
				_groupDic[vo.group] = new List<CityMonsterVO>();
			}
			_groupDic[vo.group].Add(vo);
		}
	}

	public CityMonsterVO getMonsterVOByPos(int pos){
		if(_dic.ContainsKey(pos)){
			return _dic[pos];
		}
		return null;
	}

	public List<CityMonsterVO> getListByGroup(int group){
		if(!_groupDic.ContainsKey(group)){return new List<CityMonsterVO>();}
		return _groupDic[group];
	}
}
