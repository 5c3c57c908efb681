/*
 * Keeps the player's cached army and hospital data in step with the server, sends the army
 * requests, and answers count queries from that cache. The request methods build a CsInfo with one
 * command and its payload, then return the value from SocketWrapper.SendData. Replies arrive
 * through OnSeverMsg, which is subscribed in OnInitialize. That handler writes into
 * LoginService.Instance.loginInfo.home_user_data and dispatches the ON_* events that views listen
 * for. The query methods read that same home_user_data. The lists returned by GetTroopList and
 * GetRepairableUnitList are the live cached lists, so reply handling and callers both change the
 * same objects.
 */
using System.Collections.Generic;
using data;

public class MilitaryTroopService:TInstanceWithEventDispatcher<MilitaryTroopService>
{
    /// <summary>
    /// ON_UPDATE_TROOP carries army_info only after an army reply. The training, dismiss,
    /// progress-stop and AddTroops paths dispatch it with no payload, so listeners must handle both
    /// forms.
    /// </summary>
    public const string ON_UPDATE_TROOP = "ON_UPDATE_TROOP";
    /// <summary>
    /// ON_UPDATE_REPAIR likewise carries hospital_info only after a hospital reply, and nothing
    /// after repair or hurt-dismiss replies.
    /// </summary>
    public const string ON_UPDATE_REPAIR = "ON_UPDATE_REPAIR";
    /// <summary>
    /// ON_BUILD_TROOP and ON_REPAIR_TROOP carry the reply's progress_info, which is null when the
    /// reply has none.
    /// </summary>
    public const string ON_BUILD_TROOP = "ON_BUILD_TROOP";
    public const string ON_REPAIR_TROOP = "ON_REPAIR_TROOP";
 
    public MilitaryTroopService()
    {
        Initialize();
    }



	/// <summary>
	/// Subscribes to every server message. OnDispose removes the same handler.
	/// </summary>
	protected override void OnInitialize()
    {
        SocketWrapper.Instance.OnSeverMsg += OnSeverMsg;
        m_bIsInit = true;
    }

    /// <summary>
    /// Unsubscribes before base disposal, so no reply can reach this instance after it is disposed.
    /// </summary>
    protected override void OnDispose() {
        SocketWrapper.Instance.OnSeverMsg -= OnSeverMsg;
        base.OnDispose();
    }

