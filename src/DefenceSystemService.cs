/*
 * Keeps the client's copy of defence buildings, repairable (destroyed) buildings and tactics
 * missiles in step with the server. The public methods build request messages from the build or
 * repair session state and send them through the socket wrapper. Server replies arrive in
 * OnSeverMsg, which writes results into the login service's home_user_data and dispatches the ON_*
 * events so views can refresh. The list getters and counters read that same shared home_user_data,
 * so they reflect server data only after an info reply has been stored. Server messages are
 * received from OnInitialize until OnDispose removes the handler.
 */
using System.Collections.Generic;
using data;
using System;

public class DefenceSystemService:TInstanceWithEventDispatcher<DefenceSystemService>
{
    /// <summary>
    /// These events fire after stored data changes. Defence covers defence_list, repair covers
    /// destory_list and tactics covers the missile list. Listeners read the new state back through
    /// the getters below.
    /// </summary>
    public const string ON_UPDATE_DEFENCE = "ON_UPDATE_DEFENCE";
    public const string ON_UPDATE_REPAIR = "ON_UPDATE_REPAIR";
    public const string ON_UPDATE_TACTICS = "ON_UPDATE_TACTICS";

    /// <summary>
    /// These events fire after a build or dismiss reply. The build events carry the reply's
    /// progress_info, which may be null, as their payload. ON_REPAIR_DEFENCE is raised for defence
    /// build replies whose type is not 1.
    /// </summary>
    public const string ON_BUILD_DEFENCE = "ON_BUILD_DEFENCE";
    public const string ON_BUILD_TACTICS = "ON_BUILD_TACTICS";
    public const string ON_REPAIR_DEFENCE = "ON_REPAIR_DEFENCE";

    public DefenceSystemService()
    {
        Initialize();
    }

    protected override void OnInitialize()
    {
        // From here on every server message reaches OnSeverMsg. Without the matching removal in
        // OnDispose, a disposed service would keep receiving replies.
        SocketWrapper.Instance.OnSeverMsg += OnSeverMsg;
        m_bIsInit = true;
    }

    protected override void OnDispose()
    {
        // The handler is removed before base disposal so that no reply is handled during teardown.
        SocketWrapper.Instance.OnSeverMsg -= OnSeverMsg;
        base.OnDispose();
    }

