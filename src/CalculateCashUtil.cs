/*
 * Turns time and resource shortfalls into a cash cost. Rates are in ten-thousandths: Reducing and
 * Increasing scale a value by 10000/(10000+rate) or its inverse. GetCashByTime prices remaining
 * seconds by greedily buying the largest time-reduction shop items, then charging 5 per leftover
 * minute. GetCashByResource prices a resource amount by recursively buying the largest resource
 * packs and charging the remainder at a per-cash rate, summing into one static field. GetCash
 * rounds a number down to its first two digits.
 */
using System;
using System.Collections.Generic;
public class CalculateCashUtil
{
    /// <summary>
    /// Accumulator for GetSourceCost, reset by each GetCashByResource call and shared by all of
    /// them.
    /// </summary>
    private static ulong m_ulNoSourceCost;

    public static ulong Reducing(ulong ulValue, int nRate)
    {
        if (nRate < 0)
        {
            return Increasing(ulValue, Math.Abs(nRate));
        }
        // Example: 1000 with rate 2500 gives 1000*10000/12500 = 800; the float step makes large
        // values approximate.
        return (ulong)((float)ulValue * 1 * 10000 / (10000 + nRate));
    }
    public static ulong Increasing(ulong ulValue, int nRate)
    {
        if (nRate < 0)
        {
            return Reducing(ulValue, Math.Abs(nRate));
        }
        // Example: 1000 with rate 2500 gives 1250; a negative rate switches to Reducing.
        return (ulong)((float)ulValue * 1 * (10000 + nRate) / 10000);
    }
    public static int GetCash(int nCash)
    {
        return (int)GetCash((ulong)nCash);
    }
    public static ulong GetCash(ulong ulCash)
    {
        char[] arrCash = ulCash.ToString().ToCharArray();
        ulong ulNum = 0;
        // Keeps the first two digits and zeroes the rest: 12345 becomes 12000, while 7 and 42 stay
        // as they are.
        for (int nIndex = 0; nIndex < arrCash.Length; nIndex++)
        {
            ulNum++;
            if (ulNum > 2)
            {
                arrCash[nIndex] = '0';
            }
        }
        return ulong.Parse(new string(arrCash));
    }
    public static int GetCashByTime(int nTime, int nRate = 0)
    {
        return (int)GetCashByTime((ulong)nTime, nRate);
    }
    public static ulong GetCashByTime(ulong ulTime, int nRate = 0)
    {
        ulong ulCash = 0;
        ulong ulNum = ulTime;

        if (ulNum == 0)
        {
            return 0;
        }

        if (nRate != 0)
        {
            ulNum = (ulong)((float)ulNum * 1 * 10000 / (10000 + nRate));
        }

        // Short times cost 5 per whole minute, at least 1. TimeSpan.Minutes drops hours, so only
        // the 0-59 minute part counts. Example: 150 s gives 10 and 30 s gives 1.
        if (ulNum < ParamConfProxy.instance.GetUlongParam("fast_complete_conf_time"))
        {
            System.TimeSpan ts = new TimeSpan(0, 0, (int)ulNum);
            int nMinutes = ts.Minutes;
            ulCash = (ulong)(nMinutes <= 0 ? 1 : (nMinutes * 5));

        }
        else
        {
            List<ShopItemVO> pShopItemVOListInit = ShopConfProxy.GetInstance.GetQuickBuyItemVOByFuncID(ParamConfProxy.instance.GetIntParam("time_reduce"));
            List<ShopItemVO> pShopItemVOList = pShopItemVOListInit;
            // Sorts the list returned by the proxy in place, ascending by seconds removed.
            pShopItemVOList.Sort(delegate(ShopItemVO pVO1, ShopItemVO pVO2)
            {
                return pVO1.pItemVO.nParam.CompareTo(pVO2.pItemVO.nParam);
            });

            // Each pass buys the largest item not exceeding the remaining time. Example: threshold
            // 300, items of 60 s for 1 and 3600 s for 20, and 4000 s: buying 3600, 60 and 60
            // leaves 280 s for 22, then 4 minutes at 5 gives 42.
            while (ulNum > ParamConfProxy.instance.GetUlongParam("fast_complete_conf_time"))
            {
                for (int i = pShopItemVOList.Count - 1; i >= 0; i--)
                {
                    if (ulNum >= (ulong)pShopItemVOList[i].pItemVO.nParam)
                    {
                        ulNum -= (ulong)pShopItemVOList[i].pItemVO.nParam;
                        ulCash += (ulong)pShopItemVOList[i].nPrice;
                        break;
                    }

                }
            }

            System.TimeSpan ts = new TimeSpan(0, 0, (int)ulNum);
            int nMinutes = ts.Minutes;
            ulCash += (ulong)(nMinutes * 5);
        }

        return ulCash;
    }
    public static int GetCashByResource(int nResource, int nResourceID, int nRate = 0)
    {
        return (int)GetCashByResource((ulong)nResource, nResourceID, nRate);
    }
    public static ulong GetCashByResource(ulong ulResource, int nResourceID, int nRate = 0)
    {
        m_ulNoSourceCost = 0;
        // Cost is charged only when the amount exceeds the held value, and then for the whole
        // amount.
        if (ulResource > UserResourceUtil.GetResourceValue(nResourceID))
        {
            if (nRate != 0)
            {
                ulResource = (ulong)((float)ulResource * 1 * 10000 / (10000 + nRate));
            }
            GetSourceCost(ulResource, nResourceID);
        }

        return m_ulNoSourceCost;
    }

    /// <summary>
    /// Example: minimum 1000, per-cash 100, packs of 1000 for 10 and 10000 for 80: 12500 costs 80,
    /// then 10, then 10, and the 500 below the minimum adds 500/100 = 5, for a total of 105.
    /// </summary>
    private static void GetSourceCost(ulong ulNum, int nID)
    {
        if (ulNum < GetMinSource(nID))
        {
            m_ulNoSourceCost += GetSourceNumPerCash(ulNum, nID);
            return;
        }

        List<ShopItemVO> pShopItemVOListInit = ShopConfProxy.GetInstance.GetQuickBuyItemVOByResID(nID);
        List<ShopItemVO> pShopItemVOList = pShopItemVOListInit.FindAll((pShopItemVO) =>
        {
            return (ulong)pShopItemVO.pItemVO.nParam <= ulNum;
        });
        pShopItemVOList.Sort(delegate(ShopItemVO pVO1, ShopItemVO pVO2)
        {
            return -pVO1.pItemVO.nParam.CompareTo(pVO2.pItemVO.nParam);
        });

        m_ulNoSourceCost += (ulong)pShopItemVOList[0].nPrice;
        GetSourceCost(ulNum - (ulong)pShopItemVOList[0].pItemVO.nParam, nID);
    }

    private static ulong GetMinSource(int nID)
    {
        return ParamConfProxy.instance.GetUlongParam("fast_complete_conf_res" + nID);
    }

    private static ulong GetSourceNumPerCash(ulong nNum, int nID)
    {
        // The division result is truncated toward zero.
        return (ulong)((float)nNum * 1 / (float)GetCashSourceNum(nID));
    }

    private static ulong GetCashSourceNum(int nID)
    {
        return ParamConfProxy.instance.GetUlongParam("fast_complete_min_conf_res" + nID);
    }
}
