/*
 * A shop list that picks a render prefab by product rank. Ranks 5 down to 1 map to RenderPrefabs
 * indices 0 through 4, and other ranks or non-product items fall back to index 0. Render reuse is
 * turned off after the base setup runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopVList : SimpleVList
{
    public GameObject[] RenderPrefabs;
    
    protected override void onInit()
    {
        base.onInit();
        reuseRenders = false;
    }

    protected override GameObject getRenderPrefab(object pVO)
    {
        ProductVO pProductVO = pVO as ProductVO;
        if (pProductVO != null)
        {
            switch (pProductVO.nRank)
            {
                case 5:
                    return RenderPrefabs[0];
                case 4:
                    return RenderPrefabs[1];
                case 3:
                    return RenderPrefabs[2];
                case 2:
                    return RenderPrefabs[3];
                case 1:
                    return RenderPrefabs[4];
            }
        }
        return RenderPrefabs[0];
    }
}
