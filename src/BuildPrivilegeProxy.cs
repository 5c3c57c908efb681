/*
 * Loads per-building privilege text from conf/buildprivilegedesc_c and fills its number
 * placeholders from other tables, chosen by the building's type in BuildConfProxy. Constructing it
 * therefore also initialises BuildConfProxy and StrongHoldProxy, and StorshouseDataProxy for
 * storehouse rows. Views then fetch every entry that shares a building's type through
 * getBPVOListByBuildVO.
 */
using UnityEngine;
using System.Collections.Generic;
using XmlParser;

public class BuildPrivilegeProxy {
	private static BuildPrivilegeProxy 						_instance;
	private Dictionary<int, BuildPrivilegeVO> 				_dic;

	public BuildPrivilegeProxy() {
		setSource();
	}

	public static BuildPrivilegeProxy instance {
		get {
			if (_instance == null) {
				_instance = new BuildPrivilegeProxy();
			}
			return _instance;
		}
	}

	public Dictionary<int, BuildPrivilegeVO> dic {
		get {
			return _dic;
		}
	}

	public void setSource() {
		_dic 					= new Dictionary<int, BuildPrivilegeVO>();

		string resInfoText 		= TResources.loadText("conf/buildprivilegedesc_c", "xml");
		XMLParser xmlParser 	= new XMLParser();
		XMLNode rootNode 		= xmlParser.Parse(resInfoText);
		XMLNodeList listNode 	= rootNode.GetNodeList("BuildsPrivilegeDescData_Tab>0>BuildsPrivilegeDescData");
		for (int i = 0, max = listNode.Count; i < max; i++) {
			XMLNode curNode 				= listNode[i] as XMLNode;
			BuildPrivilegeVO vo 			= new BuildPrivilegeVO();
			vo.id 							= int.Parse(curNode.GetValue("build_id>0>_text"));
			vo.str 							= LMForConf.combinLang(curNode.GetValue("build_desc>0>_text"), curNode);

			// Fetched for every row before the type is known, though only troop rows read it.
			StrongHoldVO statVO = StrongHoldProxy.instance.getStrongHoldVOByID(vo.id);
			// Troop buildings take {d0}..{d2} from stronghold data and storehouses take {d0} from
			// storehouse data; other types, and ids build_c lacks (the Prison's 3020 of
			// HackBaseInfoView), keep their raw text.
			if (BuildConfProxy.instance.getBuildAdvancedVOByID(vo.id)?.type == (int)BuildType.TROOP) {
				// For example, a troop row reading "{d0} men" with troopMen 500 becomes "500 men";
				// {d1} and {d2} are replaced the same way.
				vo.str 			= vo.str.Replace("{d0}", statVO.troopMen.ToString());
				vo.str 			= vo.str.Replace("{d1}", statVO.troopNum.ToString());
				vo.str 			= vo.str.Replace("{d2}", statVO.cropsNum.ToString());
            }
            else if (BuildConfProxy.instance.getBuildAdvancedVOByID(vo.id)?.type == (int)BuildType.STORSHOUSE) {
                // The build id itself is passed as the level argument of the storehouse lookup.
                vo.str = vo.str.Replace("{d0}", StorshouseDataProxy.instance.getStorshouseDataVOByLevel(vo.id).food.ToString());
            }
			_dic[vo.id]                  = vo;
		}
	}

	public BuildPrivilegeVO getBPVOByBuildID(int id) {
		if (dic.ContainsKey(id)) {
			return dic[id];
		}
		return null;
	}

	/// <summary>
	/// Matches by type only, so entries for every level of the building's type come back, not just
	/// its own id. Ids missing from build_c give null and never match, and bVO must be non-null
	/// with an advancedVO.
	/// </summary>
	public List<BuildPrivilegeVO> getBPVOListByBuildVO(BuildingVO bVO) {
		List<BuildPrivilegeVO> listRes = new List<BuildPrivilegeVO>();
		foreach(int key in dic.Keys) {
			if (bVO.advancedVO.type == BuildConfProxy.instance.getBuildAdvancedVOByID(key)?.type) {
				listRes.Add(dic[key]);
			}
		}
		return listRes;
	}

	public string strongHoldInfoReplace(string oldValue, string newValue) {
		string s = string.Empty;
		return s;
	}
}

public class BuildPrivilegeVO {
	public int id = 1;
	public string str = string.Empty;

	public BuildPrivilegeVO(){}

	/// <summary>
	/// Turns each two-character backslash-n sequence stored in the text into a real line break.
	/// </summary>
	public string desc() {
		return str.Replace (@"\n", "\n");
	}
}
