/*
 * Plain record for one item row, filled by ItemConfProxy.SetSource. strIcon builds a resource path
 * from nResID, and nPrice queries ItemConfProxy, which gives -1 for items not sold in the shop.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemVO
{
    public List<string> pShowItemList;
    public int nDuration;
    public int nItemFunc;
    public int nFunc;
    public int nID;
    public bool bInventoryUse;
    public int nParam;
    public int nFuncParam;
    public int nResID;
    public int nType;
    public int nUnLockLevel;
    public string strDesc;
    public string strName;
    
    public ItemVO(){
	
    }

    public string strIcon
    {
        get { return "icon/item/" + nResID; }
    }

    public int nPrice
    {
        get { return ItemConfProxy.GetInstance.GetItemPriceByID(nID); }
    }
}
