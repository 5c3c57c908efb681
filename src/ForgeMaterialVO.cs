/*
 * Holds one material row: the inherited fields plus an icon path based on nResID.
 */
using System;

public class ForgeMaterialVO : ForgeBaseVO
{
	public ForgeMaterialVO()
	{
	}
	
    public String strIcon
    {
        get
        {
            return "icon/forge/material/" + nResID;
        }
    }
}
