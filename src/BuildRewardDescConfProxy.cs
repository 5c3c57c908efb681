/*
 * Loads upgrade reward lines for each build id from conf/buildupgradedesc_c. When a building is
 * requested, it also appends power and experience lines taken from that building's BuildConfProxy
 * entry. Each row holds up to five icon and description slot pairs, and the cached lists are
 * copied before the extra lines are added.
 */
using UnityEngine;
using System.Collections.Generic;
using XmlParser;

public class BuildRewardDescConfProxy {
    private static BuildRewardDescConfProxy                     _instance;
    private Dictionary<int, List<BuildRewardDescVO>>            _dic;

    public BuildRewardDescConfProxy() {
        setSource();
    }

    public static BuildRewardDescConfProxy instance {
        get {
            if (_instance == null) {
                _instance = new BuildRewardDescConfProxy();
            }
            return _instance;
        }
    }
    
    Dictionary<int, List<BuildRewardDescVO>> dic {
        get {
            return _dic;
        }
    }

    public void setSource() {
        _dic                    = new Dictionary<int, List<BuildRewardDescVO>>();

        string resInfoText      = TResources.loadText("conf/buildupgradedesc_c", "xml");
        XMLParser xmlParser     = new XMLParser();
        XMLNode rootNode        = xmlParser.Parse(resInfoText);
        XMLNodeList listNode    = rootNode.GetNodeList("BuildsUpgradeDescData_Tab>0>BuildsUpgradeDescData");
        for (int i = 0, max = listNode.Count; i < max; i++) {
            XMLNode curNode                     = listNode[i] as XMLNode;
            int buildID                         = int.Parse(curNode.GetValue("build_id>0>_text"));
            List<BuildRewardDescVO> listRewards = new List<BuildRewardDescVO>();
            // Slots are numbered 1 to 5 in the column names. A slot is dropped when its
            // description is empty or its icon is null, so a row with only slots 1 and 3 filled
            // yields a list of two.
            for(int j = 1; j <= 5; ++j)
            {
                BuildRewardDescVO vo 	= new BuildRewardDescVO();
                vo.rewardPath 			= curNode.GetValue("build_icon" + j + ">0>_text");
                vo.rewardDesc 			= LMForConf.combinLang(curNode.GetValue("build_desc" + j + ">0>_text"), curNode);
                if (vo.rewardDesc == string.Empty || vo.rewardPath == null) continue;
                listRewards.Add(vo);
            }
            _dic[buildID]           = listRewards;
        }
    }

    /// <summary>
    /// Copies the cached list so the appended entries never reach the cache. The result lists the
    /// configured rewards first, then power, then experience, and an id with none of these gives an
    /// empty list.
    /// </summary>
    public List<BuildRewardDescVO> getBuildRewardVOByBuildID(int id) {
        List<BuildRewardDescVO> res = new List<BuildRewardDescVO>();
        if (dic.ContainsKey(id)) {
            dic[id].ForEach(p => res.Add(p));
        }
        BuildAdvancedVO avo = BuildConfProxy.instance.getBuildAdvancedVOByID(id);
        if (avo != null && avo.addPower > 0) {
        	BuildRewardDescVO vo = new BuildRewardDescVO();
        	// Set on iconPath rather than rewardPath, since BuildRewardDescVO.icon prefers
        	// iconPath. N0 adds group separators, so 12500 shows as 12,500 under a culture that
        	// groups with commas.
        	vo.iconPath = "icon/other/power";
        	vo.rewardDesc = LM.getText("com@addPower", string.Format("{0:N0}", avo.addPower));
        	res.Add(vo);
        }
        if (avo != null && avo.addExp > 0) {
        	BuildRewardDescVO vo = new BuildRewardDescVO();
        	vo.iconPath = "icon/other/heroScore";
        	vo.rewardDesc = LM.getText("com@addHeroExp", string.Format("{0:N0}", avo.addExp));
        	res.Add(vo);
        }
        return res;
    }
}
