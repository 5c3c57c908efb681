/*
 * Highlights the building area for place ID 14. It completes once ChooseBuildingView(Clone) is
 * open.
 */
using UnityEngine;

//锁定建设农场(上1级)的位置
public class Tuto39 : ATuto
{
    protected override GameObject getHighLightObject()
    {
        return getBuildingAreaByPlaceID(14);
    }

    public override bool isComplete()
    {
        return GameObject.Find("ChooseBuildingView(Clone)") != null;
    }
}
