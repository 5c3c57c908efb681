/*
 * Monster config record. Its sprite and icon paths are derived from resID; for example, resID 5
 * gives "battle/monster/5_atk". MonsterProxy overwrites the suggestion default on load.
 */
using UnityEngine;
using System.Collections.Generic;

public class MonsterVO {
	public int id;
	public int resID;//配置ID
	public string name;
	public string desc;
	public int hp;
	public int dropItem;
	public int dropMat;
	public int level;
	public int needPower;
	
	public List<string> awardIcons;

	public MonsterAniVO aniVO;

	public string difficulty;
	public int suggestTroopNum;
    //建议兵力
	public string suggestion = "小明配的建议兵力"; 

	public MonsterVO () {
	}

	public string atkSprite {
		get { return "battle/monster/" + resID + "_atk"; }
	}
	
	public string idelSprite {
		get { return "battle/monster/" + resID + "_idel"; }
	}

	public string dieSprite {
		get { return "battle/monster/" + resID + "_die"; }
	}

	public string icon {
		get { return "icon/monster/" + resID; }
	}
}
