/*
 * Highlights the building area for place ID 14, with an adjusted highlight rectangle. It completes
 * once CityMonsterView(Clone) is open.
 */
using UnityEngine;

//指向世界地图上的中立 水晶
public class Tuto31 : ATuto
{
    protected override GameObject getHighLightObject()
    {
        return getBuildingAreaByPlaceID(14);
    }

    public override bool isComplete()
    {
        return GameObject.Find("CityMonsterView(Clone)") != null;
    }

    protected override Rect getRectOffset()
    {
        // Only the height component is changed, by -0.3; the other three values stay zero.
        return new Rect(0f, 0f, 0f, -0.3f);
    }
}
