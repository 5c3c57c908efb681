/*
 * Sums integer bonus values for a set of function ids from several game sources: buildings not
 * removed or cut, finished technologies, hero buffs, title (knighted) rewards and active item
 * buffs. Each source scans its records, keeps those whose function id is in affectedFucs and adds
 * the record's value. When a BattleUnitVO is supplied, records that target a specific unit id or
 * unit type are skipped unless they match it. getTotalBuff combines the sources, while the troop,
 * speed and description helpers pick particular function ids or config parameters and add
 * stronghold, data center and VIP values.
 */
using System.Collections.Generic;
using System;
using data;

public class CalBuffUtil
{
    public CalBuffUtil()
    {

    }

    /// <summary>
    /// dontCalHeroBuff leaves out only the hero part. The unit filter applies to tec, hero and
    /// knighted bonuses, not to building or item buffs, which take no unit.
    /// </summary>
    public static int getTotalBuff(List<int> affectedFucs, BattleUnitVO pBattleUnitVO = null, bool dontCalHeroBuff = false)
    {
        int total = 0;
        total += getBuffByBuilding(affectedFucs);
        total += getBuffByTec(affectedFucs, pBattleUnitVO);
        if (!dontCalHeroBuff)
        {
            total += getBuffByHero(affectedFucs, pBattleUnitVO);
        }
        total += getBuffByKnighted(affectedFucs, pBattleUnitVO);
        total += getBuffByBuff(affectedFucs);
        return total;
    }
    public static int getBuffByBuilding(List<int> affectedFucs)
    {
        int totalBuff = 0;

        List<BuildingVO> buildingVOList = BuildingService.instance.getBuildingList();
        // A list holding the same function id twice still counts each building once, since IndexOf
        // only tests membership.
        buildingVOList.ForEach((pBuildingVO) =>
        {
            if (pBuildingVO.baseInfo.status != (int)BuildingConst.BUILDING_STATUS_REMOVE
                && pBuildingVO.baseInfo.status != (int)BuildingConst.BUILDING_STATUS_CUT
                && affectedFucs.IndexOf(pBuildingVO.advancedVO.buildFuc) != -1)
            {
                totalBuff += pBuildingVO.advancedVO.param;
            }
        });

        return totalBuff;
    }

    public static int getBuffByTec(List<int> affectedFucs, BattleUnitVO pBattleUnitVO = null)
    {
        int totalBuff = 0;

        // Function ids 49, 50 and 51 and target ids 0 or -1 bypass the unit check, so such techs
        // count whenever their function is requested. Otherwise paramType 2 compares the target
        // with the unit id and paramType 3 with the unit type.
        int[] arrFilter1 = { 49, 50, 51 };
        int[] arrFilter2 = { 0, -1 };
        List<ReaeachClassInfo> pFinishedTecList = AcademyService.instance.finishedTecs;
        pFinishedTecList.ForEach((pReaeachClassInfo) =>
        {
            TecAdvancedVO pTecAdvancedVO = TecConfProxy.instance.getTecAdvancedVOByID(pReaeachClassInfo.id);
            int nBuffTarID = pTecAdvancedVO.param2;
            if (affectedFucs.IndexOf(pTecAdvancedVO.tecFuc) != -1)
            {
                if (pBattleUnitVO != null)
                {
                    FucDescVO pFucDescVO = FucDescConf.instance.getFucDescVOByID(pTecAdvancedVO.tecFuc);
                    // Example: a tech whose function has paramType 2 and whose param2 is 7 counts
                    // for a unit with id 7 and is skipped for a unit with id 8.
                    if (Array.IndexOf(arrFilter1, pFucDescVO.id) == -1 && Array.IndexOf(arrFilter2, nBuffTarID) == -1)
                    {
                        if (pFucDescVO.paramType == 2 && nBuffTarID != pBattleUnitVO.id)
                        {
                            // Returning from the lambda skips only this tech; ForEach goes on with
                            // the next one.
                            return;
                        }
                        if (pFucDescVO.paramType == 3 && nBuffTarID != pBattleUnitVO.type)
                        {
                            return;
                        }
                    }
                }
                totalBuff += pTecAdvancedVO.param1;
            }
        });

        return totalBuff;
    }

