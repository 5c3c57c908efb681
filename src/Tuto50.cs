/*
 * Highlights the home button in the bottom menu. In every branch, the step completes exactly when
 * RepairCenterView(Clone) is no longer found.
 */
using UnityEngine;

//退出军营
public class Tuto50 : ATuto
{
    protected override GameObject getHighLightObject()
    {
        GameObject go = GameObject.Find("BottomMenuView/bottomView/btns/homeBtn");
        if (go == null)
        {
            return null;
        }

        return go;
    }

    public override bool isComplete()
    {
        // This branch needs the view to be gone as well, so it adds no case beyond the final
        // return.
        if (MilitaryTroopService.GetInstance.GetALLRepairableUnitCount() <= 0 && GameObject.Find("RepairCenterView(Clone)") == null)
        {
            return true;
        }
        return GameObject.Find("RepairCenterView(Clone)") == null;
    }
}
