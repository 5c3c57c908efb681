/*
 * Closes all popup views when the step starts, then highlights the home button. It completes when
 * _infoViewClicked is set.
 */
using UnityEngine;

//从军事工厂前往世界地图
public class Tuto301 : ATuto
{
    protected override GameObject getHighLightObject()
    {
        return GameObject.Find("BottomMenuView/bottomView/btns/homeBtn");
    }

    public override bool isComplete()
    {
        return _infoViewClicked;
    }

    protected override void onStart()
    {
        // Closing popups first leaves the bottom menu's home button uncovered for the highlight.
        new DestroyAllPopupViewsCommand().excute();
    }
}