    /// <summary>
    /// Routes each server reply by command id. Replies with a non-zero result are ignored and leave
    /// stored data and events untouched. Commands not listed here pass through with no effect.
    /// </summary>
    void OnSeverMsg(CsInfo pCsInfo)
    { 
        switch (pCsInfo.cmd)
        {
            // One reply fills both defence_list and destory_list, so both the defence views and
            // the repair views are told to refresh.
            case CmdID.RspDefenceInfo:  //请求防御建筑信息,还有维修累
                if (pCsInfo.result == 0)
                {
                    LoginService.Instance.loginInfo.home_user_data.defence_info = pCsInfo.rsp_defence_info.defence_info;
                    DispatchEvent(ON_UPDATE_DEFENCE);
                    DispatchEvent(ON_UPDATE_REPAIR);
                }
                break;
            case CmdID.RspTacticsMissileInfo://战术
                if (pCsInfo.result == 0)
                {
                    // The tactics reply reuses the rsp_defence_info payload shape, but its data
                    // goes into tactics_missile instead of defence_info.
                    LoginService.Instance.loginInfo.home_user_data.tactics_missile = pCsInfo.rsp_defence_info.defence_info;
                    DispatchEvent(ON_UPDATE_TACTICS);
                }
                break;
            case CmdID.RspDefenceBuild:
            // Defence builds, defence repairs and tactics-missile builds share one reply payload.
            // Cash, repair flags, progress and resource changes are applied the same way for all
            // of them before the command-specific handling.
            case CmdID.RspTacticsMissileBuild:  //研造防御建筑 && 研造战术导弹
                if (pCsInfo.result == 0)
                {
                    LoginService.Instance.updateCash(pCsInfo.rsp_defence_build.cash);
                    LoginService.Instance.updateDefenceRepaire(pCsInfo.rsp_defence_build.defence_flag);
                    ProgressService.instance.updateProgressInfo(pCsInfo.rsp_defence_build.progress_info, true);
                    new HandleSourceChangeInfoCommand().excute(pCsInfo.rsp_defence_build.source_change_info);
                    if (pCsInfo.cmd == CmdID.RspDefenceBuild)
                    {
                        // BuildUnit sends type 1 and RepairUnit sends type 2, so the echoed type
                        // decides whether the build or the repair event is raised.
                        if (pCsInfo.rsp_defence_build.type == 1)
                        {
                            DispatchEvent(ON_BUILD_DEFENCE, pCsInfo.rsp_defence_build.progress_info);
                        }
                        else
                        {
                            DispatchEvent(ON_REPAIR_DEFENCE, pCsInfo.rsp_defence_build.progress_info);
                        }

                        // With no progress returned, the stored lists are refreshed by asking for
                        // defence info again; that answer arrives later as RspDefenceInfo and
                        // raises the update events. With a progress, only the in-progress entries
                        // are replaced.
                        if (pCsInfo.rsp_defence_build.progress_info == null)
                        {
                            UpdateDefenceInfo();
                        }
                        else
                        {
                            // Clear followed by AddRange keeps the same doing_info list object, so
                            // code holding a reference to it sees the new entries.
                            LoginService.Instance.loginInfo.home_user_data.defence_info.doing_info.Clear();
                            LoginService.Instance.loginInfo.home_user_data.defence_info.doing_info.AddRange(pCsInfo.rsp_defence_build.defence_info);
                        }
                    }
                    else if (pCsInfo.cmd == CmdID.RspTacticsMissileBuild)
                    {
                        DispatchEvent(ON_BUILD_TACTICS, pCsInfo.rsp_defence_build.progress_info);
                        // This follows the defence branch, but works on the tactics-missile store
                        // and refreshes through UpdateTacticsInfo.
                        if (pCsInfo.rsp_defence_build.progress_info == null)
                        {
                            UpdateTacticsInfo();
                        }
                        else
                        {
                            LoginService.Instance.loginInfo.home_user_data.tactics_missile.doing_info.Clear();
                            LoginService.Instance.loginInfo.home_user_data.tactics_missile.doing_info.AddRange(pCsInfo.rsp_defence_build.defence_info);
                        }
                    }
                }
                break;
            case CmdID.RspDefenceDismiss:
            // Both dismiss commands share rsp_defence_dismiss. For a defence dismiss, type 1 (sent
            // by DismissUnit) edits defence_list and type 2 (sent by DestroyUnit) edits
            // destory_list.
            case CmdID.RspTacticsMissileDismiss:    //解散防御建筑 && 解散战术导弹 && 销毁防御建筑
                if (pCsInfo.result == 0)
                {
                    if (pCsInfo.cmd == CmdID.RspDefenceDismiss)
                    {
                        if (pCsInfo.rsp_defence_dismiss.type == 1)
                        {
                            // The reply carries the remaining count, not a delta. For example, an
                            // entry holding 5 whose reply says 3 becomes 3, and a reply of 0
                            // removes the entry. An id that is not found changes nothing, but the
                            // event still fires.
                            DefenceInfo pDefenceInfo = GetDefenceUnitList().Find(delegate (DefenceInfo pInfo)
                            {
                                return pInfo.id == pCsInfo.rsp_defence_dismiss.defence_info.id;
                            });
                            if (pDefenceInfo != null)
                            {
                                pDefenceInfo.num = pCsInfo.rsp_defence_dismiss.defence_info.num;
                                if (pDefenceInfo.num == 0)
                                {
                                    GetDefenceUnitList().Remove(pDefenceInfo);
                                }
                            }
                            DispatchEvent(ON_UPDATE_DEFENCE);
                        }
                        else if (pCsInfo.rsp_defence_dismiss.type == 2)
                        {
                            // Same count update as above, applied to destory_list;
                            // ON_UPDATE_REPAIR tells the repair views to refresh.
                            DefenceInfo pDefenceInfo = GetRepairableUnitList().Find(delegate (DefenceInfo pInfo)
                            {
                                return pInfo.id == pCsInfo.rsp_defence_dismiss.defence_info.id;
                            });
                            if (pDefenceInfo != null)
                            {
                                pDefenceInfo.num = pCsInfo.rsp_defence_dismiss.defence_info.num;
                                if (pDefenceInfo.num == 0)
                                {
                                    GetRepairableUnitList().Remove(pDefenceInfo);
                                }
                            }
                            DispatchEvent(ON_UPDATE_REPAIR);
                        }
                    }
                    //战术导弹
                    else if (pCsInfo.cmd == CmdID.RspTacticsMissileDismiss)
                    {
                        // Tactics dismissal ignores the reply's type and always edits the tactics
                        // list.
                        DefenceInfo pDefenceInfo = GetTacticsUnitList().Find(delegate (DefenceInfo pInfo)
                        {
                            return pInfo.id == pCsInfo.rsp_defence_dismiss.defence_info.id;
                        });
                        if (pDefenceInfo != null)
                        {
                            pDefenceInfo.num = pCsInfo.rsp_defence_dismiss.defence_info.num;
                            if (pDefenceInfo.num == 0)
                            {
                                GetTacticsUnitList().Remove(pDefenceInfo);
                            }
                        }
                        DispatchEvent(ON_UPDATE_TACTICS);
                    }
                }
                break;
            case CmdID.RspProgressStop:
                // Only stops of defence build progress are handled here. Other progress types,
                // including repair progress, are skipped by this handler.
                if (pCsInfo.result == 0 && pCsInfo.ext_info1.rsp_progress_stop.del_progress.type == ProgressType.DefenceProgrss)
                {
                    new HandleSourceChangeInfoCommand().excute(pCsInfo.ext_info1.rsp_progress_stop.source_change_info);
                    ProgressService.instance.updateProgressInfo(pCsInfo.ext_info1.rsp_progress_stop.del_progress, true);
                    // Stopping the build drops every in-progress defence entry. The hasInstance
                    // check keeps this from reading loginInfo when no LoginService instance
                    // exists.
                    if (LoginService.hasInstance && LoginService.Instance.loginInfo.home_user_data.defence_info.doing_info.Count > 0)
                    {
                        LoginService.Instance.loginInfo.home_user_data.defence_info.doing_info.Clear();
                    }
                    DispatchEvent(ON_UPDATE_DEFENCE);
                }
                break;
        }
    }

