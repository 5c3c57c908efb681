/*
 * Informational step with no highlight target; it completes once _infoViewClicked is set.
 */
using UnityEngine;

//战争屋介绍出现
public class Tuto30 : ATuto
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
