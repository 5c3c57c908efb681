/*
 * One unit record from the unit config, with icon paths derived from resid and type. It also has a
 * check that every prerequisite tech of the unit has been finished.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleUnitVO
{
	public int id;
	public string name;
	public int resid;
	public int damage;
	public int defence;
	public int hp;
	public int rank;
	public int type;
	public List<int> restraintList;
	public List<int> restrainedList;
	public int speed;
	public int exp;
	public int power;
	public List<ulong> buildResCostList;
	public List<int> dependList;
	public ulong buildtime;
	public int transportCapacity;
	public int resourceCost;
	public List<int> timeReducingFuncList;
	public List<int> resourceReducingFuncList;
	public List<int> showTechFuncList;
	public string desc = string.Empty;
	/// <summary>
	/// Defaults to 100, the same value slowestUnitMoveSpeed returns for an empty selection.
	/// </summary>
	public int moveSpeed = 100;

	public BattleUnitVO ()
	{
	}

	public string icon {
		get {
			return "icon/battle/unit/" + resid;
		}
	}

	public string smallIcon {
		get {
			return "icon/battle/smallunit/" + resid;
		}
	}

	/// <summary>
	/// 是否满足需求
	/// </summary>
	/// <value><c>true</c> if is meet dependent; otherwise, <c>false</c>.</value>
	public bool isMeetDependent{
		get{
			// Entries of 0 in dependList are skipped; any id with no tech config, or whose tech is
			// not finished, makes the result false; an empty list gives true.
			bool result = true;
			foreach (int id in dependList) {
				if(id == 0) continue;
				TecAdvancedVO advancedVO = TecConfProxy.instance.getTecAdvancedVOByID (id);
				TecVO tecvo = new TecVO (advancedVO);
				if (advancedVO == null || !tecvo.finished) {
					result = false;
				}
			}
			return result;
		}
	}

	/// <summary>
	/// icon/unittype/ 1.lang 2.yuan 3.ching 4.tank 5.x 6.yuan tanker 7.arm-shar 8.ping
	/// </summary>
	/// <value>The type of the unit icon.</value>
	public string unitTypeIcon {
		get {
			return "icon/unittype/" + this.type; 
		}
	}
	
}
