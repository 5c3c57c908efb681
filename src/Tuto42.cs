/*
 * Closes all popups when the step starts and highlights the acceleration button of the first
 * progress render. It completes once building 12 exists with status 0.
 */
using UnityEngine;

//是否加速农场升级 水晶
public class Tuto42 : ATuto
{
    protected override void onStart()
    {
        new DestroyAllPopupViewsCommand().excute();
    }

    protected override GameObject getHighLightObject()
    {
        GameObject go = GameObject.Find("SCProgressView/mask/list/SCGenericRender(Clone)/accBtn");
        if (go == null)
        {
            return null;
        }

        return go;
    }

    public override bool isComplete()
    {
        data.BuildingBaseInfo vo = BuildingService.instance.getBuildingBaseInfoByID(12);
        // A record with any status other than 0 keeps the step open.
        if (vo != null && vo.status == 0)
        {
            return true;
        }

        return false;
    }

}
