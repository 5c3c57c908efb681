/*
 * Row for exchange candidates: it shows how many of the core or part are owned, and a click
 * records it as the replacement and opens the confirmation screen.
 */
using UnityEngine;
using data;
using UnityEngine.UI;

public class PartExchangeViewRender : ForgeBaseRender 
{
	protected override int GetNumber()
	{
		if(data is ForgeCoreAdvancedVO)
		{
			return (data as ForgeCoreAdvancedVO).pCorePartsInfo.cp_num;
		}
		else if(data is ForgePartAdvancedVO)
		{
			return (data as ForgePartAdvancedVO).pSparePartsInfo.sp_num;
		}
		else
		{
			return 0;
		}
	}

	public override void onClickRender()
	{
		PartSelectSession.GetInstance.pExchangeForgeAdvancedVO = data;
		// The root object of this row becomes the screen that the confirmation closes.
		PartExchangeSelectView.Create().InitView (transform.root.gameObject);
	}
}
