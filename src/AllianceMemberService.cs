/*
 * Singleton that handles alliance member actions over the game socket. Request methods build a
 * CsInfo with the matching command, fill in the target member and payload, and return
 * SocketWrapper.SendData's result. Replies arrive through OnSeverMsg, which applies gift and
 * resource-help results to local state, shows a hint or alert, and dispatches success or fail
 * events. Query methods read the alliance member list kept in LoginService's login info, so they
 * reflect whatever that data holds at the time.
 */
using System;
using System.Collections.Generic;
using data;

public class AllianceMemberService : TInstanceWithEventDispatcher<AllianceMemberService> {
    /// <summary>
    /// Event names dispatched from OnSeverMsg. The gift success event carries the server's gift
    /// reply as its data, and the fail events carry no data.
    /// </summary>
    public const String ON_SEND_GIFT_SUCCESS = "ON_SEND_GIFT_SUCCESS";
    public const String ON_SEND_GIFT_FAIL = "ON_SEND_GIFT_FAIL";

    public const String ON_RESOURCE_HELP_SUCCESS = "ON_RESOURCE_HELP_SUCCESS";
    public const String ON_RESOURCE_HELP_FAIL = "ON_RESOURCE_HELP_FAIL";

    protected override void OnInitialize() {
        // Subscribes to server messages; OnDispose removes the same handler.
        SocketWrapper.Instance.OnSeverMsg += OnSeverMsg;
        m_bIsInit = true;
    }

    protected override void OnDispose() {
        SocketWrapper.Instance.OnSeverMsg -= OnSeverMsg;
        base.OnDispose();
    }

    private void OnSeverMsg(CsInfo pCsInfo) {
        // Replies are ignored while the player has no alliance data or no alliance user info, so
        // no hint, alert or event is raised then.
        if (LoginService.Instance.loginInfo.union_data == null ||
            LoginService.Instance.loginInfo.home_user_data.union_user_info == null) {
            return;
        }
        if (pCsInfo.cmd == CmdID.RspUnionSendGift) {
            if (pCsInfo.result == 0) {
                // The sender passes the reply's cash value to updateCash and gets a hint. The
                // receiver, checked separately below, gets one unit of the gifted item added to
                // the pack. When the player is neither sender nor receiver, no local state
                // changes, but the success event is still dispatched.
                if (pCsInfo.rsp_union_send_gift.from_id == LoginService.Instance.loginInfo.home_user_data.base_info.uin) {
                    LoginService.Instance.updateCash(pCsInfo.rsp_union_send_gift.cash);
                    GameHint.show(LM.getText("com@AllianceSendGiftSuccess"), null);
                }
                if (pCsInfo.rsp_union_send_gift.recive_id == LoginService.Instance.loginInfo.home_user_data.base_info.uin) {
                    PackService.GetInstance.AddUserItem(pCsInfo.rsp_union_send_gift.item_id, 1);
                    GameHint.show(LM.getText("com@AllianceReciveGiftSuccess"), null);
                }
                DispatchEvent(ON_SEND_GIFT_SUCCESS,pCsInfo.rsp_union_send_gift);
            } else {
                Alert.Show(null, LM.getText("com@AllianceSendGiftFail"));
                DispatchEvent(ON_SEND_GIFT_FAIL);
            }
        } else if (pCsInfo.cmd == CmdID.RspUnionSourceHelp) {
            if (pCsInfo.result == 0) {
                // Hands the reply's source change info to HandleSourceChangeInfoCommand before
                // showing the hint and dispatching the event.
                new HandleSourceChangeInfoCommand().excute(pCsInfo.ext_info.rsp_union_source_help.source_change_info);
                GameHint.show(LM.getText("com@AllianceResourceHelpSuccess"), null);
                DispatchEvent(ON_RESOURCE_HELP_SUCCESS);
            } else {
                Alert.Show(null, LM.getText("com@AllianceResourceHelpFail"));
                DispatchEvent(ON_RESOURCE_HELP_FAIL);
            }
        }
    }

    public int GetMyAlliancePoint() {
        return LoginService.Instance.loginInfo.home_user_data.union_user_info.union_score;
    }

