/*
 * Material stock list for the forge screen: renders are never reused, and each new render is
 * parented without keeping world position and gets a ForgeEquipRender added at runtime, holding
 * its data item.
 */
using ArabicSupport;
using UnityEngine;

public class ForgeEquipVList : SimpleVList
{
	public ForgeEquipVList()
	{
	}

	protected override void onInit()
	{
		base.onInit();
		reuseRenders = false;
	}
	
	protected override GameObject createRender(object pData, int nIndex = 0)
	{
		GameObject pRenderUI = Instantiate(getRenderPrefab(pData)) as GameObject;
		pRenderUI.GetComponent<RectTransform>().SetParent(gameObject.GetComponent<RectTransform>(), false);
		ARender pRender = pRenderUI.AddComponent<ForgeEquipRender>();
		
		if (pRender != null) {
			pRender.data = pData;
		}
		
		return pRenderUI;
	}
}
