/*
 * Highlights the home button in the bottom menu. It completes once FarmView(Clone) can no longer
 * be found.
 */
using UnityEngine;

//退出农场
public class Tuto45 : ATuto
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
        return GameObject.Find("FarmView(Clone)") == null;
    }
}