    public DBUnionUser GetMyAllianceUser() {
        return GetAllianceUserDataByID(LoginService.Instance.loginInfo.home_user_data.base_info.uin);
    }

    public DBUnionUserData GetMyAllianceUserData() {
        return LoginService.Instance.loginInfo.home_user_data.union_user_info;
    }

    public DBUnionUser GetAllianceUserDataByID(int nID) {
        // List.Find returns null when no member has that ID.
        DBUnionUser tDBUnionUser = LoginService.Instance.loginInfo.union_data.user_list.Find(delegate (DBUnionUser pData) {
            return pData.user_id == nID;
        });
        return tDBUnionUser;
    }

    public List<DBUnionUser> GetAllianceUserDataListByIDs(List<int> pIDList) {
        List<DBUnionUser> tDBUnionUsers = new List<DBUnionUser>();
        // The result follows user_list order, not pIDList order, and an ID repeated in pIDList
        // still yields one entry; each member costs a linear IndexOf scan.
        tDBUnionUsers.AddRange(LoginService.Instance.loginInfo.union_data.user_list.FindAll(delegate (DBUnionUser pData) {
            return pIDList.IndexOf(pData.user_id) != -1;
        }));
        return tDBUnionUsers;
    }

    public List<DBUnionUser> GetAllianceUserDataListByLevel(int nLevel) {
        List<DBUnionUser> tDBUnionUsers = AllianceMemberService.GetInstance.GetALLAllianceUserDataList().FindAll(delegate (DBUnionUser pData) {
            return pData.user_level == nLevel;
        });
        return tDBUnionUsers;
    }

    public List<List<DBUnionUser>> GetAllianceUserDataListWithLevel() {
        List<List<DBUnionUser>> tLists = new List<List<DBUnionUser>>();
        // Builds exactly five lists for ranks 5 down to 1, so index 0 holds rank 5 members. A rank
        // with no members still gets an empty list, and ranks outside 1 to 5 appear in none.
        for (int i = 5; i > 0; i--) {
            tLists.Add(this.GetAllianceUserDataListByLevel(i));
        }
        return tLists;
    }

    public List<DBUnionUser> GetALLAllianceUserDataList() {
        // Returns the stored list itself, not a copy, so changes made by callers alter the login
        // data.
        return LoginService.Instance.loginInfo.union_data.user_list;
    }

    public uint SendGift(int nID, int nProductID) {
        CsInfo tCsInfo = new CsInfo();
        tCsInfo.cmd = CmdID.ReqUnionSendGift;
        tCsInfo.req_union_send_gift = new CmdReqUnionSendGift();
        tCsInfo.req_union_send_gift.user = nID;
        tCsInfo.req_union_send_gift.item_id = nProductID;
        return SocketWrapper.Instance.SendData(tCsInfo);
    }

    /// <summary>
    /// Same request as the ID overload, built from the member's user ID and the shop item's product
    /// ID.
    /// </summary>
    public uint SendGift(DBUnionUser pDBUnionUser, ShopItemVO pShopItemVO) {
        CsInfo tCsInfo = new CsInfo();
        tCsInfo.cmd = CmdID.ReqUnionSendGift;
        tCsInfo.req_union_send_gift = new CmdReqUnionSendGift();
        tCsInfo.req_union_send_gift.user = pDBUnionUser.user_id;
        tCsInfo.req_union_send_gift.item_id = pShopItemVO.nProductID;
        return SocketWrapper.Instance.SendData(tCsInfo);
    }

    public uint ChengeAuthority(int nID, int nLevel) {
        CsInfo tCsInfo = new CsInfo();
        tCsInfo.cmd = CmdID.ReqUnionChangeLevel;
        tCsInfo.req_union_change_level = new CmdReqUnionChangeLevel();
        tCsInfo.req_union_change_level.user = nID;
        tCsInfo.req_union_change_level.level = nLevel;
        // The hint with the member's name and the new rank's label and icon appears when the
        // request is sent, before any server reply. It is skipped when no user info is returned.
        UserSimpleInfo tUserSimpleInfo = AllianceCreateAndJoinService.instance.getUserSimpleInfoByID(nID, true);
        if (tUserSimpleInfo != null) {
            GameHint.show(LM.getText("com@AllianceAuthorityChange", tUserSimpleInfo.name, LM.getText("AllianceAuthorityChangeView@Text_" + nLevel)), TResources.loadSprite("icon/alliance/allianceLevel/" + nLevel, "png"));
        }
        return SocketWrapper.Instance.SendData(tCsInfo);
    }

