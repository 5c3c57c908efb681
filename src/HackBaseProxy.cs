/*
 * Loads two config tables, once per lazily created singleton. Prison rows become HackBaseVO
 * entries keyed by building level, and hero rows become kill-buff entries keyed by hero level,
 * with unchanged values dropped. The view code reads them as a list of rows and as level/bonus
 * string pairs.
 */
using System.Collections.Generic;
using XmlParser;
using UnityEngine;

public class HackBaseProxy
{
	private static HackBaseProxy _instance;
	private Dictionary<int, HackBaseVO> _dic;
	private Dictionary<int, HackBaseKillBuffVO> _killdic;

	public HackBaseProxy()
	{
		setSource ();
	}

	public static HackBaseProxy instance
	{
		get{ 
				if(_instance == null)
					_instance = new HackBaseProxy();
				return _instance;
			}
	}

	public void setSource()
	{
		_dic = new Dictionary<int, HackBaseVO>();
		_killdic = new Dictionary<int, HackBaseKillBuffVO>();
		string str = TResources.loadText("conf/prison_c", "xml");
		XMLParser xmlParser = new XMLParser();
		XMLNode xml_node = xmlParser.Parse(str);
		XMLNodeList xmlNodeList = xml_node.GetNodeList("PrisonData_Tab>0>PrisonData");
		string kstr = TResources.loadText("conf/herodata_c", "xml");
		XMLParser kxmlParser = new XMLParser();
		XMLNode xml_knode = kxmlParser.Parse(kstr);
		XMLNodeList kxmlNodeList = xml_knode.GetNodeList("HeroData_Tab>0>HeroData");
		int l = xmlNodeList.Count;
		int kl = kxmlNodeList.Count;
		for (int i = 0; i < l; i++) {
			XMLNode node = xmlNodeList [i] as XMLNode;
			HackBaseVO vo = new HackBaseVO ();
			vo.id = int.Parse (node.GetValue ("prison_buildid>0>_text"));
			vo.level = BuildConfProxy.instance.getBuildAdvancedVOByID (vo.id).level;
			vo.reducetime = int.Parse (node.GetValue ("prison_reducetime>0>_text"));
			// Keyed by level, not id, so when two rows' buildings share a level, only the later
			// row remains.
			_dic [vo.level] = vo;
		}
		// temp holds the last kept killBuff. Rows above level 1 are stored only when their buff
		// differs from it, while level 1 and below are always stored. For example, levels 1 to 4
		// with buffs 5, 5, 8, 8 keep levels 1 and 3, so the table lists only the levels where the
		// bonus changes.
		int temp = 0;
		for(int i = 0; i < kl; i++)
		{
			XMLNode node = kxmlNodeList[i] as XMLNode;
			HackBaseKillBuffVO kvo = new HackBaseKillBuffVO();
			kvo.heroLevel = int.Parse(node.GetValue("hero_level>0>_text"));
			kvo.killBuff = int.Parse(node.GetValue("hero_prisongift>0>_text"));
			if(kvo.heroLevel > 1){
				if(temp != kvo.killBuff)
				{
					_killdic[kvo.heroLevel] = kvo;
					temp = kvo.killBuff;
				}
				else
					continue;
			}
			else
			{
				_killdic[kvo.heroLevel] = kvo;
				temp = kvo.killBuff;
			}
		}
	}
	
	public List<HackBaseVO> getHackBaseVOList()
	{
		List<HackBaseVO> ths = new List<HackBaseVO>();
		foreach(int i in _dic.Keys)
		{
			ths.Add(_dic[i]);
		}
		return ths;
	}
		
	public List<System.Array> getHackBaseBenefitsList()
	{
		List<System.Array> ths = new List<System.Array>();
		if(_killdic == null)
			return null;
		foreach(int i in _killdic.Keys)
		{
			ths.Add (new string[]{_killdic[i].heroLevel.ToString (), getKillBuffString(_killdic[i].killBuff)});
		}
		return ths;
	}

	private string getKillBuffString(int kb)
	{
		string str = string.Empty;
		// The same kill-buff value is shown for both the attack bonus and the support-module
		// bonus.
		str = LM.getText("com@ttack") + ": +" + kb + "\n" + LM.getText("com@SupportModule") + ": +" + kb;
		return str;
	}
}

public class HackBaseVO
{
	public int id;
	public int level;
	public int reducetime;   //流程缩短
	
	public HackBaseVO ()
	{
		
	}
	
	/// <summary>
	/// reducetime is divided by 100 and truncated, so 2550 shows "25 %".
	/// </summary>
	public string strReducetime
	{
		get{
			float f = reducetime / 100f;
			string str = (int)f  + " %";
			return str;
			}
	}
	
	private string getTime(int t)
	{
		string str = string.Empty;
		int minute = t / 100;
		int second = t % 100;
			str = minute + LM.getText("com@Minute") + second + LM.getText("com@Second");
		return str;
	}
}
public class HackBaseKillBuffVO
{
	public int heroLevel;
	public int killBuff;  //英雄杀戮buff
	
	public HackBaseKillBuffVO()
	{
		
	}
}