    public static int getBuffByHero(List<int> affectedFucs, BattleUnitVO pBattleUnitVO = null)
    {
        int totalBuff = 0;

        // Function 43 bypasses the unit check for hero buffs only.
        int[] arrFilter1 = { 49, 50, 51, 43 };
        int[] arrFilter2 = { 0, -1 };
        if (LoginService.Instance.loginInfo != null && LoginService.Instance.loginInfo.home_user_data.hero_change_info != null)
        {
            // While the hero is searching or moving, no hero buff applies at all.
            if (LoginService.Instance.loginInfo.home_user_data.hero_info.status == (int)HeroConst.HERO_STATE_SEARCH
                || LoginService.Instance.loginInfo.home_user_data.hero_info.status == (int)HeroConst.HERO_STATE_MOVE)
            {
                return totalBuff;
            }
            List<BufStatusInfo> pBufStatusInfoList = LoginService.Instance.loginInfo.home_user_data.hero_change_info.buf_list;
            pBufStatusInfoList.ForEach((pBufStatusInfo) =>
            {
                if (affectedFucs.IndexOf(pBufStatusInfo.func) != -1)
                {
                    if (pBattleUnitVO != null)
                    {
                        FucDescVO pFucDescVO = FucDescConf.instance.getFucDescVOByID(pBufStatusInfo.func);
                        int nBuffTarID = pBufStatusInfo.func_param;

                        if (Array.IndexOf(arrFilter1, pFucDescVO.id) == -1 && Array.IndexOf(arrFilter2, nBuffTarID) == -1)
                        {
                            if (pFucDescVO.paramType == 2 && nBuffTarID != pBattleUnitVO.id)
                            {
                                return;
                            }
                            if (pFucDescVO.paramType == 3 && nBuffTarID != pBattleUnitVO.type)
                            {
                                return;
                            }
                        }
                    }
                    totalBuff += pBufStatusInfo.value;
                }
            });
        }
        return totalBuff;
    }

    public static int getBuffByKnighted(List<int> affectedFucs, BattleUnitVO pBattleUnitVO = null)
    {
        int totalBuff = 0;

        // Title data is three parallel lists read at the same index: pFuncList holds function ids,
        // pParamList1 the values and pParamList2 the target ids.
        int[] arrFilter1 = { 49, 50, 51 };
        int[] arrFilter2 = { 0, -1 };
        if (LoginService.Instance.loginInfo != null && LoginService.Instance.loginInfo.home_user_data.base_info != null)
        {
            DBBaseInfo pPlayerBaseInfoVO = LoginService.Instance.loginInfo.home_user_data.base_info;
            if (pPlayerBaseInfoVO.title_id != 0)
            {
                KnightedVO pKnightedVO = KnightedConfProxy.GetInstance.GetKnightedVOByID(pPlayerBaseInfoVO.title_id);
                for (int nIndex = 0; nIndex < pKnightedVO.pFuncList.Count; nIndex++)
                {
                    int nFucID = pKnightedVO.pFuncList[nIndex];
                    if (affectedFucs.IndexOf(nFucID) != -1)
                    {
                        if (pBattleUnitVO != null)
                        {
                            FucDescVO pFucDescVO = FucDescConf.instance.getFucDescVOByID(nFucID);
                            int nBuffTarID = pKnightedVO.pParamList2[nIndex];
                            if (Array.IndexOf(arrFilter1, pFucDescVO.id) == -1 && Array.IndexOf(arrFilter2, nBuffTarID) == -1)
                            {
                                if (pFucDescVO.paramType == 2 && nBuffTarID != pBattleUnitVO.id)
                                {
                                    // continue skips only this entry of the title.
                                    continue;
                                }
                                if (pFucDescVO.paramType == 3 && nBuffTarID != pBattleUnitVO.type)
                                {
                                    continue;
                                }
                            }
                        }
                        totalBuff += pKnightedVO.pParamList1[nIndex];
                    }
                }
            }
            // The boss title is checked the same way, and its values are added on top of the
            // regular title.
            if (pPlayerBaseInfoVO.boss_title_id != 0)
            {
                KnightedVO pKnightedVO = KnightedConfProxy.GetInstance.GetKnightedVOByID(pPlayerBaseInfoVO.boss_title_id);
                for (int nIndex = 0; nIndex < pKnightedVO.pFuncList.Count; nIndex++)
                {
                    int nFucID = pKnightedVO.pFuncList[nIndex];
                    if (affectedFucs.IndexOf(nFucID) != -1)
                    {
                        if (pBattleUnitVO != null)
                        {
                            FucDescVO pFucDescVO = FucDescConf.instance.getFucDescVOByID(nFucID);
                            int nBuffTarID = pKnightedVO.pParamList2[nIndex];
                            if (Array.IndexOf(arrFilter1, pFucDescVO.id) == -1 && Array.IndexOf(arrFilter2, nBuffTarID) == -1)
                            {
                                if (pFucDescVO.paramType == 2 && nBuffTarID != pBattleUnitVO.id)
                                {
                                    continue;
                                }
                                if (pFucDescVO.paramType == 3 && nBuffTarID != pBattleUnitVO.type)
                                {
                                    continue;
                                }
                            }
                        }
                        totalBuff += pKnightedVO.pParamList1[nIndex];
                    }
                }
            }
        }
        return totalBuff;
    }

