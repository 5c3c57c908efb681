/*
 * Informational step with no highlight target; it completes once _infoViewClicked is set.
 */
using UnityEngine;

//重建需求
public class Tuto46 : ATuto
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
