/*
 * Highlights the second build button in the building detail view. It completes once
 * BuildingService returns base info for building ID 12.
 */
using UnityEngine;

//指向建设农场(上1级)的详情面板里的上级按钮
public class Tuto41:ATuto
{
    protected override GameObject getHighLightObject()
    {
        GameObject go = GameObject.Find("BuildingDetailView(Clone)/topPanel/buildBtn2");
        if (go == null)
        {
            return null;
        }

        return go;
    }

    public override bool isComplete()
    {
        // Any non-null record counts, whatever its status; the next step checks the status.
        data.BuildingBaseInfo vo = BuildingService.instance.getBuildingBaseInfoByID(12);
        if(vo != null)
        {
            return true;
        }

        return false;
    }

}
