/*
 * Turns on needClickInfoView and highlights the farm view's content list. The step completes when
 * _infoViewClicked is set.
 */
using UnityEngine;

//升级农场
public class Tuto44 : ATuto
{
    protected override void initData()
    {
        base.initData();

        _vo.needClickInfoView = true;
    }

    protected override GameObject getHighLightObject()
    {
        // The full path must exist; if any level is missing, there is no highlight.
        GameObject go = GameObject.Find("FarmView(Clone)/FarmInterface/ContentListMask/ContentList/RenderList/List");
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
