/*
 * Highlights the first attack button in the city monster view. It completes once
 * BattleTroopView(Clone) appears.
 */
using UnityEngine;

//攻打中立， 指向攻打按钮
public class Tuto32 : ATuto
{
    protected override GameObject getHighLightObject()
    {
        return GameObject.Find("CityMonsterView(Clone)/Panel/mask/content/btns/atkBtn1");
    }

    public override bool isComplete()
    {
        return GameObject.Find("BattleTroopView(Clone)") != null;
    }
}
