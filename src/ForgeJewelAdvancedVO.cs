/*
 * Pairs a data.GemOrMaterialInfo record with the ForgeJewelVO config row found by its gm_uid.
 * Pairs sort by descending ID, then by descending level when IDs match.
 */
using System;

public class ForgeJewelAdvancedVO : IComparable
{
    public data.GemOrMaterialInfo pGemOrMaterialInfo;
    public ForgeJewelVO pForgeJewelVO;

    public ForgeJewelAdvancedVO(data.GemOrMaterialInfo pInfo)
    {
        pGemOrMaterialInfo = pInfo;
        // The proxy throws when gm_uid has no jewel row, so construction fails instead of leaving
        // pForgeJewelVO null.
        pForgeJewelVO = ForgeJewelConfProxy.GetInstance.GetForgeJewelVOByID(pGemOrMaterialInfo.gm_uid);
    }

    public Int32 CompareTo(Object pObject)
    {
        if (pObject == null)
        {
            return 1;
        }

        ForgeJewelAdvancedVO pTargetVO = pObject as ForgeJewelAdvancedVO;

        if (pTargetVO != null)
        {
            if (pForgeJewelVO.nID == pTargetVO.pForgeJewelVO.nID)
            {
                return -pForgeJewelVO.nLevel.CompareTo(pTargetVO.pForgeJewelVO.nLevel);
            }
            else
            {
                return -pForgeJewelVO.nID.CompareTo(pTargetVO.pForgeJewelVO.nID);
            }
        }
        else
        {
            throw new ArgumentException("Object is not a ForgeBaseVO");
        }
    }
}
