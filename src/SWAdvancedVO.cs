/*
 * Wraps a super-weapon type number and reads that weapon's display and cost settings from
 * SuperWeaponConfProxy. Each setting key is built from a prefix chosen by the type: 1, 2 and 3
 * select "nuclear_", "shield_" and "iron_", and any other type uses unprefixed keys. The
 * description fills its placeholders with values that combine configuration with tech buffs. The
 * cost properties feed the build-time and cash calculations that the detail view displays and
 * sends.
 */
using UnityEngine;
using System.Collections.Generic;

public class SWAdvancedVO
{
	public int type;

	public SWAdvancedVO(int t)
	{
		this.type = t;
	}

	private string preStr
	{
		get
		{
			if(type == 1)
			{
				return "nuclear_";
			}
			else if(type == 2)
			{
				return "shield_";
			}
			else if(type == 3)
			{
				return "iron_";
			}
			else 
			{
				return string.Empty;
			}
		}
	}

	public string  name
	{
		get
		{
			return SuperWeaponConfProxy.instance.getParam(preStr + "name");
		}
	}

	public List<int> needSource
	{
		get
		{
			List<int> rs = new List<int>();
			// Reads build_res1 to build_res5 in order, so index i-1 of the result holds the amount
			// for source number i, which fillSource and the detail view rely on.
			for(int i=1; i<=5; i++)
			{
				rs.Add(SuperWeaponConfProxy.instance.GetIntParam(preStr + "build_res" + i));
			}

			return rs;
		}
	}

	public string desc
	{
		get
		{
			string rs = SuperWeaponConfProxy.instance.getParam(preStr + "desc");
			if(type == 1)
			{
				int a = SuperWeaponConfProxy.instance.GetIntParam("nuclear_centerdam");
				int buffA = CalBuffUtil.getBuffByTec(new List<int>() {41});
				int centerdam = a + buffA;
				// For example, config 1000 plus buff 200 gives centerdam 1200; with a
				// scopedamratio of 50, the scope damage is 1200*50/100 = 600.
				int scopedam = (int)(centerdam*1f*SuperWeaponConfProxy.instance.GetIntParam("nuclear_scopedamratio")/100f);
				rs = rs.Replace("#0#", centerdam.ToString());
				rs = rs.Replace("#1#", scopedam.ToString());
			}
			if(type == 2)
			{
				int a =  SuperWeaponConfProxy.instance.GetIntParam("shield_max_duration");
				int buffA = CalBuffUtil.getBuffByTec(new List<int>() {42});
				int times = a + buffA;
				rs = rs.Replace("#0#", times.ToString());
			}
			if(type == 3)
			{
				int buffA = CalBuffUtil.getBuffByTec(new List<int>() {44});
				// The buff is in units of 1/10000, so a buff of 2000 gives f = 0.2 and turns a
				// configured duration of 300 into 360.
				float f = buffA*1f/10000;
				int times = (int)(SuperWeaponConfProxy.instance.GetIntParam("iron_duration_time") * (1 + f));
				rs = rs.Replace("#0#", times.ToString());
			}
			
			return rs;
		}
	}

	public string simpleDesc
	{
		get
		{
			return SuperWeaponConfProxy.instance.getParam(preStr + "simple_desc");
		}
	}
	
	public int costTime
	{
		get
		{
			return SuperWeaponConfProxy.instance.GetIntParam(preStr + "buildtime");
		}
	}
	
	public string icon
	{
		get
		{
			return "icon/other/"+"superWeapon"+type;
		}
	}
	
	public bool fillSource 
	{
		get 
		{	
			bool normal = true;
			for(int i=1; i<=5; i++)
			{
				int num = needSource[i-1];

				// If any one source is short of its requirement, the result is false; the cast to
				// ulong lets the amount be compared with the unsigned stock count.
				if((ulong)num > LoginService.Instance.getSourceNum(i))
				{
					normal = false;
					break;
				}
			}
			
			return normal;
		}
	}
	
	// 计算建造超级武器需要的时间 时间加速
	public int realCostTime
	{
		get
		{
			List<int> a = SplitToIntList.split (ParamConfProxy.instance.getParam ("superweapon_construct_effect_func"), '|');
			//计算建造时间buff
			int accBuff = CalBuffUtil.getTotalBuff (a);
			
			// A positive buff divides the time: costTime 1000 with buff 2500 gives
			// 1000*10000/12500 = 800. A negative buff multiplies it instead: buff -2500 gives
			// 1000*12500/10000 = 1250. A buff of zero leaves the time unchanged.
			if (accBuff > 0)
				return (int)(costTime * 1.0f * 10000 / (10000 + accBuff));
			else
				return (int)(costTime * 1.0f * (10000 + Mathf.Abs (accBuff)) / 10000);		
		}
	}

	// 资源 + 时间
	public int noSourceCost
	{
		get
		{
			// Uses the raw costTime rather than realCostTime, with zeros for the last two
			// arguments.
			NeedCashCalculator c = new NeedCashCalculator(needSource, costTime, 0, 0);
			return c.noSourceCost;
		}
	}
}