    /// <summary>
    /// Drops every message until login info exists. Each branch acts only when result is 0, so
    /// failed replies change nothing and raise no event.
    /// </summary>
    private void OnSeverMsg(CsInfo pCsInfo)
    {
        if (LoginService.Instance.loginInfo == null)
        {
            return;
        }

        if (pCsInfo.cmd == CmdID.RspArmy)
        {
            if (pCsInfo.result == 0)
            {
                // Replaces the whole army_info object. Lists fetched earlier through GetTroopList
                // still point at the old data.
                LoginService.Instance.loginInfo.home_user_data.army_info = pCsInfo.rsp_army.army_info;
                LoginService.Instance.loginInfo.home_user_data.city_count.upkeep = pCsInfo.rsp_army.upkeep;
                DispatchEvent(ON_UPDATE_TROOP, LoginService.Instance.loginInfo.home_user_data.army_info);
            }
        }
        else if (pCsInfo.cmd == CmdID.RspHipital)
        {
            if (pCsInfo.result == 0)
            {
                // Replaces the hospital record, and with it the hurt_army list that
                // GetRepairableUnitList returns.
                LoginService.Instance.loginInfo.home_user_data.building_info.hospital_info = pCsInfo.rsp_hipital.hospital;
                DispatchEvent(ON_UPDATE_REPAIR, LoginService.Instance.loginInfo.home_user_data.building_info.hospital_info);
            }
        }
        else if (pCsInfo.cmd == CmdID.RspRepair)
        {
            if (pCsInfo.result == 0)
            {
                LoginService.Instance.loginInfo.home_user_data.city_count.upkeep = pCsInfo.rsp_repair.upkeep;
                // Cash, the repair flag, progress and resource changes are applied before the
                // branch below, so listeners of the events already see the updated totals.
                LoginService.Instance.updateCash(pCsInfo.rsp_repair.cash);
                LoginService.Instance.updateTroopRepaire(pCsInfo.rsp_repair.repair_flag);
                ProgressService.instance.updateProgressInfo(pCsInfo.rsp_repair.progress_info, true);
                new HandleSourceChangeInfoCommand().excute(pCsInfo.rsp_repair.source_change_info);
                // A reply with progress_info means repair continues over time, and the hospital
                // data arrives in the reply itself. Without it, the hospital and army are fetched
                // again, and their replies land later in the RspHipital and RspArmy branches.
                if (pCsInfo.rsp_repair.progress_info != null)
                {
                    LoginService.Instance.loginInfo.home_user_data.building_info.hospital_info = pCsInfo.rsp_repair.hospital;
                    DispatchEvent(ON_UPDATE_REPAIR);
                }
                else
                {
                    UpdateRepairInfo();
                    UpdateTroopInfo();
                }
                // Fires in both cases, after the cache updates above. The payload is null when the
                // reply had no progress info.
                DispatchEvent(ON_REPAIR_TROOP, pCsInfo.rsp_repair.progress_info);
            }
        }
        else if (pCsInfo.cmd == CmdID.RspTraining)
        {
            if (pCsInfo.result == 0)
            {
                LoginService.Instance.loginInfo.home_user_data.city_count.upkeep = pCsInfo.rsp_training.upkeep;
                LoginService.Instance.updateCash(pCsInfo.rsp_training.cash);
                ProgressService.instance.updateProgressInfo(pCsInfo.rsp_training.progress_info, true);
                new HandleSourceChangeInfoCommand().excute(pCsInfo.rsp_training.source_change_info);
                // When training continues over time, only the training_info.army_desc is refreshed
                // from the reply. Otherwise the full army is requested again.
                if (pCsInfo.rsp_training.progress_info != null)
                {
                    LoginService.Instance.loginInfo.home_user_data.army_info.training_info.army_desc = pCsInfo.rsp_training.army_desc;
                    DispatchEvent(ON_UPDATE_TROOP);
                }
                else
                {
                    UpdateTroopInfo();
                }
                DispatchEvent(ON_BUILD_TROOP, pCsInfo.rsp_training.progress_info);
            }
        }
        else if (pCsInfo.cmd == CmdID.RspSoldierDismiss)
        {
            if (pCsInfo.result == 0)
            {
                LoginService.Instance.loginInfo.home_user_data.city_count.upkeep = pCsInfo.rsp_soldier_dissmiss.upkeep;
                // Looks up the home entry by soldier type and sets its count to the server's
                // remaining figure, rather than subtracting. For example, 30 of type 5 at home and
                // a reply of 20 leaves 20. A reply of 0 removes the entry from the live list. If
                // no entry matches, nothing changes but the event still fires.
                ArmyDesc pArmyDesc = GetTroopList().Find((ArmyDesc pVO) => { return pVO.soldier_type == pCsInfo.rsp_soldier_dissmiss.army_desc.soldier_type; } );
                if (pArmyDesc != null)
                {
                    pArmyDesc.soldier_num = pCsInfo.rsp_soldier_dissmiss.army_desc.soldier_num;
                    if (pArmyDesc.soldier_num == 0)
                    {
                        GetTroopList().Remove(pArmyDesc);
                    }
                }
                DispatchEvent(ON_UPDATE_TROOP);
            }
        }
        else if (pCsInfo.cmd == CmdID.RspHurtDismiss)
        {
            if (pCsInfo.result == 0)
            {
                // Same pattern as soldier dismissal, applied to the hospital's hurt_army list.
                // Hospital listeners are notified even if no entry matched.
                ArmyDesc pArmyDesc = GetRepairableUnitList().Find((ArmyDesc pVO) => { return pVO.soldier_type == pCsInfo.rsp_hurt_dismiss.army_desc.soldier_type; } );
                if (pArmyDesc != null)
                {
                    pArmyDesc.soldier_num = pCsInfo.rsp_hurt_dismiss.army_desc.soldier_num;
                    if (pArmyDesc.soldier_num == 0)
                    {
                        GetRepairableUnitList().Remove(pArmyDesc);
                    }
                }
                DispatchEvent(ON_UPDATE_REPAIR);
            }
        }
        else if (pCsInfo.cmd == CmdID.RspProgressStop)
        {
            if (pCsInfo.result == 0)
            {
                // Only stopped training progress is handled. A stop reply for any other progress
                // type is ignored by this service.
                if (pCsInfo.ext_info1.rsp_progress_stop.del_progress.type == ProgressType.TraningProgrss)
                {
                    new HandleSourceChangeInfoCommand().excute(pCsInfo.ext_info1.rsp_progress_stop.source_change_info);
                    ProgressService.instance.updateProgressInfo(pCsInfo.ext_info1.rsp_progress_stop.del_progress, true);
                    // After the refunded resources and removed progress are applied, the training
                    // state is reset to an empty TrainingInfo. The guard skips this when the
                    // service or army data is absent.
                    if (LoginService.hasInstance && LoginService.Instance.loginInfo.home_user_data.army_info != null)
                    {
                        LoginService.Instance.loginInfo.home_user_data.army_info.training_info = new TrainingInfo();
                    }
                    DispatchEvent(ON_UPDATE_TROOP);
                }
            }
        }
    }

