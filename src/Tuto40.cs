/*
 * Searches the building choice list for the entry whose BuildingVO has advanced id 12 and
 * highlights that row. The step completes once BuildingDetailView(Clone) opens.
 */
using UnityEngine;

//指向农场上1级
public class Tuto40 : ATuto
{
    protected override GameObject getHighLightObject()
    {
        GameObject go = GameObject.Find("ChooseBuildingView(Clone)");
        if (go == null)
        {
            return null;
        }

        Transform listTransform = go.transform.Find("mask/list");
        int count = listTransform.childCount;
        for (int i = 0; i < count; i++)
        {
            ARender render = listTransform.GetChild(i).GetComponent<ARender>();
            // Children without an ARender component are skipped, so only rendered entries are
            // checked.
            if (render == null)
            {
                continue;
            }

            BuildingVO vo = render.data as BuildingVO;
            if (vo.advancedVO.id == 12)
            {
                // The row object itself is returned, not a button inside it.
                return render.gameObject;
            }
        }

        return null;
    }

    public override bool isComplete()
    {
        return GameObject.Find("BuildingDetailView(Clone)")!=null;
    }

}