    public uint ChengeAuthority(DBUnionUser pDBUnionUser, int nLevel) {
        return ChengeAuthority(pDBUnionUser.user_id, nLevel);
    }

    public uint BanishMember(int nID, String strMessage) {
        CsInfo tCsInfo = new CsInfo();
        tCsInfo.cmd = CmdID.ReqKickMember;
        tCsInfo.req_kick_member = new CmdReqKickMember();
        tCsInfo.req_kick_member.kick_user = nID;
        tCsInfo.req_kick_member.reason = strMessage;
        return SocketWrapper.Instance.SendData(tCsInfo);
    }

    /// <summary>
    /// Builds the same kick request as the ID overload; the reason text goes to the server
    /// unchanged.
    /// </summary>
    public uint BanishMember(DBUnionUser pDBUnionUser, String strMessage) {
        CsInfo tCsInfo = new CsInfo();
        tCsInfo.cmd = CmdID.ReqKickMember;
        tCsInfo.req_kick_member = new CmdReqKickMember();
        tCsInfo.req_kick_member.kick_user = pDBUnionUser.user_id;
        tCsInfo.req_kick_member.reason = strMessage;
        return SocketWrapper.Instance.SendData(tCsInfo);
    }

    /// <summary>
    /// The five amounts map to source1 through source5. Each long is cast to int, which in the
    /// default unchecked context keeps only the low 32 bits, so 3000000000 becomes -1294967296.
    /// </summary>
    public uint ResourceHelp(int nID, long lResource1, long lResource2, long lResource3, long lResource4, long lResource5) {
        CsInfo tCsInfo = new CsInfo();
        tCsInfo.ext_info = new CsExtInfo();
        tCsInfo.cmd = CmdID.ReqUnionSourceHelp;
        tCsInfo.ext_info.req_union_source_help = new CmdReqUnionSourceHelp();
        tCsInfo.ext_info.req_union_source_help.help_user = nID;
        tCsInfo.ext_info.req_union_source_help.source1 = (int)lResource1;
        tCsInfo.ext_info.req_union_source_help.source2 = (int)lResource2;
        tCsInfo.ext_info.req_union_source_help.source3 = (int)lResource3;
        tCsInfo.ext_info.req_union_source_help.source4 = (int)lResource4;
        tCsInfo.ext_info.req_union_source_help.source5 = (int)lResource5;
        return SocketWrapper.Instance.SendData(tCsInfo);
    }

    /// <summary>
    /// The array needs at least five entries, read at indexes 0 to 4; a shorter array throws
    /// IndexOutOfRangeException and extra entries are ignored.
    /// </summary>
    public uint ResourceHelp(DBUnionUser pDBUnionUser, long[] arrResource) {
        CsInfo tCsInfo = new CsInfo();
        tCsInfo.ext_info = new CsExtInfo();
        tCsInfo.cmd = CmdID.ReqUnionSourceHelp;
        tCsInfo.ext_info.req_union_source_help = new CmdReqUnionSourceHelp();
        tCsInfo.ext_info.req_union_source_help.help_user = pDBUnionUser.user_id;
        tCsInfo.ext_info.req_union_source_help.source1 = (int)arrResource[0];
        tCsInfo.ext_info.req_union_source_help.source2 = (int)arrResource[1];
        tCsInfo.ext_info.req_union_source_help.source3 = (int)arrResource[2];
        tCsInfo.ext_info.req_union_source_help.source4 = (int)arrResource[3];
        tCsInfo.ext_info.req_union_source_help.source5 = (int)arrResource[4];
        return SocketWrapper.Instance.SendData(tCsInfo);
    }
}
