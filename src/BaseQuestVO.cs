/*
 * Holds one quest's configuration and derives from it which quick-guide actions the UI can offer
 * and which icon to show. The can* flags test nFunc, nResID and the build target fields.
 * haveQuickGuide ORs all five flags, so a new action kind has to be added there as well. strIcon
 * takes the icon from the build, unit or tech config for some function codes and otherwise builds
 * a path from nResID. CompareTo sorts quests by nOrder alone.
 */
using UnityEngine;
using System.Collections.Generic;

public class BaseQuestVO : System.IComparable
{
	public List<int> pItemList;
	public List<int> pItemNumList;
	public List<int> pResourceList;
	public bool bFinished;
	public int nExp;
	public int nFunc;
	public int nID;
	public int nOrder;
	public int nPower;
	public int nResID;
	public int nType;
	public int targetBuildType;
	public int targetBuildLevel;
	public int newBuildID;
	public int targetBuildArea;
	public string strDesc = string.Empty;
	public string strName = string.Empty;

	public bool canMoveToBuild
	{
		get
		{
			// A quest has a build target when either field is set; zero in both means there is
			// nothing to move to.
			return this.targetBuildType != 0 || this.newBuildID != 0;
		}
	}

	public bool canOpenTec
	{
		get
		{
			return this.nFunc == 3 && this.nResID != 0;
		}
	}

	public bool canGoBattle
	{
		get
		{
			return this.nFunc == 21 || this.nFunc == 22 || this.nFunc == 5;
		}
	}

	public bool canOpenPack
	{
		get
		{
			return this.nFunc == 23 || this.nFunc == 24;
		}
	}

	public bool canFightCityMonster
	{
		get
		{
			return this.nFunc == 25;
		}
	}

	public bool haveQuickGuide
	{
		get
		{
			return this.canMoveToBuild || this.canOpenTec || this.canGoBattle || this.canOpenPack || this.canFightCityMonster;
		}
	}

	public string strIcon
	{
		get
		{
			// Codes 1 and 20 both read the build config, so a code-20 quest with nResID 7 shows
			// the same icon as a code-1 quest with nResID 7. Codes that match no case use the
			// basequest folder.
			int num = this.nFunc;
			if (num == 17)
			{
				return "icon/resource/" + this.nResID;
			}
			if (num == 20)
			{
				return BuildConfProxy.instance.getBuildAdvancedVOByID(this.nResID).icon;
			}
			switch (num)
			{
			case 1:
				return BuildConfProxy.instance.getBuildAdvancedVOByID(this.nResID).icon;
			case 2:
				return BattleUnitProxy.instance.getUnitVOByID(this.nResID).icon;
			case 3:
				return TecConfProxy.instance.getTecAdvancedVOByID(this.nResID).icon;
			default:
				return "icon/basequest/" + this.nResID;
			}
		}
	}

	public int CompareTo(object pObject)
	{
		if (pObject == null)
		{
			return 1;
		}
		BaseQuestVO baseQuestVO = pObject as BaseQuestVO;
		if (baseQuestVO == null)
		{
			throw new System.ArgumentException("Object is not a BaseQuestVO");
		}
		// Quests with equal nOrder compare as 0, so this method does not fix their order relative
		// to each other.
		return this.nOrder.CompareTo(baseQuestVO.nOrder);
	}
}