    /// <summary>
    /// Sends an empty army request. Its reply goes through the RspArmy branch, which replaces
    /// army_info and fires ON_UPDATE_TROOP.
    /// </summary>
    public uint UpdateTroopInfo() {
        CsInfo pCsInfo = new CsInfo();
        pCsInfo.cmd = CmdID.ReqArmy;

        CmdReqArmy pCmdReqArmy = new CmdReqArmy();
        pCsInfo.req_army = pCmdReqArmy;

        return SocketWrapper.Instance.SendData(pCsInfo);
    }

    /// <summary>
    /// Sends an empty hospital request. Its reply goes through the RspHipital branch.
    /// </summary>
    public uint UpdateRepairInfo() {
        CsInfo pCsInfo = new CsInfo();
        pCsInfo.cmd = CmdID.ReqHipital;

        CmdReqHipital pCmdReqHipital = new CmdReqHipital();
        pCsInfo.req_hipital = pCmdReqHipital;

        return SocketWrapper.Instance.SendData(pCsInfo);
    }

    public ProgressInfo GetTrainingProgressInfo() {
        // Returns the first training progress in the progress list, or null when none is running.
        return ProgressService.instance.getProgressList().Find((ProgressInfo pProgressInfo) => { return pProgressInfo.type == ProgressType.TraningProgrss; });
    }
    public ProgressInfo GetRepairingProgressInfo()
    {
        return ProgressService.instance.getProgressList().Find((ProgressInfo pProgressInfo) => { return pProgressInfo.type == ProgressType.RepairProgrss; });
    }

    /// <summary>
    /// Builds the request from BattleUnitBuildSession. The active unit's id and the selected count
    /// become the army entry. An instant build sends the cash price; otherwise it sends the
    /// training time. Every resource cost for IDs 1 to 5 is then checked against the player's
    /// holdings before anything is sent. One shortage shows an alert and returns 0 without sending.
    /// For example, a cost of 500 for resource 2 with 300 held stops the request.
    /// </summary>
    public uint TrainingUnit(bool bIsInstant = false) {
        CsInfo pCsInfo = new CsInfo();
        pCsInfo.cmd = CmdID.ReqTraining;

        CmdReqTraining pCmdReqTraining = new CmdReqTraining();
        ArmyDesc pArmyDesc = new ArmyDesc();
        pArmyDesc.soldier_type = BattleUnitBuildSession.GetInstance.pActiveBattleUnit.id;
        pArmyDesc.soldier_num = BattleUnitBuildSession.GetInstance.nSelectCount;

        pCmdReqTraining.army_desc = pArmyDesc;

        // Carries the current tutorial step with the request.
        pCmdReqTraining.step = TutoManager.currentTutoID;

        if (bIsInstant)
        {
            pCmdReqTraining.cash = BattleUnitBuildSession.GetInstance.nInstantPrice;
        }
        else
        {
            pCmdReqTraining.use_time = BattleUnitBuildSession.GetInstance.nTrainingTime;
        }
        // The ulong costs are cast to int for the request fields, while the check below compares
        // the uncast values.
        pCmdReqTraining.source1 = (int)BattleUnitBuildSession.GetInstance.GetResourceCostByResID(1);
        pCmdReqTraining.source2 = (int)BattleUnitBuildSession.GetInstance.GetResourceCostByResID(2);
        pCmdReqTraining.source3 = (int)BattleUnitBuildSession.GetInstance.GetResourceCostByResID(3);
        pCmdReqTraining.source4 = (int)BattleUnitBuildSession.GetInstance.GetResourceCostByResID(4);
        pCmdReqTraining.source5 = (int)BattleUnitBuildSession.GetInstance.GetResourceCostByResID(5);

        for (int i = 1; i <= 5; ++i)
        {
            if (BattleUnitBuildSession.GetInstance.GetResourceCostByResID(i) > UserResourceUtil.GetResourceValue(i))
            {
                Alert.Show(null, "资源不够!");
                return 0;
            }
        }

        pCsInfo.req_training = pCmdReqTraining;
        return SocketWrapper.Instance.SendData(pCsInfo);
    }

