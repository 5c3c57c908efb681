/*
 * A lazily created singleton whose constructor parses two XML config files into dictionaries. One
 * holds experience and talent-point rows keyed by hero level, the other holds starting heroes
 * keyed by id. Both lookup methods return null for a missing key. HeroVO formats skill text and
 * splits the property description on '|' into fields read by position.
 */
using UnityEngine;

using System.Collections.Generic;
using XmlParser;

//英雄等级和经验的数据源
public class HeroDataProxy
{
	private static HeroDataProxy _instance;

	private Dictionary<int,HeroDataVO> _dic;
	
	private Dictionary<int,HeroVO> _startHerodic;
	

	/// <summary>
	/// Both config files are parsed on the first access to the instance.
	/// </summary>
	public static HeroDataProxy instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new HeroDataProxy();
            }
            return _instance;
        }
    }

	public HeroDataProxy(){
		setSource ();
		setStartHeroSource ();
	}


	public Dictionary<int,HeroDataVO> dic
	{
		get{ 
			return _dic;
		}
	}

	public Dictionary<int,HeroVO> startHerodic
	{
		get{ 
			return _startHerodic;
		}
	}




	public void setSource(){
		_dic = new Dictionary<int,HeroDataVO> ();

		string content = TResources.loadText ("conf/herodata_c", "xml");

		XmlParser.XMLParser parser = new XmlParser.XMLParser ();
		XmlParser.XMLNode xn = parser.Parse (content);
		XmlParser.XMLNodeList _xndata1 = xn.GetNodeList ("HeroData_Tab>0>HeroData");
		// int.Parse throws on a missing or non-numeric value, and a repeated level overwrites the
		// earlier row.
		for (int q = _xndata1.Count,k = 0; k < q; k++) {
			XmlParser.XMLNode _xn = _xndata1 [k] as XmlParser.XMLNode;
			HeroDataVO vo = new HeroDataVO ();
			vo.level = int.Parse(_xn.GetValue ("hero_level>0>_text"));
			vo.needEXP = int.Parse(_xn.GetValue ("hero_needexp>0>_text"));
			vo.skillFightpoint = int.Parse(_xn.GetValue ("hero_fightskillpoint>0>_text"));
			vo.skillWorkpoint = int.Parse(_xn.GetValue ("hero_skillpoint>0>_text"));
			vo.killtime = int.Parse(_xn.GetValue ("hero_killtime>0>_text"));
			vo.killgift = int.Parse(_xn.GetValue ("hero_killgift>0>_text"));
			// HeroBeArrestedView subtracts totalEXP from hero_exp to get the progress within the
			// current level.
			vo.totalEXP = int.Parse (_xn.GetValue ("hero_totalexp>0>_text"));
			_dic [vo.level] = vo;
		}

	}

	public void setStartHeroSource(){
		_startHerodic = new Dictionary<int,HeroVO> ();
		
		string content = TResources.loadText ("conf/startherodata_c", "xml");
		
		XmlParser.XMLParser parser = new XmlParser.XMLParser ();
		XmlParser.XMLNode xn = parser.Parse (content);
		XmlParser.XMLNodeList _xndata1 = xn.GetNodeList ("StartHeroData_Tab>0>StartHeroData");
		for (int q = _xndata1.Count,k = 0; k < q; k++) {
			XmlParser.XMLNode _xn = _xndata1 [k] as XmlParser.XMLNode;
			HeroVO vo = new HeroVO ();
			vo.id = int.Parse(_xn.GetValue ("hero_id>0>_text"));
			vo.atc = int.Parse(_xn.GetValue ("hero_atk>0>_text"));
			vo.def = int.Parse(_xn.GetValue ("hero_def>0>_text"));
			vo.skillType = int.Parse(_xn.GetValue ("hero_cmdtype>0>_text"));
			vo.skillValue = int.Parse(_xn.GetValue ("hero_cmdnum>0>_text"));
			vo.cost = int.Parse(_xn.GetValue ("hero_cap>0>_text"));

			vo.name = LMForConf.combinLang(_xn.GetValue ("hero_name>0>_text"),_xn);

			vo.resID = int.Parse(_xn.GetValue ("hero_res>0>_text"));
			vo.desc = LMForConf.combinLang(_xn.GetValue ("hero_desc>0>_text"), _xn);
			vo.strarr = LMForConf.combinLang (_xn.GetValue ("hero_propertydesc>0>_text"), _xn).Split ('|');
			// A skillType outside 1 to 4 leaves skillName as the empty string.
			switch (vo.skillType) {
			case 1:
				vo.skillName = LM.getText("com@heroSkillName_1");
				break;

			case 2:
				vo.skillName = LM.getText("com@heroSkillName_2");
				break;
				
			case 3:
				vo.skillName = LM.getText("com@heroSkillName_3");
				break;
				
			case 4:
				vo.skillName = LM.getText("com@heroSkillName_4");
				break;
			}
			_startHerodic[vo.id] = vo;
		}
	}


	public HeroVO getHeroVOByid(int id){
		if (_startHerodic.ContainsKey (id)) {
			return _startHerodic [id];
		}
		return null;
	}

	public HeroDataVO getHeroDataVOByHeroLevel(int level){
		if (_dic.ContainsKey (level)) {
			return _dic [level];
		}
		return null;
	}



}


public class HeroDataVO{
	public int level;
	public int needEXP;
	public int skillFightpoint;//战斗天赋点数
	public int skillWorkpoint;//建筑天赋点数
	public int killtime;//胜利给予时间
	public int killgift;//胜利给予
	/// <summary>
	/// setSource does not fill prisongift, so strPrisongift gives "+0" for the rows it loads.
	/// </summary>
	public int prisongift ;//囚禁每分钟奖励
	public int totalEXP;

	public HeroDataVO(){
	}

	public string strPrisongift{
		get{
			return "+" + prisongift;
		}
	}
}




public class HeroVO{
	public int id;
	public string name = string.Empty;
	public string desc = string.Empty;
	public int atc;
	public int def;

	public int cost;
	public int skillType;//增幅类型
	public string skillName = string.Empty;//增幅属性名称
	public int skillValue;//增幅属性值
	public int resID;
	public string[] strarr;

	public HeroVO(){
	}

	/// <summary>
	/// For example, skillName "A" with skillValue 5 gives "A+5"; an empty name gives "+5".
	/// </summary>
	public string skillNameAndValue{
		get{
			return skillName+"+"+skillValue;
		}
	}

	/// <summary>
	/// These getters read positions 0 to 4 of the '|'-split description; a description with fewer
	/// parts makes the later getters throw IndexOutOfRangeException.
	/// </summary>
	public string militaryRank{
		get{
			return LM.fixArab(strarr[0]);
		}
	}

	public string nickName{
		get{
			return LM.fixArab(strarr[1]);
		}
	}
	public string age{
		get{
			return LM.fixArab(strarr[2]);
		}
	}
	public string hight{
		get{
			return LM.fixArab(strarr[3]);
		}
	}
	public string weight{
		get{
			return LM.fixArab(strarr[4]);
		}
	}
}
