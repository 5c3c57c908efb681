/*
 * List that picks a render prefab for each item. Event tiles of types 1 to 4 map to prefabs 0 to
 * 3, with any other type falling back to prefab 0. Any item that is not an EventAdvancedVO, such
 * as a history entry, uses prefab 4.
 */
using UnityEngine;

public class EventVList : SimpleVList
{
    /// <summary>
    /// Needs at least five entries: four event types plus the non-event row.
    /// </summary>
    public GameObject[] RenderPrefabs;


    protected override void onInit()
    {
        base.onInit();
        // Set after the base init so the base setup cannot overwrite it.
        reuseRenders = false;
    }

    protected override GameObject getRenderPrefab(object pObject)
    {
        if (pObject is EventAdvancedVO)
        {
            EventAdvancedVO pEventAdvancedVO = pObject as EventAdvancedVO;
            switch (pEventAdvancedVO.pEventBaseInfo.type)
            {
                case 1:
                    return RenderPrefabs[0];
                case 2:
                    return RenderPrefabs[1];
                case 3:
                    return RenderPrefabs[2];
                case 4:
                    return RenderPrefabs[3];
                default:
                    return RenderPrefabs[0];
            }
        }
        else
        {
            return RenderPrefabs[4];
        }
    }
}