    /// <summary>
    /// Item buffs ignore the unit. A non-zero nResourceID keeps only items whose nFuncParam equals
    /// it, except function 52 and targets 0 or -1, which count regardless.
    /// </summary>
    private static int getBuffByBuff(List<int> affectedFucs, int nResourceID = 0)
    {
        int totalBuff = 0;

        int[] arrFilter1 = { 52 };
        int[] arrFilter2 = { 0, -1 };
        if (LoginService.Instance.loginInfo != null && LoginService.Instance.loginInfo.home_user_data.buff_info != null)
        {
            List<BuffAdvancedVO> pBuffAdvancedVOList = BuffService.GetInstance.GetALLBuffAdvancedVO();
            pBuffAdvancedVOList.ForEach((pBuffAdvancedVO) =>
            {
                // Inactive buffs are skipped before their item is looked up.
                if (!pBuffAdvancedVO.bIsActive)
                {
                    return;
                }

                ItemVO pItemVO = ItemConfProxy.GetInstance.GetItemVOByID(pBuffAdvancedVO.pItemBuff.item_id);
                int nBuffTarID = pItemVO.nFuncParam;
                if (affectedFucs.IndexOf(pItemVO.nFunc) != -1)
                {
                    if (Array.IndexOf(arrFilter1, pItemVO.nFunc) == -1 && Array.IndexOf(arrFilter2, nBuffTarID) == -1)
                    {
                        if(nResourceID != 0 && nResourceID != pItemVO.nFuncParam)
                        {
                            return;
                        }
                    }
                    totalBuff += pItemVO.nParam;
                }
            });
        }
        return totalBuff;
    }

    public static string getBuildingBuffsDesc(int affectedFuc)
    {
        // Only the first matching building's description is returned, or an empty string when none
        // matches.
        BuildingVO pBuildingVO = BuildingService.instance.getBuildingList().Find((p) =>
        {
            return p.baseInfo.status != (int)BuildingConst.BUILDING_STATUS_REMOVE
                && p.baseInfo.status != (int)BuildingConst.BUILDING_STATUS_CUT
                && affectedFuc == p.advancedVO.buildFuc;
        });
        return pBuildingVO == null ? string.Empty : pBuildingVO.advancedVO.fucDesc;
    }

    public static string getTecBuffsDesc(int affectedFuc)
    {
        // allFinishedTecs holds tec ids directly; Find returns 0 when no id matches, and an empty
        // string comes back whenever the lookup yields null.
        TecAdvancedVO pTecAdvancedVO = TecConfProxy.instance.getTecAdvancedVOByID(AcademyService.instance.allFinishedTecs.Find((pVO) =>
        {
            TecAdvancedVO pVO1 = TecConfProxy.instance.getTecAdvancedVOByID(pVO);
            return affectedFuc == pVO1.tecFuc;
        }));
        return pTecAdvancedVO == null ? string.Empty : pTecAdvancedVO.fucDesc;
    }


