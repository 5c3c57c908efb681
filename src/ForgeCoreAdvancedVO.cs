/*
 * Pairs a data.CorePartsInfo record with the ForgeCoreVO config row found by its cp_uid, and
 * orders pairs for sorting. Higher ID sorts first, and when IDs match, higher level sorts first.
 */
using System;

public class ForgeCoreAdvancedVO : IComparable
{
    public data.CorePartsInfo pCorePartsInfo;
    public ForgeCoreVO pForgeCoreVO;

    public ForgeCoreAdvancedVO(data.CorePartsInfo pInfo)
    {
        pCorePartsInfo = pInfo;
        // The proxy throws when cp_uid has no core row, so construction fails instead of leaving
        // pForgeCoreVO null.
        pForgeCoreVO = ForgeCoreConfProxy.GetInstance.GetForgeCoreVOByID(pCorePartsInfo.cp_uid);
    }

    public Int32 CompareTo(Object pObject)
    {
        if (pObject == null)
        {
            return 1;
        }

        ForgeCoreAdvancedVO pTargetVO = pObject as ForgeCoreAdvancedVO;

        if (pTargetVO != null)
        {
            if (pForgeCoreVO.nID == pTargetVO.pForgeCoreVO.nID)
            {
                return -pForgeCoreVO.nLevel.CompareTo(pTargetVO.pForgeCoreVO.nLevel);
            }
            else
            {
                return -pForgeCoreVO.nID.CompareTo(pTargetVO.pForgeCoreVO.nID);
            }
        }
        else
        {
            throw new ArgumentException("Object is not a ForgeBaseVO");
        }
    }
}
