/*
 * Highlights the auto-formation button in the battle troop view. It completes once
 * BattleTroopSession holds a non-empty list.
 */
using UnityEngine;

//攻打中立， 指向自动布阵
public class Tuto33 : ATuto
{
    protected override GameObject getHighLightObject()
    {
        return GameObject.Find("BattleTroopView(Clone)/Panel/horBtns/autoBtn");
    }

    public override bool isComplete()
    {
        // The null check must come first, because a null list would throw on Count.
        return BattleTroopSession.instance.list != null && BattleTroopSession.instance.list.Count > 0;
	}
}