    /// <summary>
    /// Asks the server for defence info and returns what SendData returns. The answer is handled
    /// later, as RspDefenceInfo.
    /// </summary>
    public uint UpdateDefenceInfo()
    {
        CsInfo pReqCsInfoInfo = new CsInfo();
        pReqCsInfoInfo.cmd = CmdID.ReqDefenceInfo;
        CmdReqDefenceInfo pCmdReqDefenceInfo = new  CmdReqDefenceInfo();
        pReqCsInfoInfo.req_defence_info = pCmdReqDefenceInfo;

        return SocketWrapper.Instance.SendData(pReqCsInfoInfo);
    }

    /// <summary>
    /// This request has the same shape as UpdateDefenceInfo but uses the tactics command, and it is
    /// answered by RspTacticsMissileInfo.
    /// </summary>
    public uint UpdateTacticsInfo()
    {
        CsInfo pReqCsInfoInfo = new CsInfo();
        pReqCsInfoInfo.cmd = CmdID.ReqTacticsMissileInfo;
        CmdReqDefenceInfo pCmdReqDefenceInfo = new CmdReqDefenceInfo();
        pReqCsInfoInfo.req_defence_info = pCmdReqDefenceInfo;

        return SocketWrapper.Instance.SendData(pReqCsInfoInfo);
    }

    /****************************** 进度条 **********************/
    public ProgressInfo GetProgressInfo()
    {
        // Returns the first progress entry of defence build or defence repair type, or null when
        // the progress list holds neither.
        return ProgressService.instance.getProgressList().Find(delegate (ProgressInfo pProgressInfo)
        {
            return pProgressInfo.type == ProgressType.DefenceProgrss || pProgressInfo.type == ProgressType.DefenceRepairProgress;
        });
    }
    
    /******************************建造**********************/

