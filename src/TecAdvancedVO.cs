/*
 * One research or skill row from config, with derived values worked out on every read. fucDesc and
 * isParamPercent look up the row's function in FucDescConf, icon and showColor depend on isTec,
 * and realCostTime scales costTime by the summed research buff. fillSource compares the first five
 * resource amounts against the player's stock. Clone uses MemberwiseClone, so the copy shares its
 * lists with the original.
 */
using UnityEngine;
using System.Collections.Generic;

public class TecAdvancedVO
{
    public int id = 1;
	public string name = "default tec";
	public string desc = "desc";//      科技场等级描述
	public int resID = 1;//            科技场建筑Icon资源
	public int type = 1;//      1~90		科技升级类型，根据此类型计算并替换提升加成desc
	public int kind = 1;//      1~5         科技分支类型
	public int nextLevelTecID = 1;//       1000        下一级科技
	public int costTime;//    64        科技研究花费时间
	public List<int> needSource;//       	科技所需资源
	public List<int> preBuild;//    	    研究所需建筑
	public int tecFuc;//         			科技影响功能
	public List<int> preTech;//    	研究所需科技
	public int level;//                   	科技等级
	public int maxLevel;//                   科技最大等级
	public int addPower;//                    科技战力增加
	public int addExp;//                    科技兵力增加

	public int param1;
	public int param2;
	public string fucDesc{
		get{
			if(type == 199){
				return LMForConf.getText("research_desc_6_" + level);
			}

			FucDescVO funcDescVO = FucDescConf.instance.getFucDescVOByID(tecFuc);
			if(funcDescVO == null){
				return desc;
			}

			string str = funcDescVO.GetReplaceDesc(param1,param2,false);
            return str;
		}
	}

	public bool isParamPercent
	{
		get
		{
			if(tecFuc == 0){return false;}
			return FucDescConf.instance.getFucDescVOByID(this.tecFuc).isPercent;
		}
	}

	public int realCostTime{
		get
		{
			List<int> ids = SplitToIntList.split(ParamConfProxy.instance.getParam("research_effect_func"),'|');
			int buff = CalBuffUtil.getTotalBuff(ids,null,false);
			if(buff > 0){
				// Buff is in ten-thousandths, and a positive buff shortens the time: costTime 100
				// with buff 2500 gives 100*10000/12500 = 80.
				return (int)(costTime*1f*10000/(10000 + buff));			
	        }
	        else{
	            // A zero or negative buff lengthens the time instead: buff -2500 gives
	            // 100*12500/10000 = 125, and zero leaves costTime unchanged.
	            return (int)(costTime*1f*(10000 + Mathf.Abs(buff))/10000);
			}			
		}
	}

	public int noSourceCost{
		get{
			NeedCashCalculator cal = new NeedCashCalculator(needSource,costTime);
			return cal.noSourceCost;
		}
	}
	public string shortName;

	public string icon{
		get{
			if(isTec){
				return "icon/tech/" + resID;
			}else{
				return "icon/skill/" + resID;
			}
		}
	}

	public bool fillSource
	{
		get
		{
			// needSource is read at positions 0 to 4 for resource kinds 1 to 5, so it must hold at
			// least five entries.
			for(int i = 1; i <= 5; i++)
			{
				if(LoginService.Instance.getSourceNum(i) < (ulong)needSource[i-1])
				{
					return false;
				}
			}
			return true;
		}
	}

	public int showColor{
		get{
			if(!isTec){return 4;}
			return TecKindProxy.instance.getShowColorByKind(kind);
		}
	}
	public bool isTec;

	public string longName;

	/// <summary>
	/// A copy of this row, to be changed without changing the table's own.
	/// </summary>
	public TecAdvancedVO Clone()
	{
		return (TecAdvancedVO)MemberwiseClone();
	}
}
