/*
 * Informational step with no highlight target; it completes once _infoViewClicked is set.
 */
using UnityEngine;

//获得部队
public class Tuto4 : ATuto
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
