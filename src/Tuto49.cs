/*
 * Highlights the repair button in the repair center. It completes once MilitaryTroopService
 * reports zero or fewer repairable units.
 */
using UnityEngine;
using UnityEngine.UI;

//维修 修复
public class Tuto49:ATuto
{
    protected override GameObject getHighLightObject()
    {
        return GameObject.Find("RepairCenterView(Clone)/LayOut/OperationalPanel/Button_Repair");
    }

    public override bool isComplete()
    {
        return MilitaryTroopService.GetInstance.GetALLRepairableUnitCount() <= 0;
    }
}