    //研造防御建筑
    public uint BuildUnit(bool bIsInstant = false)
    {
        // The request is filled from the build session's active unit and selected count. Unit type
        // 11 selects the defence build command and type 12 selects the tactics build command.
        CsInfo pReqCsInfo = new CsInfo();
        if (BattleUnitBuildSession.GetInstance.pActiveBattleUnit.type == 11)
        {
            pReqCsInfo.cmd = CmdID.ReqDefenceBuild;
        }
        else if (BattleUnitBuildSession.GetInstance.pActiveBattleUnit.type == 12)
        {
            pReqCsInfo.cmd = CmdID.ReqTacticsMissileBuild;
        }
        CmdReqDefenceBuild pCmdReqDefenceBuild = new CmdReqDefenceBuild();

        DefenceInfo pDefenceInfo = new DefenceInfo();
        pDefenceInfo.id = BattleUnitBuildSession.GetInstance.pActiveBattleUnit.id;
        pDefenceInfo.num = BattleUnitBuildSession.GetInstance.nSelectCount;
        pCmdReqDefenceBuild.defence_info.Add(pDefenceInfo);

        // An instant build sends the session's cash price and a timed build sends its training
        // time; only one of the two fields is set.
        if (bIsInstant)
        {
            pCmdReqDefenceBuild.cash = BattleUnitBuildSession.GetInstance.nInstantPrice;
        }
        else
        {
            pCmdReqDefenceBuild.use_time = BattleUnitBuildSession.GetInstance.nTrainingTime;
        }
        // The five resource costs are cast to int, with resource ids 1 to 5 going to source1 to
        // source5.
        pCmdReqDefenceBuild.source1 = (int)BattleUnitBuildSession.GetInstance.GetResourceCostByResID(1);
        pCmdReqDefenceBuild.source2 = (int)BattleUnitBuildSession.GetInstance.GetResourceCostByResID(2);
        pCmdReqDefenceBuild.source3 = (int)BattleUnitBuildSession.GetInstance.GetResourceCostByResID(3);
        pCmdReqDefenceBuild.source4 = (int)BattleUnitBuildSession.GetInstance.GetResourceCostByResID(4);
        pCmdReqDefenceBuild.source5 = (int)BattleUnitBuildSession.GetInstance.GetResourceCostByResID(5);
        // Type 1 marks a build, so the reply handler raises ON_BUILD_DEFENCE for it.
        pCmdReqDefenceBuild.type = 1;
        pReqCsInfo.req_defence_build = pCmdReqDefenceBuild;

        return SocketWrapper.Instance.SendData(pReqCsInfo);
    }

    //维修防御建筑
    public uint RepairUnit(bool bIsInstant = false)
    {
        // Repairs always use the defence build command with type 2. They bundle every
        // repair-session entry whose count is positive; for example, requested counts 2, 0 and 1
        // send two entries.
        CsInfo pReqCsInfo = new CsInfo();
        pReqCsInfo.cmd = CmdID.ReqDefenceBuild;
        CmdReqDefenceBuild pCmdReqDefenceBuild = new CmdReqDefenceBuild();

        foreach (DefenceInfo pDefenceInfo in BattleUnitRepairSession.GetInstance.pReqDefenceInfoList)
        {
            if (pDefenceInfo.num > 0)
            {
                // The session's own DefenceInfo objects are added to the request, not copies of
                // them.
                pCmdReqDefenceBuild.defence_info.Add(pDefenceInfo);
            }
        }

        if (bIsInstant)
        {
            // An instant repair pays the session's total cash price; otherwise the total training
            // time is sent.
            pCmdReqDefenceBuild.cash = BattleUnitRepairSession.GetInstance.nTotalInstantPrice;
        }
        else
        {
            pCmdReqDefenceBuild.use_time = BattleUnitRepairSession.GetInstance.nTotalTrainingTime;
        }
        // Resource costs are the session totals across all requested repairs, cast to int.
        pCmdReqDefenceBuild.source1 = (int)BattleUnitRepairSession.GetInstance.GetTotalResourceCostByResID(1);
        pCmdReqDefenceBuild.source2 = (int)BattleUnitRepairSession.GetInstance.GetTotalResourceCostByResID(2);
        pCmdReqDefenceBuild.source3 = (int)BattleUnitRepairSession.GetInstance.GetTotalResourceCostByResID(3);
        pCmdReqDefenceBuild.source4 = (int)BattleUnitRepairSession.GetInstance.GetTotalResourceCostByResID(4);
        pCmdReqDefenceBuild.source5 = (int)BattleUnitRepairSession.GetInstance.GetTotalResourceCostByResID(5);
        pCmdReqDefenceBuild.type = 2;
        pReqCsInfo.req_defence_build = pCmdReqDefenceBuild;

        return SocketWrapper.Instance.SendData(pReqCsInfo);
    }

