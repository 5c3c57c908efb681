/*
 * Holds one recharge product parsed by ProductConfProxy and resolves its animation and purchase-ID
 * records on demand. It also defines the order used when product lists are sorted.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ProductVO : IComparable
{
	public int nID;
	public int nResID;
	public int nDetalResID;
	public int nBannerresID;
	public int nAnimatorID;
	
	public int nRank;
	public int nCanBuyTimes;
	
	public uint uBeginTime;
	public uint uEndTime;
	
	public int nGiftID;
	public string strTitle;
	public string strSubTitle;
	
	public int nCash;
	public int nPurchaseID;
	
	/// <summary>
	/// 显示商品的前置条件
	/// </summary>
	public List<int>  pShowRelyonList;
	
	/// <summary>
	/// 隐藏商品的前置条件
	/// </summary>
	public List<int>  pHideRelyonList;
	
	public ProductVO()
	{
	}
	
	/// <summary>
	/// The lookup is repeated on every access, with no caching.
	/// </summary>
	public ShopAniVO pShopAniVO
	{
		get
		{
			return ShopAniConfProxy.GetInstance.GetShopAniVOByID(nAnimatorID);
		}
	}
	
	public PurchaseIDVO pPurchaseIDVO
	{
		get
		{
			return PurchaseIDConfProxy.GetInstance.GetPurchaseIDVOByID(nPurchaseID);
		}
	}
	
	/// <summary>
	/// Orders by descending nRank, then ascending nCash: rank 3 sorts before rank 1, and at equal
	/// rank 2, cash 60 sorts before 300. A null argument returns 1, so null sorts first.
	/// </summary>
	public int CompareTo(object pObject)
    {
        if (pObject == null)
		{
			return 1;
		}
        
        ProductVO pItem = pObject as ProductVO;
		
		if (pItem != null)        
        {
			if(nRank == pItem.nRank)
			{
            	return nCash.CompareTo(pItem.nCash);
			}
			
			return -nRank.CompareTo(pItem.nRank);
        }
        else
		{
        	throw new ArgumentException("Object is not a ProductVO");
		}
    }
}
