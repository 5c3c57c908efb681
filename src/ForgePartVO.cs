/*
 * Holds one equip-part row on top of the ForgeBaseVO fields: function lists, lower and upper limit
 * lists, nBuildtime, nCost, nDuration, nPrefixID and nShowType, with an icon path built from
 * nResID.
 */
using System;
using System.Collections.Generic;

public class ForgePartVO : ForgeBaseVO
{
    public List<int> pFuncList;
    public List<int> pFuncParamList;
    public List<int> pLowerLimit;
    public List<int> pUpperLimit;

    public bool bIsLocked;

    public int nBuildtime;
    public int nCost;
    public int nDuration;
    public int nPrefixID;
    public int nShowType;

	public ForgePartVO()
	{
	}
	
    public String strIcon
    {
        get
        {
            return "icon/forge/part/" + nResID;
        }
    }
}
