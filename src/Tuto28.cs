/*
 * Looks for item 202 among the quick-buy view's rows and highlights that row's Button child. The
 * highlight is held back for the first few lookups that find the item. The step completes once any
 * military unit exists.
 */
using UnityEngine;

//快捷购买小号水晶 水晶
public class Tuto28 : ATuto
{
    /// <summary>
    /// Counts the lookups that have found item 202, and drives the delay in getHighLightObject.
    /// </summary>
    int _waitFor30Frame;

    protected override GameObject getHighLightObject()
    {
        GameObject go = GameObject.Find("QuickBuyItemView(Clone)");
        if (go == null)
        {
            return null;
        }

        Transform listTransform = go.transform.Find("LayOut/Panel/Mask/List");
        int count = listTransform.childCount;
        for (int i = 0; i < count; i++)
        {
            ARender render = listTransform.GetChild(i).GetComponent<ARender>();
            if (render == null)
            {
                continue;
            }

            ItemVO itemVO = null;
            // Shop rows carry a ShopItemVO. Any other row data is cast to PackItemVO, and both
            // kinds give an ItemVO through pItemVO.
            if (render.data is ShopItemVO)
            {
                ShopItemVO vo = render.data as ShopItemVO;
                itemVO = vo.pItemVO;
            }
            else
            {
                PackItemVO vo = render.data as PackItemVO;
                itemVO = vo.pItemVO;
            }

            if (itemVO!=null && itemVO.nID == 202)
            {
                // The post-increment makes calls with counts 0 through 9 return null. That is ten
                // lookups that find the item, and the eleventh returns the button.
                if (_waitFor30Frame++ < 10)
                {
                    return null;
                }
                return render.gameObject.transform.Find("Button").gameObject;
            }
        }

        return null;
    }

    public override bool isComplete()
    {
        return MilitaryTroopService.GetInstance.GetALLUnitCount() > 0;
    }
}
