/*
 * Highlights the start button in the battle troop view. It completes once
 * ShowMonsterAwardListView(Clone) appears.
 */
using UnityEngine;

//攻打中立， 开始战斗
public class Tuto34 : ATuto
{
    protected override GameObject getHighLightObject()
    {
        return GameObject.Find("BattleTroopView(Clone)/btns/Button");
    }

    public override bool isComplete()
    {
        return GameObject.Find("ShowMonsterAwardListView(Clone)") != null;
    }
}
