/*
 * Singleton service for radar data: it sends description requests over the socket, computes the
 * player's radar level from buildings and turns server replies into events. OnInitialize
 * subscribes to server messages and OnDispose unsubscribes. Radar change replies are merged into
 * the radar list held in the login data before ON_RADAR_INFO_CHANGE is dispatched, so listeners
 * that read that list see the merged state.
 */
using data;
using System.Collections.Generic;

public class RadarService : TInstanceWithEventDispatcher<RadarService>
{
    public const string ON_GET_RADAR_DESC_FAIL = "ON_GET_RADAR_DESC_FAIL";
    public const string ON_GET_RADAR_DESC_SUCCESS = "ON_GET_RADAR_DESC_SUCCESS";
    public const string ON_RADAR_INFO_CHANGE = "ON_RADAR_INFO_CHANGE";

    /// <summary>
    /// Returns whatever SendData returns. The reply arrives later through OnSeverMsg as a success
    /// or failure event with no request id.
    /// </summary>
    public uint GetRadarDescInfo(int nInstID)
    {
        CsInfo csInfo = new CsInfo();
        csInfo.ext_info1 = new CsExtInfo1();
        csInfo.cmd = CmdID.ReqRadarDesc;
        CmdReqRadarDesc item = new CmdReqRadarDesc();
        item.inst_id = nInstID;
        csInfo.ext_info1.req_radar_desc = item;
        return SocketWrapper.Instance.SendData(csInfo);
    }

    /// <summary>
    /// Searches outgoing armies first, then source armies, and returns null if the inst_id is in
    /// neither.
    /// </summary>
    public ArmyShowInfo GetArmyShowInfoByInstID(int nID)
    {
        ArmyShowInfo info = null;
        ArmyInfo info2 = LoginService.Instance.loginInfo.home_user_data.army_info.out_army.Find((ArmyInfo pInfo) => pInfo.show_info.inst_id == nID);
        if (info2 != null)
        {
            info = info2.show_info;
        }
        else
        {
            OutArmySourceInfo info3 = LoginService.Instance.loginInfo.home_user_data.army_info.source_army.Find((OutArmySourceInfo pInfo) => pInfo.army_info.show_info.inst_id == nID);
            if (info3 != null)
            {
                info = info3.army_info.show_info;
            }
        }
        return info;
    }

    /// <summary>
    /// Returns the highest advanced level among buildings of the type set by the radar_class
    /// parameter. It returns 0 when the player has none, which hides every level-gated radar
    /// section.
    /// </summary>
    public int GetRadarLevel()
    {
        int nLevel = 0;
        List<BuildingVO> buildingListByType = BuildingService.instance.getBuildingListByType(ParamConfProxy.instance.GetIntParam("radar_class"));
        buildingListByType.ForEach(delegate (BuildingVO pBuildingVO) {
            nLevel = (nLevel < pBuildingVO.advancedVO.level) ? pBuildingVO.advancedVO.level : nLevel;
        });
        return nLevel;
    }

    protected override void OnDispose()
    {
        SocketWrapper.Instance.OnSeverMsg -= new SocketWrapper.SeverMsgDelegate(this.OnSeverMsg);
        base.OnDispose();
    }

    protected override void OnInitialize()
    {
        SocketWrapper.Instance.OnSeverMsg += new SocketWrapper.SeverMsgDelegate(this.OnSeverMsg);
        this.m_bIsInit = true;
    }

    private void OnSeverMsg(CsInfo pCsInfo)
    {
        // Messages are ignored until login data with a radar list exists.
        if ((LoginService.hasInstance && (LoginService.Instance.loginInfo != null)) && (LoginService.Instance.loginInfo.home_user_data.db_radar != null))
        {
            if (pCsInfo.cmd == CmdID.RspRadarInfoChange)
            {
                // A change reply with a non-zero result neither updates the list nor dispatches an
                // event.
                if (pCsInfo.result == 0)
                {
                    foreach (DBRadarInfo pDBRadarInfo in pCsInfo.ext_info1.rsp_radar_info_change.radar_info_list)
                    {
                        // Merge rules: an unknown entry is added unless its type is 0. A known
                        // entry with a non-zero type is replaced by remove-then-add, so it moves
                        // to the end. A known entry with type 0 is removed, and an unknown type-0
                        // entry is dropped.
                        DBRadarInfo pTarget = LoginService.Instance.loginInfo.home_user_data.db_radar.rader_list.Find((DBRadarInfo pInfo) => pInfo.inst_id == pDBRadarInfo.inst_id);
                        if (pTarget == null)
                        {
                            if (pDBRadarInfo.type != 0)
                            {
                                LoginService.Instance.loginInfo.home_user_data.db_radar.rader_list.Add(pDBRadarInfo);
                            }
                        }
                        else if (pDBRadarInfo.type != 0)
                        {
                            LoginService.Instance.loginInfo.home_user_data.db_radar.rader_list.Remove(pTarget);
                            LoginService.Instance.loginInfo.home_user_data.db_radar.rader_list.Add(pDBRadarInfo);
                        }
                        else
                        {
                            LoginService.Instance.loginInfo.home_user_data.db_radar.rader_list.Remove(pTarget);
                        }
                    }
                    // Dispatches the incoming change list with type-0 entries included, so open
                    // detail views can close themselves.
                    base.DispatchEvent("ON_RADAR_INFO_CHANGE", pCsInfo.ext_info1.rsp_radar_info_change.radar_info_list);
                }
            }
            else if (pCsInfo.cmd == CmdID.RspRadarDesc)
            {
                if (pCsInfo.result == 0)
                {
                    // The payload is the description reply; the failure event carries no data.
                    base.DispatchEvent("ON_GET_RADAR_DESC_SUCCESS", pCsInfo.ext_info1.rsp_radar_desc);
                }
                else
                {
                    base.DispatchEvent("ON_GET_RADAR_DESC_FAIL");
                }
            }
        }
    }
}
