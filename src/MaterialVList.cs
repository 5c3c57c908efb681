/*
 * List control for the forge material screen: each row is built from the prefab chosen for its
 * data, parented under this list, and given a new MaterialViewRender that holds the data.
 */
using data;
using UnityEngine;

public class MaterialVList : SimpleVList
{
    protected override void onInit()
    {
        base.onInit();
        // Render reuse is switched off, so every row is created fresh.
        reuseRenders = false;
    } // end method onInit
    
    protected override GameObject createRender(object pData, int nIndex = 0)
    {
        GameObject pRender = Instantiate(getRenderPrefab(pData)) as GameObject;
        // Passing false keeps the prefab's local layout instead of its world position.
        pRender.GetComponent<RectTransform>().SetParent(gameObject.GetComponent<RectTransform>(), false);
        ARender render = pRender.AddComponent<MaterialViewRender>();
        if (render != null)
        {
            render.data = pData;
        }
        return pRender;
    } // end method createRender
    
} // end class MaterialVList
