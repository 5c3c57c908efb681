/*
 * Points at an acceleration button and completes once units exist or the quick-buy view opens. The
 * button is taken from the military factories view when that view is open, and otherwise from the
 * first generic render in the progress list.
 */
using UnityEngine;

//取消招募 水晶
public class Tuto27:ATuto
{
    protected override GameObject getHighLightObject()
    {
        // Testing for the factory view first decides which of the two views the acceleration
        // button is looked up in.
        if(GameObject.Find("MilitaryFactoriesView(Clone)") != null)
        {
            GameObject go = GameObject.Find("MilitaryFactoriesView(Clone)/LayOut/TrainingPanel/Button_Acc");
            if (go == null)
            {
                return null;
            }

            return go;
        }
        else
        {
            GameObject go = GameObject.Find("SCProgressView/mask/list/SCGenericRender(Clone)/accBtn");
            if (go == null)
            {
                return null;
            }
            
            return go;
        }
    }

    public override bool isComplete()
    {
        if (MilitaryTroopService.GetInstance.GetALLUnitCount() > 0)
        {
            return true;
        }
        
        // Opening QuickBuyItemView(Clone) from the acceleration button is enough to finish this
        // step, even before any unit exists.
        if(GameObject.Find("QuickBuyItemView(Clone)") != null)
        {
            return true;
        }

        return false;
    }
}
