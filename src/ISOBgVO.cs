/*
 * Describes one background tile of a map and derives its rules from a background id. bgID is
 * looked up from tileIndex on every read, and each flag below reads it again, so the flags follow
 * the current lookup rather than a stored value.
 */
using UnityEngine;

/**
 * 背景信息VO
 * */
public class ISOBgVO
{
    public int tileIndex;
    public bool buildable;
    public int k;//最近的城市id
    public int x;
    public int y;

    public int bgID
    {
        get
        {
            return BattleBgProxy.instance.getBgIDByIndex(tileIndex);
        }
    }

    public string bgName
    {
        get
        {
            return BgNameProxy.instance.getBgName(bgID);
            
        }
    }

    public bool needCalRenderOrder
    {
        get {
			// True only for ids inside the five listed inclusive ranges.
			if ((bgID >= 74 && bgID <= 82) 
				||(bgID >= 57 && bgID <= 64) 
			|| (bgID >= 66 && bgID <= 68) 
				|| (bgID >= 70 && bgID <= 72)
				|| (bgID >= 135 && bgID <= 138)) {
				return true;
			}
            return false;
        }
    }
    /**
     * 是否能被城市占领
     * */
    public bool canBuildOn
    {
        get {
			// The checks run in order, and any listed id or range yields false; every id outside
			// them, including those above the highest listed value, yields true.
			if (bgID <= 6) {
				return false;
			}
			if (bgID >= 32 && bgID <= 44) {
				return false;
			}
			if (bgID == 56 || bgID == 88 || bgID == 89 || bgID == 133 || bgID == 134) {
				return false;
			}
			if (bgID >= 83 && bgID <= 86) {
				return false;
			}
			if (bgID >= 91 && bgID <= 101) {
				return false;
			}
			if (bgID >= 103 && bgID <= 113) {
				return false;
			}
			if (bgID >= 114 && bgID <= 131) {
				return false;
			}
            return true;
        }
    }

    public bool canOccupy
    {
        get
        {
            if (bgID == 4 || bgID == 5)
            {
                return false;
            }           
            return true;
        }
    }

    public bool isSlowZone
    {
        get
        {
            if (bgID == 4 || bgID == 5)
            {
                return true;
            }
			if (bgID >= 69 && bgID <= 73) {
				return true;
			}
			if (bgID >= 135 && bgID <= 138) {
				return true;
			}

            return false;
        }
    }

    public bool willSentAwayWhenLose
    {
        get {
			// Same value as isSlowZone, so true for ids 4, 5, 69 to 73 and 135 to 138.
			return isSlowZone == true;
        }
    }
}
