/*
 * Highlights the select-all button in the repair center. It completes once the repair button
 * exists and is interactable.
 */
using UnityEngine;
using UnityEngine.UI;

//全选
public class Tuto48:ATuto
{
    protected override GameObject getHighLightObject()
    {
        return GameObject.Find("RepairCenterView(Clone)/LayOut/OperationalPanel/Button_All");
    }

    public override bool isComplete()
    {
        GameObject repairButton = GameObject.Find("RepairCenterView(Clone)/LayOut/OperationalPanel/Button_Repair");
        // The repair button becoming interactable is taken as the sign that a selection has been
        // made.
        return repairButton != null && repairButton.GetComponent<Button>().interactable;
    }
}
