/*
 * Informational step with no highlight target; it completes once _infoViewClicked is set.
 */
using UnityEngine;

//探索地图
public class Tuto3 : ATuto
{
    protected override GameObject getHighLightObject()
    {
        return null;
    }

    public override bool isComplete()
    {
		return _infoViewClicked;
	}
}