    /******************************解散（拆除）**********************/
    //解散防御建筑｜战术导弹
    public uint DismissUnit(BattleUnitVO pVO,int nNum)
    {
        // The command follows the build session's active unit type (11 for defence, 12 for
        // tactics). pVO supplies only the id, and nNum is sent as the count.
        CsInfo pReqCsInfo = new CsInfo();
        if(BattleUnitBuildSession.GetInstance.pActiveBattleUnit.type == 11)
        {
            pReqCsInfo.cmd = CmdID.ReqDefenceDismiss;
        }
        else if(BattleUnitBuildSession.GetInstance.pActiveBattleUnit.type == 12)
        {
            pReqCsInfo.cmd = CmdID.ReqTacticsMissileDismiss;
        }
        
        
        CmdReqDefenceDismiss pCmdReqDefenceDismiss = new CmdReqDefenceDismiss();
        pCmdReqDefenceDismiss.defence_info = new DefenceInfo();
        pCmdReqDefenceDismiss.defence_info.id = pVO.id;
        pCmdReqDefenceDismiss.defence_info.num = nNum;
        // Type 1 makes the reply handler edit defence_list and raise ON_UPDATE_DEFENCE.
        pCmdReqDefenceDismiss.type = 1;
        pReqCsInfo.req_defence_dismiss = pCmdReqDefenceDismiss;
        
        return SocketWrapper.Instance.SendData(pReqCsInfo);
    }

    //销毁防御建筑
    public uint DestroyUnit(BattleUnitVO pVO, int nNum)
    {
        // Destroying uses the same dismiss command with type 2. The reply then edits the
        // destory_list entry and raises ON_UPDATE_REPAIR.
        CsInfo pReqCsInfo = new CsInfo();
        pReqCsInfo.cmd = CmdID.ReqDefenceDismiss;
        CmdReqDefenceDismiss pCmdReqDefenceDismiss = new CmdReqDefenceDismiss();
        pCmdReqDefenceDismiss.defence_info = new DefenceInfo();
        pCmdReqDefenceDismiss.defence_info.id = pVO.id;
        pCmdReqDefenceDismiss.defence_info.num = nNum;
        pCmdReqDefenceDismiss.type = 2;
        pReqCsInfo.req_defence_dismiss = pCmdReqDefenceDismiss;

        return SocketWrapper.Instance.SendData(pReqCsInfo);
    }

    /********************** public function *******************/
    public int GetALLUnitCount()
    {
        // Sums the counts over defence_list and the tactics list; for example, defence counts 3
        // and 2 plus a tactics count of 4 give 9. Tactics counts are added only when defence_info
        // is present.
        int nCount = 0;
        if(LoginService.Instance.loginInfo.home_user_data.defence_info != null)
        {
            foreach(DefenceInfo pInfo in LoginService.Instance.loginInfo.home_user_data.defence_info.defence_list)
            {
                nCount += pInfo.num;
            }
            foreach (DefenceInfo pInfo in GetTacticsUnitList())
            {
                nCount += pInfo.num;
            }
        }
        return nCount;
    }

    public int GetUnitCountByID(int nID)
    {
        // The unit's type, as given by the proxy, decides which store is searched. Unknown ids,
        // other types or a store not yet received all give 0.
        BattleUnitVO pVO = BattleUnitProxy.instance.getUnitVOByID(nID);

        if (pVO != null)
        {
            if(pVO.type == 11)
            {
                if (LoginService.Instance.loginInfo.home_user_data.defence_info != null)
                {
                    DefenceInfo pInfo = LoginService.Instance.loginInfo.home_user_data.defence_info.defence_list.Find(delegate (DefenceInfo _pInfo)
                    {
                        return _pInfo.id == nID;
                    });
                    return pInfo == null ? 0 : pInfo.num;
                }
            }
            else if (pVO.type == 12)
            {
                if(LoginService.Instance.loginInfo.home_user_data.tactics_missile != null)
                {
                    DefenceInfo pInfo = LoginService.Instance.loginInfo.home_user_data.tactics_missile.defence_list.Find(delegate (DefenceInfo _pInfo)
                    {
                        return _pInfo.id == nID;
                    });
                    return pInfo == null ? 0 : pInfo.num;
                }
            }
        }
        return 0;
    }

