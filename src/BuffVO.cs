/*
 * Holds one row of the buff configuration table, filled in by BuffConfProxy, and builds the icon
 * resource path from the resource ID.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using data;

public class BuffVO
{
    public List<int> pConflictIDList;
    public bool bIsShowAllianceShop; 
    public int nID;
    public int nItemFunc;
    public int nResID;
    public int nType;
    public string strDesc;
    public string strDetailDesc;
    public string strName;

    public String strIcon
    {
        get
        {
            return "icon/buff/" + this.nResID;
        }
    }

}
