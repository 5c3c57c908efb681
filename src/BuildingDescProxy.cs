/*
 * Loads the name, build description, function tips and function description of each building from
 * conf/builddesc_c. They go into a dictionary keyed by build id, which the lazy instance getter
 * builds only once. The views in this program read functips and funcdesc from it.
 */
using UnityEngine;
using System.Collections.Generic;
using XmlParser;

public class BuildingDescProxy {

	private static BuildingDescProxy 						_instance;
	private Dictionary<int, BuildingDescVO>					_dic;

	public BuildingDescProxy() {
		setSource();
	}

	public static BuildingDescProxy instance {
		get {
			if (_instance == null) {
				_instance = new BuildingDescProxy();
			}
			return _instance;
		}
	}

	public Dictionary<int, BuildingDescVO> dic {
		get {
			return _dic;
		}
	}

	/// <summary>
	/// Starts from an empty dictionary on every call, and a repeated build_id keeps the last row. A
	/// non-numeric build_id makes int.Parse throw.
	/// </summary>
	public void setSource() {
		_dic 					= new Dictionary<int, BuildingDescVO>();

		string resInfoText 		= TResources.loadText("conf/builddesc_c", "xml");
		XMLParser xmlParser 	= new XMLParser();
		XMLNode rootNode 		= xmlParser.Parse(resInfoText);
		XMLNodeList listNode 	= rootNode.GetNodeList("BuildsDescData_Tab>0>BuildsDescData");
		for (int i = 0, max = listNode.Count; i < max; i++) {
			XMLNode curNode 				= listNode[i] as XMLNode;
			BuildingDescVO vo 				= new BuildingDescVO();
			vo.id 							= int.Parse(curNode.GetValue("build_id>0>_text"));
			vo.name 						= LMForConf.combinLang(curNode.GetValue("build_name>0>_text"), curNode);
			vo.builddesc 					= LMForConf.combinLang(curNode.GetValue("build_builddesc>0>_text"), curNode);
			vo.functips 					= LMForConf.combinLang(curNode.GetValue("build_functips>0>_text"), curNode);
			vo.funcdesc 					= LMForConf.combinLang(curNode.GetValue("build_funcdesc>0>_text"), curNode);
			_dic[vo.id]                     = vo;
		}
	}

	/// <summary>
	/// Returns null when the id is absent, so a caller that reads a field directly needs the id to
	/// be configured.
	/// </summary>
	public BuildingDescVO getBuildingDescVOByID(int id) {
		if (_dic.ContainsKey(id)) {
			return _dic[id];
		}
		return null;
	}
}
