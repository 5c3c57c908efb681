/*
 * Loads common monster config into a dictionary keyed by monster id. Each record gets its
 * localized texts and four award icon strings, in the order icon1 to icon4. It also gets its
 * animation record from MonsterAniProxy, looked up by resID, which is null when none exists. The
 * first access of this singleton therefore loads the animation config too, if it is not already
 * loaded.
 */
using UnityEngine;
using System.Collections.Generic;

public class MonsterProxy {
	private static MonsterProxy _instance;
	private Dictionary<int,MonsterVO> _dic;

	public MonsterProxy () {
		setSource();
	}
	
	public static MonsterProxy instance {
		get {
			if(_instance == null){
				_instance = new MonsterProxy ();
			}
			return _instance;
		}
	}

	public void setSource() {
		_dic = new Dictionary<int, MonsterVO>();
		string value = TResources.loadText("conf/conf_commonmonster_c","xml");
		XmlParser.XMLParser xmlParser = new XmlParser.XMLParser();
		XmlParser.XMLNode rootNode = xmlParser.Parse(value);
		XmlParser.XMLNodeList nodelist = rootNode.GetNodeList("Conf_CommonMonster_Tab>0>Conf_CommonMonster");
			
		//根节点list
		XmlParser.XMLNode node;
		MonsterVO vo;
		
		int num = nodelist.Count;
		for (int i=0; i < num; i ++) {
			node = nodelist[i] as XmlParser.XMLNode;
			vo = new MonsterVO();
			vo.id = int.Parse(node.GetValue("commonmonster_id>0>_text"));
			vo.resID = int.Parse(node.GetValue("commonmonster_resid>0>_text"));
			vo.hp = int.Parse(node.GetValue("commonmonster_hp>0>_text"));
			vo.level = int.Parse(node.GetValue("commonmonster_rank>0>_text"));
			vo.needPower = int.Parse(node.GetValue("commonmonster_usepower>0>_text"));
			vo.name = LMForConf.combinLang(node.GetValue("commonmonster_name>0>_text"),node);
			vo.desc = LMForConf.combinLang(node.GetValue("commonmonster_desc>0>_text"),node);
			vo.awardIcons = new List<string>();
			vo.awardIcons.Add(node.GetValue("commonmonster_icon1>0>_text"));
			vo.awardIcons.Add(node.GetValue("commonmonster_icon2>0>_text"));
			vo.awardIcons.Add(node.GetValue("commonmonster_icon3>0>_text"));
			vo.awardIcons.Add(node.GetValue("commonmonster_icon4>0>_text"));
			vo.difficulty=LMForConf.combinLang(node.GetValue("commonmonster_rankdesc>0>_text"),node);
			// Needs resID to be set first, on the line above, since the lookup uses it.
			vo.aniVO = MonsterAniProxy.instance.getAniVOByResID(vo.resID);
			vo.suggestion = LMForConf.combinLang(node.GetValue("commonmonster_powerdesc>0>_text"),node);
			_dic[vo.id] = vo;
		}
	}

	/// <summary>
	/// Returns null for an unknown monster id.
	/// </summary>
	public MonsterVO getMonsterVOByID(int id){
		if(_dic.ContainsKey(id)){
			return _dic[id];
		}
		return null;
	}

}
