/*
 * Holds one function description and fills its "#0#" and "#1#" markers with values, following the
 * percent flag and parameter kind.
 */
using UnityEngine;

public class FucDescVO
{
    public bool isPercent;
    public int id;
    public int paramType;
    public int type;
    public string desc;

    public string GetReplaceDesc(int nParam1, int nParam2 = 0,bool bDontShowParam1=false)
    {
        string nDesc=desc;
        if (bDontShowParam1)
        {
            // When bDontShowParam1 is set, "#0#" is removed whatever isPercent says.
            nDesc = nDesc.Replace("#0#",string.Empty);
        }
        else
        {
            if (isPercent)
            {
                // The percentage value is divided by 100, so 250 becomes "2.5%". The decimal
                // separator follows the current culture.
                nDesc = nDesc.Replace("#0#", (nParam1 * 0.01).ToString()+"%");
            }
            else
            {
                nDesc = nDesc.Replace("#0#", nParam1.ToString());
            }
        }
        switch (paramType)
        {
            // Kind 0 leaves any "#1#" in the text.
            case 0:
                break;
            case 1:
                // Builds a text key from the resource id, so 2 gives "com@ResourceName2".
                nDesc = nDesc.Replace("#1#", LM.getText("com@ResourceName" + nParam2 ));
                break;
            case 2:
                nDesc = nDesc.Replace("#1#", BattleUnitProxy.instance.getUnitVOByID(nParam2).name);
                break;
            case 3:
                nDesc = nDesc.Replace("#1#", LM.getText("com@BattleUnitType" + nParam2));
                break;
            case 4:
                // Kind 4 inserts the raw number.
                nDesc = nDesc.Replace("#1#", nParam2.ToString());
                break;
            case 5:
                nDesc = nDesc.Replace("#1#", new SWAdvancedVO(nParam2).name);
                break;
            default:
                // Unknown kinds remove "#1#".
                nDesc = nDesc.Replace("#1#",string.Empty);
                break;
        }
        return nDesc;


    }

}
