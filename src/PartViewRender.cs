/*
 * Row for PartView: it shows the owned count of a core or part, reports locked items for a mask,
 * and a click stores the item as the session selection and opens PartSelectView.
 */
using UnityEngine;
using data;
using UnityEngine.UI;

public class PartViewRender : ForgeBaseRender 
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

	/// <summary>
	/// True only for a locked core or part; any other data gets no mask.
	/// </summary>
	protected override bool IsShowMask()
	{
		if(data is ForgeCoreAdvancedVO)
		{
			return (data as ForgeCoreAdvancedVO).pForgeCoreVO.bIsLocked;
		}
		else if(data is ForgePartAdvancedVO)
		{
			return (data as ForgePartAdvancedVO).pForgePartVO.bIsLocked;
		}

		return false;
	}

	public override void onClickRender()
	{
		PartSelectSession.GetInstance.pSelectForgeAdvancedVO = data;
		// Passes this row's root object as the view that the later detail screens will close.
		PartSelectView.Create().InitView (transform.root.gameObject);
	}
}