    public int GetALLRepairableUnitCount()
    {
        // Sums the counts in destory_list, giving 0 before defence info has arrived.
        int nCount = 0;
        if (LoginService.Instance.loginInfo.home_user_data.defence_info != null)
        {
            foreach (DefenceInfo pInfo in LoginService.Instance.loginInfo.home_user_data.defence_info.destory_list)
            {
                nCount += pInfo.num;
            }
        }
        return nCount;
    }

    public int GetRepairableUnitCountByID(int nID)
    {
        // Expects defence_info to be stored already. Returns 0 when no entry has the id.
        DefenceInfo pInfo = LoginService.Instance.loginInfo.home_user_data.defence_info.destory_list.Find(delegate (DefenceInfo _pInfo)
        {
            return _pInfo.id == nID;
        });
        return pInfo == null ? 0 : pInfo.num;

    }

    public List<DefenceInfo> GetDefenceUnitList()
    {
        // When no info has arrived, each call returns a new empty list, so edits to it are lost.
        // Once info exists, the stored list itself is returned, and edits such as the dismiss
        // handler's Remove change the shared data.
        if (LoginService.Instance.loginInfo.home_user_data.defence_info == null)
        {
            return new List<DefenceInfo>();
        }
        else
        {
            return LoginService.Instance.loginInfo.home_user_data.defence_info.defence_list;
        }
    }

    public List<DefenceInfo> GetTacticsUnitList()
    {
        if (LoginService.Instance.loginInfo.home_user_data.tactics_missile == null)
        {
            return new List<DefenceInfo>();
        }
        else
        {
            return LoginService.Instance.loginInfo.home_user_data.tactics_missile.defence_list;
        }
    }

    /// <summary>
    /// Repairable units are the destory_list held in the same defence_info object as defence_list.
    /// </summary>
    public List<DefenceInfo> GetRepairableUnitList()
    {
        if (LoginService.Instance.loginInfo.home_user_data.defence_info == null)
        {
            return new List<DefenceInfo>();
        }
        else
        {
            return LoginService.Instance.loginInfo.home_user_data.defence_info.destory_list;
        }
    }

    public uint CancelProgress(ProgressInfo pProgressInfo)
    {
        // Repair progress cannot be cancelled, so callers must filter it out or catch the
        // exception.
        if(pProgressInfo.type == ProgressType.DefenceRepairProgress)
        {
            throw new Exception("维修进度不能取消!");
        }
        CmdReqProgressStop pCmdReqProgressStop = new CmdReqProgressStop();
        // The cancel targets a progress instance id. The server answers with RspProgressStop,
        // which clears the in-progress defence entries.
        pCmdReqProgressStop.progress_inst_id = pProgressInfo.progress_inst;

        CsInfo pCsInfo = new CsInfo();
        pCsInfo.cmd = CmdID.ReqProgressStop;
        pCsInfo.ext_info1 = new CsExtInfo1();
        pCsInfo.ext_info1.req_progress_stop = pCmdReqProgressStop;
        return SocketWrapper.Instance.SendData(pCsInfo);
    }

    public void UpdateMissiles(DBDefenceInfo pDBDefenceInfo)
    {
        // Only an already stored tactics store is replaced, and a null argument is ignored. The
        // first store must therefore come from the tactics info reply.
        if (LoginService.Instance.loginInfo.home_user_data.tactics_missile == null) return;
        if (pDBDefenceInfo == null) return;

        LoginService.Instance.loginInfo.home_user_data.tactics_missile = pDBDefenceInfo;
        DispatchEvent(ON_UPDATE_TACTICS);
    }

    public void UpdateDefenceUnitList(DBDefenceInfo pDBDefenceInfo)
    {
        if (LoginService.Instance.loginInfo.home_user_data.defence_info == null) return;
        if (pDBDefenceInfo == null) return;

        // The whole defence store is replaced, including destory_list and doing_info, yet only
        // ON_UPDATE_DEFENCE is raised.
        LoginService.Instance.loginInfo.home_user_data.defence_info = pDBDefenceInfo;
        DispatchEvent(ON_UPDATE_DEFENCE);
    }
}