    public uint RepairUnit(bool bIsInstant = false) {
        CsInfo pCsInfo = new CsInfo();
        pCsInfo.cmd = CmdID.ReqRepair;

        CmdReqRepair pCmdReqRepair = new CmdReqRepair();
        // Only entries with a positive count go into the request, so types the player left at zero
        // are not sent.
        foreach (ArmyDesc pArmyDesc in BattleUnitRepairSession.GetInstance.pReqArmyDescList)
        {
            if (pArmyDesc.soldier_num > 0)
            {
                pCmdReqRepair.army_desc.Add(pArmyDesc);
            }
        }
        // As with training, instant repair sends the total cash price and timed repair sends the
        // total time. Resource totals for IDs 1 to 5 are then checked, and one shortage means an
        // alert and a 0 return.
        if (bIsInstant)
        {
            pCmdReqRepair.cash = BattleUnitRepairSession.GetInstance.nTotalInstantPrice;
        }
        else
        {
            pCmdReqRepair.use_time = BattleUnitRepairSession.GetInstance.nTotalTrainingTime;
        }
        pCmdReqRepair.source1 = (int)BattleUnitRepairSession.GetInstance.GetTotalResourceCostByResID(1);
        pCmdReqRepair.source2 = (int)BattleUnitRepairSession.GetInstance.GetTotalResourceCostByResID(2);
        pCmdReqRepair.source3 = (int)BattleUnitRepairSession.GetInstance.GetTotalResourceCostByResID(3);
        pCmdReqRepair.source4 = (int)BattleUnitRepairSession.GetInstance.GetTotalResourceCostByResID(4);
        pCmdReqRepair.source5 = (int)BattleUnitRepairSession.GetInstance.GetTotalResourceCostByResID(5);

        for (int i = 1; i <= 5; ++i)
        {
            if (BattleUnitRepairSession.GetInstance.GetTotalResourceCostByResID(i) > UserResourceUtil.GetResourceValue(i))
            {
                Alert.Show(null, "资源不够!");
                return 0;
            }
        }

        pCsInfo.req_repair = pCmdReqRepair;
        pCsInfo.req_repair.step = TutoManager.currentTutoID;

        return SocketWrapper.Instance.SendData(pCsInfo);
    }
    
