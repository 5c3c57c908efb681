/*
 * Scans the City object's direct children for the BuildingArea whose building data has advanced id
 * 12 and highlights it, with an adjusted rectangle. The step completes once FarmView(Clone) opens.
 */
using UnityEngine;

//确认农场升级结束
public class Tuto43 : ATuto
{
    protected override GameObject getHighLightObject()
    {
        GameObject go = GameObject.Find("City");
        if (go == null)
        {
            return null;
        }

        Transform cityTransform = go.transform;
        int count = cityTransform.childCount;
        for (int i = 0; i < count; i++)
        {
            BuildingArea building = cityTransform.GetChild(i).GetComponent<BuildingArea>();
            // Each link in the chain is checked in order, so children without a BuildingArea,
            // without a building or without data are skipped rather than throwing.
            if (building != null && building.building != null && building.building.data != null && building.building.data.advancedVO.id == 12)
            {
                return building.gameObject;
            }
        }

        return null;
    }

    public override bool isComplete()
    {
        return GameObject.Find("FarmView(Clone)") != null;
    }

    protected override Rect getRectOffset()
    {
        // Moves the rectangle by -0.15 on y and shrinks its height by 0.3.
        return new Rect(0f, -0.15f, 0f, -0.3f);
    }
}