    /// <summary>
    /// Collects building descriptions first, then tech descriptions, with no unit filter and no
    /// hero, title or item sources; duplicates are kept.
    /// </summary>
    public static List<string> getAllBuffsDesc(List<int> affectedFucs)
    {
        List<string> res = new List<string>();
        List<BuildingVO> buildingVOList = BuildingService.instance.getBuildingList();
        buildingVOList.ForEach((p) =>
        {
            if (p.baseInfo.status != (int)BuildingConst.BUILDING_STATUS_REMOVE
                && p.baseInfo.status != (int)BuildingConst.BUILDING_STATUS_CUT
                && affectedFucs.IndexOf(p.advancedVO.buildFuc) != -1)
            {
                res.Add(p.advancedVO.fucDesc);
            }
        });

        List<ReaeachClassInfo> pFinishedTecList = AcademyService.instance.finishedTecs;
        pFinishedTecList.ForEach((p) =>
        {
            TecAdvancedVO pTecAdvancedVO = TecConfProxy.instance.getTecAdvancedVOByID(p.id);
            if (affectedFucs.IndexOf(pTecAdvancedVO.tecFuc) != -1)
            {
                res.Add(pTecAdvancedVO.fucDesc);
            }
        });

        return res;
    }


    public static int getMissileSpeedTecBuff()
    {
        // The function ids come from a config parameter holding ids separated by '|'.
        List<int> funcList = SplitToIntList.split(ParamConfProxy.instance.getParam("siege_speedup_func"), '|');
        return getBuffByTec(funcList);
    }

    public static int getNukeSpeedTecBuff()
    {
        List<int> funcList = SplitToIntList.split(ParamConfProxy.instance.getParam("nuclear_speedup_func"), '|');
        return getBuffByTec(funcList);
    }

    public static int getMartchSpeedTecBuff()
    {
        List<int> funcList = SplitToIntList.split(ParamConfProxy.instance.getParam("march_speedup_func"), '|');
        return getBuffByTec(funcList);
    }

    public static int getMartchSpeedHeroBuff()
    {
        List<int> funcList = SplitToIntList.split(ParamConfProxy.instance.getParam("march_speedup_func"), '|');
        return getBuffByHero(funcList);
    }

    public static int getMartchSpeedBuildingBuff()
    {
        // Only the first data center is read; with none, or with no config row for it, the bonus
        // is 0.
        List<BuildingVO> buildingVOList = BuildingService.instance.getBuildingListByType((int)BuildingConst.BUILD_FUNC_CODE_DATA_CENTER);
        if (buildingVOList.Count > 0)
        {
            BuildingVO buildingVO = buildingVOList[0];
            DataCenterVO pDataCenterVO = DataCenterProxy.instance.getDataCenterVOByBuildid(buildingVO.advancedVO.id);
            if (pDataCenterVO != null)
            {
                return pDataCenterVO.marchSpeedAdd;
            }
        }
        return 0;
    }
    public static int getMartchSpeedTotalBuff(bool hasHero)
    {
        // March speed combines tech, data center and item buffs. Title bonuses are not included,
        // and hero buffs only when hasHero is true.
        int total = getMartchSpeedTecBuff() + getMartchSpeedBuildingBuff() + getBuffByBuff(SplitToIntList.split(ParamConfProxy.instance.getParam("march_speedup_func"), '|'));
        if (hasHero)
        {
            total += getMartchSpeedHeroBuff();
        }
        return total;
    }