    /// <summary>
    /// Sends the unit type and nNum. The RspSoldierDismiss branch then sets the home count to the
    /// server's remaining figure.
    /// </summary>
    public uint DismissUnit(BattleUnitVO pVO, int nNum) {

        CsInfo pCsInfo = new CsInfo();
        pCsInfo.cmd = CmdID.ReqSoldierDismiss;

        CmdReqSoldierDismiss pCmdReqSoldierDismiss = new CmdReqSoldierDismiss();
        pCmdReqSoldierDismiss.army_desc = new ArmyDesc();
        pCmdReqSoldierDismiss.army_desc.soldier_type = pVO.id;
        pCmdReqSoldierDismiss.army_desc.soldier_num = nNum;

        pCsInfo.req_soldier_dissmiss = pCmdReqSoldierDismiss;

        return SocketWrapper.Instance.SendData(pCsInfo);
    }
    /// <summary>
    /// Same request shape for wounded units. The reply updates the hospital's hurt_army list
    /// through the RspHurtDismiss branch.
    /// </summary>
    public uint DestroyUnit(BattleUnitVO pVO, int nNum) {

        CsInfo pCsInfo = new CsInfo();
        pCsInfo.cmd = CmdID.ReqHurtDismiss;

        CmdReqHurtDismiss pCmdReqHurtDismiss = new CmdReqHurtDismiss();
        pCmdReqHurtDismiss.army_desc = new ArmyDesc();
        pCmdReqHurtDismiss.army_desc.soldier_type = pVO.id;
        pCmdReqHurtDismiss.army_desc.soldier_num = nNum;

        pCsInfo.req_hurt_dismiss = pCmdReqHurtDismiss;

        return SocketWrapper.Instance.SendData(pCsInfo);
    }
    
    /// <summary>
    /// Sums units in three places: at home, in each marching group in out_army, and at each
    /// resource point in source_army. For example, 10 at home, 5 marching and 3 at a resource point
    /// give 18. The result is 0 when army_info is null.
    /// </summary>
    public int GetALLUnitCount() {        
        int nReturn = 0;

        if (LoginService.Instance.loginInfo.home_user_data.army_info != null)
        {
            foreach (ArmyDesc pUnit in LoginService.Instance.loginInfo.home_user_data.army_info.army)
            {
                nReturn += pUnit.soldier_num;
            }
            foreach (ArmyInfo pIn in LoginService.Instance.loginInfo.home_user_data.army_info.out_army)
            {
                foreach (ArmyDesc pUnit in pIn.army_desc)
                {
                    nReturn += pUnit.soldier_num;
                }
            }
            foreach (OutArmySourceInfo pOut in LoginService.Instance.loginInfo.home_user_data.army_info.source_army)
            {
                foreach (ArmyDesc pUnit in pOut.army_info.army_desc)
                {
                    nReturn += pUnit.soldier_num;
                }
            }
        }
        return nReturn;
    }

    /// <summary>
    /// Multiplies each entry's count by its type's resourceCost and sums over the same three
    /// places. For example, 10 units costing 4 plus 2 units costing 7 give 54.
    /// </summary>
    public int GetALLUnitCost()
    {
        int nReturn = 0;
        
        if (LoginService.Instance.loginInfo.home_user_data.army_info != null)
        {
            foreach (ArmyDesc pArmyUnit in LoginService.Instance.loginInfo.home_user_data.army_info.army)
            {
                BattleUnitVO pUnitVO = BattleUnitProxy.instance.getUnitVOByID(pArmyUnit.soldier_type);
                nReturn += pUnitVO.resourceCost * pArmyUnit.soldier_num;
            }
            foreach (ArmyInfo pIn in LoginService.Instance.loginInfo.home_user_data.army_info.out_army)
            {
                foreach (ArmyDesc pArmyUnit in pIn.army_desc)
                {
                    BattleUnitVO pUnitVO = BattleUnitProxy.instance.getUnitVOByID(pArmyUnit.soldier_type);
                    nReturn += pUnitVO.resourceCost * pArmyUnit.soldier_num;
                }
            }
            foreach (OutArmySourceInfo pOut in LoginService.Instance.loginInfo.home_user_data.army_info.source_army)
            {
                foreach (ArmyDesc pArmyUnit in pOut.army_info.army_desc)
                {
                    BattleUnitVO pUnitVO = BattleUnitProxy.instance.getUnitVOByID(pArmyUnit.soldier_type);
                    nReturn += pUnitVO.resourceCost * pArmyUnit.soldier_num;
                }
            }
        }
        return nReturn;
    }

