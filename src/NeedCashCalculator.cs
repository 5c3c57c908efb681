/*
 * Estimates the cash needed to skip missing resources, remaining time and a required item.
 * noSourceCost adds the resource costs, the time cost from noTimeCost and the item price, then
 * rounds down to two significant digits. Large amounts are covered greedily with the biggest
 * quick-buy pack that fits, and the remainder is costed recursively.
 */
using System;
using System.Collections.Generic;

public class NeedCashCalculator
{
	public NeedCashCalculator( List<int> needSourceParam,int costTimeParam,int itemID = 0,int itemNum = 0)
	{
		costTime = costTimeParam;
		needSource = needSourceParam;
		needItemID = itemID;
		needItemNum = itemNum;
	}
	
	private int costTime;
	public List<int> needSource;
	public int needItemID;
	public int needItemNum;
	public int noTimeCost
	{
		get
		{
			// The running total is reset on every read, so the property can be read repeatedly.
			_noTimeCost = 0;
			getTimeCost(costTime);
			return _noTimeCost;
		}
	}
	
	private int _noTimeCost = 0;
	
	private void getTimeCost(int time)
	{
		if(time <= 0)
		{
			return;
		}
		
		// Under a minute costs 1; under 15 minutes costs 5 per whole minute, so 300 s gives 25.
		if(time < 60)
		{
			_noTimeCost ++;
			return;
		}
		
		if(time < 60 * 15)
		{
			_noTimeCost += (time / 60) * 5;
		}
		else
		{
			int timeParam = int.Parse(ParamConfProxy.instance.getParam("time_reduce"));
			List<ShopItemVO> list = ShopConfProxy.GetInstance.GetQuickBuyItemVOByFuncID(timeParam);
			// Keeps only packs no larger than the remaining time and sorts them largest first, so
			// list[0] is the biggest one that fits.
			list = list.FindAll(p=>p.pItemVO.nParam <= time);
			list.Sort((p1,p2)=>{return p1.pItemVO.nParam <= p2.pItemVO.nParam ? 1:-1;});
			_noTimeCost += list[0].nPrice;
			getTimeCost(time - list[0].pItemVO.nParam);
		}
	}
	
	public int noSourceCost
	{
		get
		{
			_noSourceCost = 0;
			for(int i = 1;i <= 5;i++)
			{
				// Resources are numbered 1 to 5, so needSource must hold at least five entries; a
				// resource is costed only when the need exceeds what the player owns, and then the
				// whole needed amount is costed.
				if( (ulong)needSource[i - 1] > LoginService.Instance.getSourceNum(i))
				{
					getSourceCost(needSource[i-1],i);
				}
			}
			
			int tmp = _noSourceCost + noTimeCost;
			
			//计算物品
			if(needItemID != 0)
			{
				tmp += getItemPrice(needItemID) * needItemNum;
			}
			
			
			// Keeps the first two digits and zeroes the rest; for example, 1234 becomes 1200.
			if(tmp >=  100)
			{
				string str = tmp.ToString();
				int length = str.Length - 2;
				str = str.Substring(0,2);
				for(int i = 0;i < length;i++)
				{
					str += "0";
				}
				tmp = int.Parse(str);
			}
			return tmp;
		}
	}
	
	private int _noSourceCost = 0;
	
	private void getSourceCost(int num,int sourceID)
	{
		// Below the per-cash amount costs 1; below getMinSource it costs the amount divided by the
		// per-cash amount, so 5000 of resource 1 gives 5000 / 200 = 25.
		if(num < get1CashSourceNum(sourceID))
		{
			_noSourceCost ++;
			return;
		}
		
		int minSource = getMinSource(sourceID);
		
		if( num < minSource)
		{
			_noSourceCost += getSourceNumPerCash(num,sourceID);
		}
		else
		{
			List<ShopItemVO> list = ShopConfProxy.GetInstance.GetQuickBuyItemVOByResID(sourceID);
			list = list.FindAll(p=>p.pItemVO.nParam <= num);
			list.Sort((p1,p2)=>{return p1.pItemVO.nParam <= p2.pItemVO.nParam ? 1:-1;});
			_noSourceCost += list[0].nPrice;
			getSourceCost(num - list[0].pItemVO.nParam,sourceID);
		}
	}
	
	
	private int getMinSource(int id)
	{
		if(id == 1)
		{
			return 10000;
		} else if(id == 2)
		{
			return 10000;
		} else if(id == 3)
		{
			return 10000;
		} else if(id == 4)
		{
			return 30000;
		} else if(id == 5)
		{
			return 3000;
		}
		return 10000;
	}
	
	private int getSourceNumPerCash(int num,int id)
	{
		if(id == 1)
		{
			return num / get1CashSourceNum(id);
		} else if(id == 2)
		{
			return num / get1CashSourceNum(id);
		} else if(id == 3)
		{
			return num / get1CashSourceNum(id);
		} else if(id == 4)
		{
			return num / get1CashSourceNum(id);
		} else if(id == 5)
		{
			return num / get1CashSourceNum(id);
		}
		
		return 200;
	}
	
	private int get1CashSourceNum(int id)
	{
		if(id == 1)
		{
			return 200;
		} else if(id == 2)
		{
			return 200;
		} else if(id == 3)
		{
			return 200;
		} else if(id == 4)
		{
			return 600;
		} else if(id == 5)
		{
			return 60;
		}
		return 200;
	}
	
	
	//需要计算修建物品
	private int getItemPrice(int itemID) 
	{
		return TInstance<ItemConfProxy>.GetInstance.GetItemVOByID(itemID).nPrice;
	}
}
