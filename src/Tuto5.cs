/*
 * No highlight target, and isComplete returns true on every check.
 */
using UnityEngine;

//提升领主等级  水晶
public class Tuto5 : ATuto
{
    protected override GameObject getHighLightObject()
    {
        return null;
    }
    
    public override bool isComplete()
    {
        return true;
	}

}
