/*
 * Row for the material list: it reports the owned count of its jewel or material and opens a forge
 * alert for its item when clicked.
 */
using UnityEngine;
using data;
using UnityEngine.UI;

public class MaterialViewRender : ForgeBaseRender 
{
	protected override int GetNumber()
	{
		if(data is ForgeJewelAdvancedVO)
		{
			return (data as ForgeJewelAdvancedVO).pGemOrMaterialInfo.gm_num;
		}
		else if(data is ForgeMaterialAdvancedVO)
		{
			return (data as ForgeMaterialAdvancedVO).pGemOrMaterialInfo.gm_num;
		}
		else
		{
			// Any other data type shows a count of 0.
			return 0;
		}
	}

	public override void onClickRender()
	{
		ForgeAlert.Show().InitView(data, 0);
	}
}
