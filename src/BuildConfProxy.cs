/*
 * Loads the building table from conf/build_c into one BuildAdvancedVO per row, keyed by build id,
 * and answers lookups from that dictionary. The shared instance is created lazily on first access,
 * and its constructor parses the whole file at once, so the first read of instance pays the load
 * cost. BuildPrivilegeProxy, BuildRewardDescConfProxy and BuildingRequirementVO read building
 * type, level, name and rewards through getBuildAdvancedVOByID.
 */
using UnityEngine;
using System.Collections.Generic;
using XmlParser;

public class BuildConfProxy {
	/// <summary>
	/// Created lazily by the instance getter; the public constructor can still make separate
	/// copies, and each one reparses the file.
	/// </summary>
	private static BuildConfProxy 					_instance;
	private Dictionary<int, BuildAdvancedVO> 		_dic;

	public BuildConfProxy() {
		setSource();
	}

	public static BuildConfProxy instance {
		get {
			if (_instance == null) {
				_instance = new BuildConfProxy();
			}
			return _instance;
		}
	}

	public Dictionary<int, BuildAdvancedVO> dic {
		get {
			return _dic;
		}
	}

	/// <summary>
	/// Replaces the dictionary with a fresh one, so calling it again reloads everything. A repeated
	/// build_id overwrites the earlier row instead of throwing, because the store goes through the
	/// indexer. int.Parse throws on an empty or non-numeric cell, so every numeric column except
	/// build_func must hold a number.
	/// </summary>
	public void setSource() {
		_dic 					= new Dictionary<int, BuildAdvancedVO>();

		string resInfoText 		= TResources.loadText("conf/build_c", "xml");
		XMLParser xmlParser 	= new XMLParser();
		XMLNode rootNode 		= xmlParser.Parse(resInfoText);
		XMLNodeList listNode 	= rootNode.GetNodeList("BuildsData_Tab>0>BuildsData");
		for (int i = 0, max = listNode.Count; i < max; i++) {
			XMLNode curNode 				= listNode[i] as XMLNode;
			BuildAdvancedVO buildAVO 		= new BuildAdvancedVO();
			buildAVO.id 					= int.Parse(curNode.GetValue("build_id>0>_text"));
			buildAVO.resID 					= int.Parse(curNode.GetValue("build_arts>0>_text"));
			buildAVO.name 					= LMForConf.combinLang(curNode.GetValue("build_name>0>_text"), curNode);
			buildAVO.desc 					= LMForConf.combinLang(curNode.GetValue("build_desc>0>_text"), curNode);
			buildAVO.type 					= int.Parse(curNode.GetValue("build_class>0>_text"));
			// Only the value 1 counts as outside, while canMove and canDestruct below treat any
			// non-zero value as true.
			buildAVO.isOutside 				= int.Parse(curNode.GetValue("build_outsidetype>0>_text")) == 1 ? true : false;
			buildAVO.costTime 				= int.Parse(curNode.GetValue("build_buildtime>0>_text"));
			// An empty build_func leaves buildFuc at its default; casting to the enum and back
			// does not change the number.
			if (curNode.GetValue("build_func>0>_text") != string.Empty) {
				buildAVO.buildFuc 			= (int)(BuildFuctionType)(int.Parse(curNode.GetValue("build_func>0>_text")));
			}
			buildAVO.param 					= int.Parse(curNode.GetValue("build_param1>0>_text"));
			buildAVO.level 					= int.Parse(curNode.GetValue("build_level>0>_text"));
			buildAVO.maxNum 				= int.Parse(curNode.GetValue("build_limit>0>_text"));
			// A limit of 0 is read as effectively unlimited, so a row with build_limit 0 ends up
			// with maxNum 99999.
			if (buildAVO.maxNum == 0) {
				buildAVO.maxNum             = 99999;
			}
			buildAVO.needSource             = SplitToIntList.split(curNode.GetValue("build_resource>0>_text"), '|');
			buildAVO.preBuild 				= SplitToIntList.split(curNode.GetValue("build_prebuild>0>_text"), '|');
			buildAVO.preTech 				= SplitToIntList.split(curNode.GetValue("build_pretech>0>_text"), '|');
			buildAVO.preItemID              = int.Parse(curNode.GetValue("build_specialitem>0>_text"));
			buildAVO.preItemNum             = int.Parse(curNode.GetValue("build_itemnum>0>_text"));
			buildAVO.noItemCost             = int.Parse(curNode.GetValue("build_itemfastbuild>0>_text"));
			buildAVO.noSourceCostArr        = SplitToIntList.split(curNode.GetValue("build_resfastbuild>0>_text"), '|');
			buildAVO.maxLevel 				= int.Parse(curNode.GetValue("build_maxlevel>0>_text"));
			buildAVO.nextLevelBuildingID    = int.Parse(curNode.GetValue("build_upgradebuild>0>_text"));
			buildAVO.addExp 				= int.Parse(curNode.GetValue("build_addexp>0>_text"));
            buildAVO.addPower               = int.Parse(curNode.GetValue("build_power>0>_text"));
			buildAVO.canMove 				= int.Parse(curNode.GetValue("build_moveable>0>_text")) == 0 ? false : true;
			buildAVO.canDestruct 			= int.Parse(curNode.GetValue("build_distructionable>0>_text")) == 0 ? false : true;
            buildAVO.buildUpgradeDesc       = LMForConf.combinLang(curNode.GetValue("build_upgradedesc>0>_text"), curNode);
			buildAVO.destructTime			= int.Parse(curNode.GetValue("build_removetime>0>_text"));
            buildAVO.shortName              = LMForConf.combinLang(curNode.GetValue("build_shortname>0>_text"), curNode);

			_dic[buildAVO.id] 				= buildAVO;
		}
	}

	/// <summary>
	/// Returns null for an unknown id, which callers using ?.type rely on.
	/// </summary>
	public BuildAdvancedVO getBuildAdvancedVOByID(int id) {
		if (_dic.ContainsKey(id)) {
			return _dic[id];
		}
		return null;
	}

	/// <summary>
	/// Builds a new list on each call, in dictionary enumeration order, so adding to it or removing
	/// from it leaves the cache untouched.
	/// </summary>
	public List<BuildAdvancedVO> getBuildingList() {
		List<BuildAdvancedVO> listRes = new List<BuildAdvancedVO>();
		foreach (int key in _dic.Keys) {
			BuildAdvancedVO aVO = _dic[key];
			listRes.Add(aVO);
		}
		return listRes;
	}
}
