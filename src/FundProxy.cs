/*
 * Loads the cash-fund configuration once, on first use of the lazily created singleton, into a map
 * keyed by building id. Each entry holds the row's deposit ceiling, reward rate and building
 * level; getFundVOByBuildID returns null for an id with no row.
 */
using System.Collections.Generic;
using XmlParser;
using data;
using UnityEngine;

public class FundProxy 
{
	private static FundProxy _instance;
	
	private Dictionary<int, FundVO> _dic;
	
	public FundProxy ()
	{
		setSource();
	}
	
	public static FundProxy instance
	{
		get{ 
				if(_instance == null)
					_instance = new FundProxy();
				return _instance;
			}
	}
	
	/// <summary>
	/// Each CashFundData field is read with int.Parse, so a missing or non-numeric value throws; a
	/// repeated building id keeps the last row.
	/// </summary>
	public void setSource()
	{
		_dic = new Dictionary<int, FundVO>();
		string strc = TResources.loadText("conf/cashfund_c", "xml");
		XMLParser xmlParser = new XMLParser();
		XMLNode xml_nodec = xmlParser.Parse(strc);
		XMLNodeList xmlNodeListc = xml_nodec.GetNodeList("CashFundData_Tab>0>CashFundData");
		int lc = xmlNodeListc.Count;
		for(int i = 0;i < lc; i++)
		{
			XMLNode nodec = xmlNodeListc[i] as XMLNode;
			FundVO cvo = new FundVO();
			cvo.buildID = int.Parse(nodec.GetValue("cashfund_buildid>0>_text"));
			cvo.upperLimit = int.Parse(nodec.GetValue("cashfund_maxcash>0>_text"));
			cvo.reward = int.Parse(nodec.GetValue("cashfund_ratio>0>_text"));
			cvo.level = BuildConfProxy.instance.getBuildAdvancedVOByID(cvo.buildID).level;
			_dic[cvo.buildID] = cvo;
		}
	}
	
	public FundVO getFundVOByBuildID(int id)
	{
		if(_dic.ContainsKey(id))
			return _dic[id];
		return null;
	} 
}

public class FundVO
{
	
	public int buildID;
	public int level;
	public int upperLimit;
	public int reward;               //真正的收益率
	
	public FundVO ()
	{
		
	}
	
	/// <summary>
	/// Integer division drops the fraction: reward 1550 gives 1550 / 100 = 15, shown as "15%".
	/// </summary>
	public string rewardStr
	{
		get{return reward / 100 + "%";}
	}
	
}
