/*
 * Loads the VIP level table from two XML configs into a dictionary keyed by level and serves
 * lookups from it. The instance property builds it on first use, and the constructor parses both
 * files then, so every VIPVO reflects the config read at that moment.
 */
using System;
using System.Collections.Generic;
using XmlParser;
using UnityEngine;

public class VIPProxy
{
	private static VIPProxy _instance;

    private Dictionary<int, VIPVO> _dic;

	public VIPProxy ()
	{
	    setSource();
	}

    public static VIPProxy instance
	{
		get
		{
			if(_instance == null)
			    _instance = new VIPProxy();

			return _instance;
		}
	}

	/// <summary>
	/// Rebuilds _dic from scratch, so calling this again replaces all levels with freshly parsed
	/// ones.
	/// </summary>
	public void setSource()
    {
        _dic = new Dictionary<int, VIPVO>();

    	string strConf = TResources.loadText("conf/conf_vipfunc_c", "xml");
		XMLParser parser = new XMLParser();
		XMLNode xmlNode = parser.Parse(strConf);
		XMLNodeList vipFuncNodeList = xmlNode.GetNodeList("Conf_VIPFunc_Tab>0>Conf_VIPFunc");
        string strPointConf = TResources.loadText("conf/conf_viprank_c", "xml");
        XMLParser pointsParser = new XMLParser();
        XMLNode pointsNode = pointsParser.Parse(strPointConf);
        XMLNodeList pointsNodeList = pointsNode.GetNodeList("Conf_VIPRank_Tab>0>Conf_VIPRank");
		
        // Entry i of the function table is paired with entry i of the rank table by position, so
        // both files must list levels in the same order; the loop count comes from the function
        // table.
        for (int i = 0, n = vipFuncNodeList.Count; i < n; i++)
        {
            XMLNode aNode = vipFuncNodeList[i] as XMLNode;
            XMLNode pointNode = pointsNodeList[i] as XMLNode;

            VIPVO vipvo = new VIPVO();
            vipvo.rankPoint = int.Parse(pointNode.GetValue("viprank_point>0>_text"));
            vipvo.level = int.Parse(aNode.GetValue("vipfunc_rank>0>_text"));
            vipvo.freebuildtime = int.Parse(aNode.GetValue("vipfunc_freebuildtime>0>_text"));
            vipvo.resgrowup = int.Parse(aNode.GetValue("vipfunc_resgrowup>0>_text"));
            vipvo.dailymission = int.Parse(aNode.GetValue("vipfunc_dailymission>0>_text"));
            vipvo.alliancemission = int.Parse(aNode.GetValue("vipfunc_alliancemission>0>_text"));
            vipvo.vipmission = int.Parse(aNode.GetValue("vipfunc_vipmission>0>_text"));
            vipvo.autodaily = int.Parse(aNode.GetValue("vipfunc_autodaily>0>_text"));
            vipvo.autoalliance = int.Parse(aNode.GetValue("vipfunc_autoalliance>0>_text"));
            vipvo.vipaward = int.Parse(aNode.GetValue("vipfunc_vipaward>0>_text"));
            vipvo.marchspeed = int.Parse(aNode.GetValue("vipfunc_marchspeed>0>_text"));
            vipvo.forgespeed = int.Parse(aNode.GetValue("vipfunc_forgespeed>0>_text"));
            vipvo.armydam = int.Parse(aNode.GetValue("vipfunc_armydam>0>_text"));
            vipvo.attack = int.Parse(aNode.GetValue("vipfunc_attack>0>_text"));
            vipvo.defence = int.Parse(aNode.GetValue("vipfunc_defence>0>_text"));
            vipvo.maxhp = int.Parse(aNode.GetValue("vipfunc_maxhp>0>_text"));
            vipvo.armycap = int.Parse(aNode.GetValue("vipfunc_armycap>0>_text"));
            // Rows with level 0 or below are parsed but not stored, and a repeated level
            // overwrites the earlier row.
            if (vipvo.level <= 0) continue;
            _dic[vipvo.level] = vipvo;
        }
	}

    public VIPVO getVIPVOByLevel(int lv)
    {
        if (_dic.ContainsKey(lv))
            return _dic[lv];

        // An unknown level returns null rather than throwing.
        return null;
    }

    public List < VIPVO > getVIPVOList()
    {
        List<VIPVO> values = new List<VIPVO>();
        foreach (int key in _dic.Keys)
        {
            values.Add(_dic[key]);
        }
        return values;
    }

    public int getCanGetAwardScoreMinLevel()
    {
        
        // Finds the lowest level whose vipaward is 1 by filtering, then sorting ascending by
        // level; e.g. if levels 3 and 5 qualify it returns 3.
        List<VIPVO> values = this.getVIPVOList().FindAll(p => p.vipaward == 1);

        values.Sort((p1, p2) => p1.level.CompareTo(p2.level));

        return values[0].level;

    }

   
}
