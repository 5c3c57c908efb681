/*
 * Pairs a data.SparePartsInfo record with the ForgePartVO row found by its sp_uid. Pairs sort by
 * descending ID, then by descending level when IDs match.
 */
using System;

public class ForgePartAdvancedVO : IComparable
{
    public data.SparePartsInfo pSparePartsInfo;
    public ForgePartVO pForgePartVO;

    public ForgePartAdvancedVO(data.SparePartsInfo pInfo)
    {
        pSparePartsInfo = pInfo;
        // The proxy throws for an unknown sp_uid.
        pForgePartVO = ForgePartConfProxy.GetInstance.GetForgePartVOByID(pSparePartsInfo.sp_uid);
    }

    /// <summary>
    /// Comparing with null returns 1; any argument that is not a ForgePartAdvancedVO throws
    /// ArgumentException.
    /// </summary>
    public Int32 CompareTo(Object pObject)
    {
        if (pObject == null)
        {
            return 1;
        }

        ForgePartAdvancedVO pTargetVO = pObject as ForgePartAdvancedVO;

        if (pTargetVO != null)
        {
            if (pForgePartVO.nID == pTargetVO.pForgePartVO.nID)
            {
                return -pForgePartVO.nLevel.CompareTo(pTargetVO.pForgePartVO.nLevel);
            }
            else
            {
                return -pForgePartVO.nID.CompareTo(pTargetVO.pForgePartVO.nID);
            }
        }
        else
        {
            throw new ArgumentException("Object is not a ForgeBaseVO");
        }
    }
}
