/*
 * Compose screen list that instantiates each row's prefab under its own RectTransform and attaches
 * a ComposeRender holding that row's data.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComposeVList : SimpleVList
{
	public ComposeVList()
	{}
	
	override protected void onInit()
	{
		base.onInit();
		reuseRenders = false;
	}
	
	override protected GameObject createRender(object pData, int nIndex = 0)
	{
		GameObject pObj = Instantiate(getRenderPrefab(pData)) as GameObject;
		pObj.GetComponent<RectTransform>().SetParent(gameObject.GetComponent<RectTransform>(), false);
		ARender render = pObj.AddComponent<ComposeRender>();
        if (render != null)
        {
            render.data = pData;
        }
		return pObj;
	}
}
