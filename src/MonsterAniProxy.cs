/*
 * Loads monster animation data keyed by resource id. Each row gives the idle, attack and death
 * animations an x count, a y count, a frame total and a duration, read from the hold, attack and
 * death tags. The constructor loads the config, so it is read once per instance. MonsterProxy
 * reads this singleton during its own load, so that first access triggers this load as well.
 */
using UnityEngine;
using System.Collections.Generic;

public class MonsterAniProxy {
	private static MonsterAniProxy _instance;
	private Dictionary<int,MonsterAniVO> _dic;

	public MonsterAniProxy () {
		setSource();
	}
	
	public static MonsterAniProxy instance {
		get {
			if(_instance == null){
				_instance = new MonsterAniProxy ();
			}
			return _instance;
		}
	}

	private void setSource() {
		_dic = new Dictionary<int, MonsterAniVO>();
	
		string value = TResources.loadText("conf/conf_monsteranimation_c","xml");
		XmlParser.XMLParser xmlParser = new XmlParser.XMLParser();
		XmlParser.XMLNode rootNode = xmlParser.Parse(value);
		XmlParser.XMLNodeList nodelist = rootNode.GetNodeList("Conf_MonsterAnimation_Tab>0>Conf_MonsterAnimation");
			
		//根节点list
		XmlParser.XMLNode node;
		
		int num = nodelist.Count;
		for (int i = 0; i < num; i ++) {
			MonsterAniVO vo = new MonsterAniVO();
			node = nodelist[i] as XmlParser.XMLNode;
			vo.resID = int.Parse(node.GetValue("monsteranimation_id>0>_text"));
			vo.numW_idel = int.Parse(node.GetValue("monsteranimation_holdx>0>_text"));
			vo.numH_idel = int.Parse(node.GetValue("monsteranimation_holdy>0>_text"));
			vo.totalNum_idel = int.Parse(node.GetValue("monsteranimation_holdfraps>0>_text"));
			vo.duration_idel = int.Parse(node.GetValue("monsteranimation_holdapart>0>_text"));
			vo.numW_atk = int.Parse(node.GetValue("monsteranimation_attackx>0>_text"));
			vo.numH_atk = int.Parse(node.GetValue("monsteranimation_attacky>0>_text"));
			vo.totalNum_atk = int.Parse(node.GetValue("monsteranimation_attackfraps>0>_text"));
			vo.duration_atk = int.Parse(node.GetValue("monsteranimation_attackapart>0>_text"));
			vo.numW_die = int.Parse(node.GetValue("monsteranimation_deathx>0>_text"));
			vo.numH_die = int.Parse(node.GetValue("monsteranimation_deathy>0>_text"));
			vo.totalNum_die = int.Parse(node.GetValue("monsteranimation_deathfraps>0>_text"));
			vo.duration_die = int.Parse(node.GetValue("monsteranimation_deathapart>0>_text"));
			// A later row with the same resource id replaces the earlier one.
			_dic[vo.resID] = vo;
		}
	}

	/// <summary>
	/// Returns null for an unknown resource id.
	/// </summary>
	public MonsterAniVO getAniVOByResID(int id){
		if(_dic.ContainsKey(id)){
			return _dic[id];
		}
		return null;
	}
}