    /// <summary>
    /// Adds up counts of one soldier type across home, marching and resource-point armies.
    /// </summary>
    public int GetALLUnitCountByID(int nID)
    {
        int nReturn = 0;
        if (LoginService.Instance.loginInfo.home_user_data.army_info != null)
        {
            foreach (ArmyDesc pArmyUnit in LoginService.Instance.loginInfo.home_user_data.army_info.army)
            {
                if (pArmyUnit.soldier_type == nID)
                {
                    nReturn += pArmyUnit.soldier_num;
                }
            }
            foreach (ArmyInfo pIn in LoginService.Instance.loginInfo.home_user_data.army_info.out_army)
            {
                foreach (ArmyDesc pArmyUnit in pIn.army_desc)
                {
                    if (pArmyUnit.soldier_type == nID)
                    {
                        nReturn += pArmyUnit.soldier_num;
                    }
                }
            }
            foreach (OutArmySourceInfo pOut in LoginService.Instance.loginInfo.home_user_data.army_info.source_army)
            {
                foreach (ArmyDesc pArmyUnit in pOut.army_info.army_desc)
                {
                    if (pArmyUnit.soldier_type == nID)
                    {
                        nReturn += pArmyUnit.soldier_num;
                    }
                }
            }
        }
        return nReturn;
    }

    /// <summary>
    /// Counts only the home army list, unlike GetALLUnitCountByID. Returns 0 when the type is
    /// absent.
    /// </summary>
    public int GetOperationalUnitCountByID(int nID)
    {
        ArmyDesc pArmyDesc = LoginService.Instance.loginInfo.home_user_data.army_info.army.Find((ArmyDesc pArmy) =>
        {
            return pArmy.soldier_type == nID;
        });

        return pArmyDesc != null ? pArmyDesc.soldier_num : 0;
    }

    /// <summary>
    /// Sums every wounded entry in the hospital. The result is 0 for an empty list.
    /// </summary>
    public int GetALLRepairableUnitCount() {
        int nReturn = 0;

        foreach (ArmyDesc pArmyDesc in LoginService.Instance.loginInfo.home_user_data.building_info.hospital_info.hurt_army)
        {
            nReturn += pArmyDesc.soldier_num;
        }
        return nReturn;
    }

    /// <summary>
    /// Returns the hospital's wounded count for one type, or 0 when that type is absent.
    /// </summary>
    public int GetRepairableUnitCountByID(int nID) {
        ArmyDesc pArmyDesc = LoginService.Instance.loginInfo.home_user_data.building_info.hospital_info.hurt_army.Find((ArmyDesc pArmy) =>
        {
            return pArmy.soldier_type == nID;
        });

        return pArmyDesc != null ? pArmyDesc.soldier_num : 0;
    }

    /// <summary>
    /// Returns the cached list itself, so changes by the caller change the cache. When there is no
    /// home data, it returns a fresh empty list that is not stored.
    /// </summary>
    public List<ArmyDesc> GetTroopList() {
        if (LoginService.Instance.loginInfo.home_user_data == null)
        {
            return new List<ArmyDesc>();
        }
        return LoginService.Instance.loginInfo.home_user_data.army_info.army;
    }

    /// <summary>
    /// One new ArmyDesc per type, holding the sum of that type's counts at home, out marching and
    /// at resource points; the cached army data is left as it is.
    /// </summary>
    public List<ArmyDesc> GetALLTroopList()
    {
        // Keyed by soldier type. For example, home {3: 10}, marching {3: 4} and resource point {7:
        // 2} give two entries: 3 with 14 and 7 with 2. Each entry is a new ArmyDesc, so summing
        // never alters the cached objects.
        Dictionary<int, ArmyDesc> pReturnDict = new Dictionary<int, ArmyDesc>();

        if (LoginService.Instance.loginInfo.home_user_data != null)
        {
            foreach (ArmyDesc pArmyDesc in LoginService.Instance.loginInfo.home_user_data.army_info.army)
            {
                if (pReturnDict.ContainsKey(pArmyDesc.soldier_type))
                {
                    pReturnDict[pArmyDesc.soldier_type].soldier_num += pArmyDesc.soldier_num;
                }
                else
                {
                    pReturnDict[pArmyDesc.soldier_type] = new ArmyDesc { soldier_type = pArmyDesc.soldier_type, soldier_num = pArmyDesc.soldier_num };
                }

            }
            foreach (ArmyInfo pIn in LoginService.Instance.loginInfo.home_user_data.army_info.out_army)
            {
                foreach (ArmyDesc pArmyDesc in pIn.army_desc)
                {
                    if (pReturnDict.ContainsKey(pArmyDesc.soldier_type))
                    {
                        pReturnDict[pArmyDesc.soldier_type].soldier_num += pArmyDesc.soldier_num;
                    }
                    else
                    {
                        pReturnDict[pArmyDesc.soldier_type] = new ArmyDesc { soldier_type = pArmyDesc.soldier_type, soldier_num = pArmyDesc.soldier_num };
                    }
                }
            }
            foreach (OutArmySourceInfo pOut in LoginService.Instance.loginInfo.home_user_data.army_info.source_army)
            {
                foreach (ArmyDesc pArmyDesc in pOut.army_info.army_desc)
                {
                    if (pReturnDict.ContainsKey(pArmyDesc.soldier_type))
                    {
                        pReturnDict[pArmyDesc.soldier_type].soldier_num += pArmyDesc.soldier_num;
                    }
                    else
                    {
                        pReturnDict[pArmyDesc.soldier_type] = new ArmyDesc { soldier_type = pArmyDesc.soldier_type, soldier_num = pArmyDesc.soldier_num };
                    }
                }
            }
        }
        return new List<ArmyDesc>(pReturnDict.Values);
    }

