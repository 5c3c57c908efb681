/*
 * No highlight target, and isComplete returns true on every check.
 */
using UnityEngine;

//粮食增加  水晶
public class Tuto38 : ATuto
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
