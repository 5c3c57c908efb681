/*
 * Highlights the training button in the unit selection view. The step completes as soon as any
 * unit exists, or as soon as the progress list holds a TraningProgrss entry, so a training that
 * has started but not finished also counts.
 */
using UnityEngine;

//招募兵 水晶
public class Tuto26 : ATuto
{
    protected override GameObject getHighLightObject()
    {
        GameObject go = GameObject.Find("BattleUnitSelectView(Clone)/MainPanel/Button_Training");
        if (go == null)
        {
            return null;
        }

        return go;
    }

    public override bool isComplete()
    {
        if (MilitaryTroopService.GetInstance.GetALLUnitCount() > 0)
        {
            return true;
        }
        
        if (ProgressService.instance.getProgressList().Find(p => p.type == data.ProgressType.TraningProgrss) != null)
        {
            return true;
        }

        return false;
    }
}