    /// <summary>
    /// Per-troop army size: function 51 from techs, items and titles, function 15 techs filtered by
    /// the unit, then stronghold, VIP and the timed prison bonus, clamped at 0.
    /// </summary>
    public static int getArmyNumPerTroopByTecAndStrongHoldAndVIPAndDataCenter(int unitID = 0)
    {
        BattleUnitVO pBattleUnitVO = BattleUnitProxy.instance.getUnitVOByID(unitID);
        int nNum = 0;
        //科技
        List<int> affectedFucs = new List<int>();
        affectedFucs.Add(51);
        // Function 51 is in the bypass list, so passing the unit here does not filter these techs.
        nNum += CalBuffUtil.getBuffByTec(affectedFucs, pBattleUnitVO);
        nNum += CalBuffUtil.getBuffByBuff(affectedFucs);
        // Titles get no unit here, so their target ids are not checked.
        nNum += CalBuffUtil.getBuffByKnighted(affectedFucs);
        // Function 15 techs count only when their target matches this unit's id or type, as their
        // paramType says.
        if (unitID != 0)
        {
            //兵种加成
            nNum += CalBuffUtil.getBuffByTec(new List<int> { 15 /*兵种加成*/ }, BattleUnitProxy.instance.getUnitVOByID(unitID));
        }


        //要塞
        List<BuildingVO> buildingVOList = BuildingService.instance.getBuildingListByType((int)BuildingConst.BUILD_FUNC_CODE_STRONG_HOLD);
        // Only the first stronghold counts.
        if (buildingVOList.Count > 0)
        {
            BuildingVO buildingVO = buildingVOList[0];
            StrongHoldVO pStrongHoldVO = StrongHoldProxy.instance.getStrongHoldVOByID(buildingVO.advancedVO.id);
            nNum += pStrongHoldVO.troopMen;

        }
        //VIP
        VIPVO pVIPVO = VIPProxy.instance.getVIPVOByLevel(VIPService.GetInstance.getEnableVIPLevel());
        if (pVIPVO != null)
        {
            nNum += pVIPVO.armycap;
        }
        //怪物攻城
        if ((int)LoginService.Instance.loginInfo.home_user_data.prision.buff_end_time > LoginService.Instance.serverTime)
        {
            // Applies while the prison buff end time is later than server time and a data center
            // exists; the row is looked up by the id stored in prision.up_percent.
            List<BuildingVO> buildingVOList1 = BuildingService.instance.getBuildingListByType((int)BuildingConst.BUILD_FUNC_CODE_DATA_CENTER);
            if (buildingVOList1.Count > 0)
            {
                int nDataCenterID = LoginService.Instance.loginInfo.home_user_data.prision.up_percent;
                DataCenterVO pDataCenterVO = DataCenterProxy.instance.getDataCenterVOByBuildid(nDataCenterID);
                if (pDataCenterVO != null)
                {
                    nNum += pDataCenterVO.addArmyNum;
                }
            }
        }



        // Example: sources summing to -3 give 0.
        if (nNum < 0)
        {
            nNum = 0;
        }
        return nNum;
    }

    public static int getTroopNumByTecAndStrongHold()
    {
        int nNum = 0;
        //科技
        List<int> affectedFucs = new List<int>();
        affectedFucs.Add(20);
        // Troop count uses function 20 from techs and items, plus the first stronghold's troopNum.
        nNum += CalBuffUtil.getBuffByTec(affectedFucs) + CalBuffUtil.getBuffByBuff(affectedFucs);

        //要塞
        List<BuildingVO> buildingVOList = BuildingService.instance.getBuildingListByType((int)BuildingConst.BUILD_FUNC_CODE_STRONG_HOLD);
        if (buildingVOList.Count > 0)
        {
            BuildingVO buildingVO = buildingVOList[0];
            StrongHoldVO pStrongHoldVO = StrongHoldProxy.instance.getStrongHoldVOByID(buildingVO.advancedVO.id);
            nNum += pStrongHoldVO.troopNum;
        }
        return nNum;
    }

    public static int getMaxCorpsNum()
    {
        int nNum = 0;
        //科技
        List<int> affectedFucs = new List<int>();
        affectedFucs.Add(19);
        // Corps limit uses function 19 the same way, plus the first stronghold's cropsNum.
        nNum += CalBuffUtil.getBuffByTec(affectedFucs) + CalBuffUtil.getBuffByBuff(affectedFucs);

        //要塞
        List<BuildingVO> buildingVOList = BuildingService.instance.getBuildingListByType((int)BuildingConst.BUILD_FUNC_CODE_STRONG_HOLD);
        if (buildingVOList.Count > 0)
        {
            BuildingVO buildingVO = buildingVOList[0];
            StrongHoldVO pStrongHoldVO = StrongHoldProxy.instance.getStrongHoldVOByID(buildingVO.advancedVO.id);
            nNum += pStrongHoldVO.cropsNum;
        }
        return nNum;
    }
}
