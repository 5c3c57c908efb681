/*
 * Holds one equip-gem row: three int lists on top of the ForgeBaseVO fields, and an icon path
 * built from nResID.
 */
using System;
using System.Collections.Generic;

public class ForgeJewelVO : ForgeBaseVO
{
    public List<int> pFuncList;
    public List<int> pFuncParamList;
    public List<int> pParamList;

	public ForgeJewelVO()
	{
	}
	
    public String strIcon
    {
        get
        {
            return "icon/forge/jewel/" + nResID;
        }
    }
}
