/*
 * Scans the City object's children for the BuildingArea whose building data has advanced id 29 and
 * highlights it, shifted on x. The step completes once RepairCenterView(Clone) opens.
 */
using UnityEngine;

//查看军营(维修中心)的位置
public class Tuto47 : ATuto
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
            // Only direct children of City are searched; the first match wins.
            if (building != null && building.building != null && building.building.data != null && building.building.data.advancedVO.id == 29)
            {
                return building.gameObject;
            }
        }

        return null;
    }

    public override bool isComplete()
    {
        return GameObject.Find("RepairCenterView(Clone)") != null;
    }

	protected override Rect getRectOffset()
	{
        // Only x changes, by 0.1; the size is left unchanged.
        return new Rect(0.1f, 0f, 0f, 0f);
	}
}
