/*
 * Pairs a data.GemOrMaterialInfo record with the ForgeMaterialVO row found by its gm_uid, so the
 * same info type backs both jewels and materials. Pairs sort by descending ID, then by descending
 * level.
 */
using System;

public class ForgeMaterialAdvancedVO : IComparable
{
    public data.GemOrMaterialInfo pGemOrMaterialInfo;
    public ForgeMaterialVO pForgeMaterialVO;

    public ForgeMaterialAdvancedVO(data.GemOrMaterialInfo pInfo)
    {
        pGemOrMaterialInfo = pInfo;
        // The proxy throws when gm_uid is not a material ID, so construction never leaves
        // pForgeMaterialVO null.
        pForgeMaterialVO = ForgeMaterialConfProxy.GetInstance.GetForgeMaterialVOByID(pGemOrMaterialInfo.gm_uid);
    }

    public Int32 CompareTo(Object pObject)
    {
        if (pObject == null)
        {
            return 1;
        }

        ForgeMaterialAdvancedVO pTargetVO = pObject as ForgeMaterialAdvancedVO;

        if (pTargetVO != null)
        {
            if (pForgeMaterialVO.nID == pTargetVO.pForgeMaterialVO.nID)
            {
                return -pForgeMaterialVO.nLevel.CompareTo(pTargetVO.pForgeMaterialVO.nLevel);
            }
            else
            {
                return -pForgeMaterialVO.nID.CompareTo(pTargetVO.pForgeMaterialVO.nID);
            }
        }
        else
        {
            throw new ArgumentException("Object is not a ForgeBaseVO");
        }
    }
}
