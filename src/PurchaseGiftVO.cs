/*
 * Holds a gift's displayed price and its rewards, each GiftVO being a type, an ID and a count.
 */
using System.Collections.Generic;

public class PurchaseGiftVO
{
	public int nID;
	public int nShowPrice;
	public  List<GiftVO>  pGiftVOList = new List<GiftVO>();
	
	public PurchaseGiftVO()
	{
	}
}

public class GiftVO
{
	public int nType;
	public int nID;
	public int nCount;
	
	public GiftVO()
	{
	}
}
