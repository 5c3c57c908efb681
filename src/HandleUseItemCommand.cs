/*
 * Routes the use of one inventory item to the service or view that matches its item function code,
 * then plays a sound and returns the id of any socket request sent. Function codes are checked
 * first against values read from ParamConfProxy, then against ItemFuncVO constants, in a fixed
 * if/else order, so the first match wins. Anything unmatched falls through to a plain
 * PackService.UseItem. Branches that only open a view, or whose call returns no id, leave the
 * result at 0.
 */
using UnityEngine;
using data;

public class HandleUseItemCommand
{

    /// <summary>
    /// pParam must be a UseItemData with a non-null pItemVO; otherwise nothing is sent and 0 is
    /// returned, though the default use-item sound still plays.
    /// </summary>
    public uint Excute(object pParam = null)
    {
        AudioClip pAudioClip = SoundManager.instance.useItemSound;
        uint useItemSession = 0;
        if (pParam != null && pParam is UseItemData && (pParam as UseItemData).pItemVO != null)
        {
            UseItemData pUseItemData = pParam as UseItemData;
            int nItemFunc = pUseItemData.pItemVO.nItemFunc;
            // Analytics are recorded for every valid item before its branch runs, even when that
            // branch only ends up showing an alert.
            TInstance<TalkingDataManager>.GetInstance.OnUseItem(pUseItemData, 1);
            if (nItemFunc == ParamConfProxy.instance.GetIntParam("change_cityname_itemfunc"))
            {
                ChangeCityNameView.create().initView((int)CHANGE_NAME_TYPE.RANDOM_RENAME, null);
            }
            else if (nItemFunc == ParamConfProxy.instance.GetIntParam("time_reduce") || nItemFunc == ParamConfProxy.instance.GetIntParam("march_speedup"))
            {
                // Speed-up items need the progress they act on, so a missing ProgressInfo throws
                // instead of returning 0.
                if (pUseItemData.pProgressInfo == null)
                {
                    throw new System.Exception("当使用物品为加速道具时,必须传入ProgressInfo!");
                }
                else
                {

                    if (MassService.instance.getUnionArmyByProgressInfo(pUseItemData.pProgressInfo,false) != null)
                    {
                        // For a union-army progress, param holds two underscore-separated ints;
                        // e.g. "7_3" gives {"7","3"} and calls reqHelpMassSpeed(3, 7, itemID),
                        // with the parts in swapped order. This path leaves useItemSession at 0.
                        string[] spParam = pUseItemData.pProgressInfo.param.Split(new char[] { '_' });
                        MassService.instance.reqHelpMassSpeed(int.Parse(spParam[1]), int.Parse(spParam[0]), pUseItemData.pItemVO.nID);
                    }
                    else
                    {
                        uint uReqID = ProgressService.instance.reqSpeedUp(pUseItemData.pProgressInfo.progress_inst, pUseItemData.pItemVO.nID);
                        useItemSession = uReqID;
                    }
                    // The sound is picked after the request, and only on this branch, according to
                    // which of the two speed-up codes matched.
                    if (nItemFunc == ParamConfProxy.instance.GetIntParam("march_speedup"))
                    {
                        pAudioClip = SoundManager.instance.martchAccSound;
                    }
                    else if (nItemFunc == ParamConfProxy.instance.GetIntParam("time_reduce"))
                    {
                        pAudioClip = SoundManager.instance.reduceTimeSound;
                    }
                }
            }
            else if (nItemFunc == ParamConfProxy.instance.GetIntParam("removegem_itemfunc"))
            {
                pAudioClip = SoundManager.instance.removeGemSound;
                GemEquipmentSession gemEquipmentSession = GemEquipmentSession.instance;
                // The gem to remove comes from the shared GemEquipmentSession, which must already
                // hold the tab, gem and slot ids.
                useItemSession = GemEquipmentService.instance.reqRemoveGem(gemEquipmentSession.equipmentTabID, gemEquipmentSession.gemID, gemEquipmentSession.gemPosID, pUseItemData.pItemVO.nID);
                

            }
            else if (nItemFunc == ParamConfProxy.instance.GetIntParam("vip_point_item"))
            {
				useItemSession = VIPService.GetInstance.reqAddVIPPoint(pUseItemData.pItemVO.nID);
            }
            else if (nItemFunc == ParamConfProxy.instance.GetIntParam("vip_time_item"))
            {
				useItemSession=VIPService.GetInstance.reqAddVIPTime(pUseItemData.pItemVO.nID);
            }
            else if (SplitToIntList.split(ParamConfProxy.instance.getParam("buff_item_func"), '|').IndexOf(nItemFunc) != -1)
            {
				BuffService.GetInstance.UseBuffItem(pUseItemData.pItemVO);
            }
            else if (nItemFunc == (int)ItemFuncVO.CANCELMOVE)
            {
                useItemSession = BattleService.Instance.reqMoveCity(LoginService.Instance.userPosition, null, pUseItemData.pItemVO.nID);
            }
            else if (nItemFunc == (int)ItemFuncVO.CHOOSEBIRTHPLACE)
            {
                ChoosePlayerIconView.create();
            }
            else if (nItemFunc == (int)ItemFuncVO.RENAME)
            {
                ChangeCityNameView.create().initView((int)CHANGE_NAME_TYPE.RENAME, null);
            }
            else if (nItemFunc == (int)ItemFuncVO.REFRESH_TODAY_QUEST)
            {
                QuestService.instance.reqRefreshQuest(MissionKind.DAY_MISSION);
            }
            else if (nItemFunc == (int)ItemFuncVO.REFRESH_GUILD_QUEST)
            {
                QuestService.instance.reqRefreshQuest(MissionKind.UNION_MISSION);
            }
            else if (nItemFunc == (int)ItemFuncVO.REFRESH_VIP_QUEST)
            {
                QuestService.instance.reqRefreshQuest(MissionKind.VIP_MISSION);
            }
            else if (nItemFunc == (int)ItemFuncVO.RENAME_USER_INFO)
            {
                ChangeUserNameView.create();
            }
            else if (nItemFunc == (int)ItemFuncVO.RESET_ATTR_TALENT)
            {
                // A reset is requested only if at least one finished tech has kind 1; with none,
                // an alert is shown and 0 is returned.
                if (HeroSkillTreeService.instance.finishedTecs.Find(p => HeroSkillTreeConfProxy.instance.getTecAdvancedVOByID(p.id).kind == 1) == null)
                {
                    Alert.Show(null, LM.getText("com@noSkillToReset"));
                }
                else
                {
                    useItemSession = HeroSkillTreeService.instance.reqResetSkills(1, 24);
                }
            }
            else if (nItemFunc == (int)ItemFuncVO.RESET_LIFE_TALENT)
            {
                // Same check as above, for techs of kind 2.
                if (HeroSkillTreeService.instance.finishedTecs.Find(p => HeroSkillTreeConfProxy.instance.getTecAdvancedVOByID(p.id).kind == 2) == null)
                {
                    Alert.Show(null, LM.getText("com@noSkillToReset"));
                }
                else
                {
                    useItemSession = HeroSkillTreeService.instance.reqResetSkills(2, 25);
                }
            }
           else if (nItemFunc == (int)ItemFuncVO.RESET_RANDRESET_GOLDPOINT)
            {
                    useItemSession = MapMarkService.instance.reqBuyMapMarkMax(42);
            }else
            {
                // Any function code not matched above is consumed through the generic use-item
                // request.
                useItemSession = PackService.GetInstance.UseItem(pUseItemData.pItemVO.nID);
            }
        }

        // Runs on every call, using the default use-item clip unless a branch replaced it.
        SoundManager.playSound(pAudioClip);

        return useItemSession;
    }


}