    /// <summary>
    /// Returns the live hurt_army list, or a fresh empty list when there is no hospital record.
    /// </summary>
    public List<ArmyDesc> GetRepairableUnitList() {
        if (LoginService.Instance.loginInfo.home_user_data.building_info.hospital_info == null)
        {
            return new List<ArmyDesc>();
        }
        return LoginService.Instance.loginInfo.home_user_data.building_info.hospital_info.hurt_army;
    }
    
    /// <summary>
    /// Sends a stop request for one progress instance through the ext_info1 container. The reply is
    /// handled in the RspProgressStop branch.
    /// </summary>
    public uint CancelTrainingProgress(ProgressInfo pProgressInfo)
    {
        CsInfo pCsInfo = new CsInfo();
        pCsInfo.cmd = CmdID.ReqProgressStop;

        pCsInfo.ext_info1 = new CsExtInfo1();
        CmdReqProgressStop pCmdReqProgressStop = new CmdReqProgressStop();
        pCmdReqProgressStop.progress_inst_id = pProgressInfo.progress_inst;

        pCsInfo.ext_info1.req_progress_stop = pCmdReqProgressStop;

        return SocketWrapper.Instance.SendData(pCsInfo);
    }
    
    /// <summary>
    /// Changes only the local cache, with no server request. It raises the count of an existing
    /// home entry or appends a new one, then notifies troop listeners without a payload. Nothing
    /// clamps the result, so a negative nNum lowers the count.
    /// </summary>
    public void AddTroops(int nID, int nNum) {
        ArmyDesc pArmyDesc = LoginService.Instance.loginInfo.home_user_data.army_info.army.Find((ArmyDesc pInfo) =>
        {
            return pInfo.soldier_type == nID;
        });

        if (pArmyDesc != null)
        {
            pArmyDesc.soldier_num += nNum;
        }
        else
        {
            pArmyDesc = new ArmyDesc();
            pArmyDesc.soldier_num = nNum;
            pArmyDesc.soldier_type = nID;
            LoginService.Instance.loginInfo.home_user_data.army_info.army.Add(pArmyDesc);
        }

        DispatchEvent(ON_UPDATE_TROOP);
    }
}

/// <summary>
/// Turns a ProgressInfo into QuickBuyData and runs QuickBuyCommand with it. Any other parameter, or
/// null, is ignored.
/// </summary>
class HandleMilitaryFactoriesAccCommand : ACommand
{
    public HandleMilitaryFactoriesAccCommand()
    {

    }

    public override void excute(object param = null)
    {
        ProgressInfo pProgressInfo = param as ProgressInfo;
        if (pProgressInfo == null)
        {
            return;
        }

        QuickBuyData pQuickBuyData = new QuickBuyData();
        pQuickBuyData.pProgressInfo = pProgressInfo;

        new QuickBuyCommand().excute(pQuickBuyData);
    }
}
