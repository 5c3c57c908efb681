/*
 * Turns on needClickInfoView and highlights the fourth resource button in the top menu. The step
 * completes when _infoViewClicked is set.
 */
using UnityEngine;

//产出的资源是粮食
public class Tuto37 : ATuto
{
    protected override void initData()
    {
        base.initData();

        // Set after base.initData so that the base setup does not overwrite it.
        _vo.needClickInfoView = true;
    }

    protected override GameObject getHighLightObject()
    {
        GameObject go = GameObject.Find("TopMenuView/Panel/sourcePanel/Button_Resource4");
        if (go == null)
        {
            return null;
        }

        return go;
    }

    public override bool isComplete()
    {
        return _infoViewClicked;
    }
}
