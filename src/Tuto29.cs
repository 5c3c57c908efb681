/*
 * Highlights the home button in the bottom menu and completes once MilitaryFactoriesView(Clone)
 * can no longer be found.
 */
using UnityEngine;

//退出军事工厂 水晶
public class Tuto29:ATuto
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
        // The result depends only on whether the factory view is gone; the unit count does not
        // change the value returned.
        bool flag = GameObject.Find("MilitaryFactoriesView(Clone)") == null;

        if (MilitaryTroopService.GetInstance.GetALLUnitCount() > 0)
        {
            if (flag)
            {
                return true;
            }
        }

        return flag;
    }
}
