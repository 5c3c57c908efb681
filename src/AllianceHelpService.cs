/*
 * Keeps the player's alliance help list in LoginService.loginInfo.union_data.help_list in step
 * with server speed-list-change messages, and dispatches events for the UI. It is a lazily created
 * singleton that subscribes to SocketWrapper server messages only if a login is present when it is
 * constructed. Requests for help and help given to others are sent through SocketWrapper. Each
 * request also starts an AllianceHelpServiceSim whose reply goes to the same onSeverMsg handler.
 * Helping another player's request for the first time adds the help_add_point parameter to the
 * player's alliance score, help score and the alliance's cash.
 */
using UnityEngine;
using data;
using System;
using System.Collections.Generic;

public class AllianceHelpService : TEventDispatcher {
	public const string ON_HELP_LIST_CHANGE = "ON_HELP_LIST_CHANGE";
    public const string ON_HELP_OTHER = "ON_HELP_OTHER";
    public const string ON_OTHER_HELP = "ON_OTHER_HELP";
    public const string ON_I_SEND_HELP_REQUIRE = "ON_I_SEND_HELP_REQUIRE";

    private static AllianceHelpService _instance;
    public AllianceHelpService() {
        // Without an active login no handler is registered. _instance is assigned only in the
        // instance getter and only while it is null, so the singleton does not subscribe later.
        if (LoginService.hasInstance && LoginService.Instance.loginInfo != null) {
            SocketWrapper.Instance.OnSeverMsg += onSeverMsg;
        }
    }
    public static bool hasInstance() {
        return _instance != null;
    }

    public static AllianceHelpService instance {
        get {
            if (_instance == null) {
                _instance = new AllianceHelpService();
            }
            return _instance;
        }
    }

    public uint reqRequireHelp(int type, int id) {
        CmdReqUnionNeedSpeed sendData = new CmdReqUnionNeedSpeed();
        sendData.type = type;
        sendData.id = id;
        data.CsInfo info = new data.CsInfo();
        info.cmd = data.CmdID.ReqUnionNeedSpeed;
        info.req_union_need_speed = sendData;
        //发送假数据
        new AllianceHelpServiceSim(onSeverMsg, info);

        return SocketWrapper.Instance.SendData(info);
    }

	public uint reqHelpAlliance(List<CSUnionSpeedInfo> helpArr) {
		// An empty list is rejected, and 0 is returned instead of a sequence number.
		if (helpArr.Count == 0) {
			DebugUtil.LogError("帮助的数组元素数量不能等于0");
			return 0;
		}
		CmdReqUnionSpeed sendData = new CmdReqUnionSpeed();
		helpArr.ForEach(p => {
			sendData.union_help_inst_list.Add(p);
        });
		data.CsInfo info = new data.CsInfo();
		info.cmd = data.CmdID.ReqUnionSpeed;
        info.req_union_speed = sendData;
        //发送假数据
        new AllianceHelpServiceSim(onSeverMsg, info);
		return SocketWrapper.Instance.SendData(info);
	}

	private void onSeverMsg(data.CsInfo info) {
		switch (info.cmd) {
		case data.CmdID.RspUnionSpeedListChange:
            bool isSelfHelp = false;
            bool isOtherHelp = false;
			// A non-zero result, or missing alliance data, drops the whole message and no events
			// are dispatched.
			if (info.result == 0 && LoginService.Instance.loginInfo.union_data != null) {
				for (int i = 0; i < info.rsp_union_speed_list_change.change_info_list.Count; i++) {
					UnionHelpInfo helpInfo = info.rsp_union_speed_list_change.change_info_list[i].helpInfo;
					// Entries are matched by inst, so index is the position of the local record
					// for the same request, or -1 if there is none.
					int index = LoginService.Instance.loginInfo.union_data.help_list.FindIndex(p => {
						return p.inst == helpInfo.inst;
					});

					UnionHelpInfo oldInfo = null;
					if (index >= 0) {
						oldInfo = LoginService.Instance.loginInfo.union_data.help_list[index];
                    }

                    // Type 1 adds or updates a request. Any other type removes the local record.
                    if (info.rsp_union_speed_list_change.change_info_list[i].type == 1) {
                        // True when the player is among the helpers now but was not in the stored
                        // record, meaning the player has just helped this request. A request with
                        // no local record never counts.
                        bool hasOnceAdd = helpInfo.uin_list.IndexOf(LoginService.Instance.userID) != -1 && oldInfo != null && oldInfo.uin_list.IndexOf(LoginService.Instance.userID) == -1;
						if (helpInfo.uin == LoginService.Instance.userID) {
							//帮助的是自己,超过1个人发应答
							if (helpInfo.uin_list.Count > 0) {
								isSelfHelp = true;
							}
						} else if (hasOnceAdd) {
							//帮助的不是自己，第一次帮助的时候，要增加发帮助应答
							LoginService.Instance.loginInfo.home_user_data.union_user_info.union_score += int.Parse(ParamConfProxy.instance.getParam("help_add_point"));
							LoginService.Instance.loginInfo.home_user_data.union_user_info.help_union_score += int.Parse(ParamConfProxy.instance.getParam("help_add_point"));
							LoginService.Instance.updateAlliacneUserData(LoginService.Instance.loginInfo.home_user_data.union_user_info);

							LoginService.Instance.loginInfo.union_data.union_cash += int.Parse(ParamConfProxy.instance.getParam("help_add_point"));
							LoginService.Instance.updateAlliacneHonorPoint(LoginService.Instance.loginInfo.union_data.union_cash);

							isOtherHelp = true;
						}

						// A request the player has just helped is removed rather than updated. Any
						// other request is replaced in place or appended.
						if (!hasOnceAdd) {
							if (index >= 0) {
								LoginService.Instance.loginInfo.union_data.help_list[index] = helpInfo;
							} else {
								LoginService.Instance.loginInfo.union_data.help_list.Add(helpInfo);
                                // ON_I_SEND_HELP_REQUIRE fires only for a newly appended request
                                // that belongs to the player.
                                if (helpInfo.uin == LoginService.Instance.userID) {
                                    dispatchEvent(ON_I_SEND_HELP_REQUIRE);
                                }
							}
						} else {
							//自己已经记录过一次帮助这个联盟的信息了，这里取消帮助导致的改变，就只删除记录就行了
							if (index >= 0) {
								LoginService.Instance.loginInfo.union_data.help_list.RemoveAt(index);
							}

						}
                    } else {
                        if (index >= 0) {
                            LoginService.Instance.loginInfo.union_data.help_list.RemoveAt(index);
                        }
                    }
				}
				// Fires once for each accepted message, even when its change list is empty.
				dispatchEvent(ON_HELP_LIST_CHANGE);

                if (info.rsp_union_speed_list_change.change_info_list.Count > 0) {
                    if (isOtherHelp) {
                        // Both events carry only the first change entry, even when several entries
                        // were processed.
                        dispatchEvent(ON_HELP_OTHER, info.rsp_union_speed_list_change.change_info_list[0].helpInfo);
                    }
                    if (isSelfHelp) {
                        dispatchEvent(ON_OTHER_HELP, info.rsp_union_speed_list_change.change_info_list[0].helpInfo);
                    }
                }
			}
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Counts the requests the player can still help: not the player's own, not already helped by
	/// the player, and not full. A request with max_num 20 and 20 helpers is excluded.
	/// </summary>
	public int needHelpNumWithoutSelf {
		get {
			if (!LoginService.hasInstance || LoginService.Instance.loginInfo == null) {
				return 0;
			}

			if (LoginService.Instance.loginInfo.union_data == null) {
				return 0;
			}
			return LoginService.Instance.loginInfo.union_data.help_list.FindAll(p => {
				if (p.uin == LoginService.Instance.userID) {
					return false;
				}

				if (p.uin_list.IndexOf(LoginService.Instance.userID) != -1) {
					return false;
				}

				if (p.uin_list.Count >= p.max_num) {
					return false;
				}
				return true;
			}).Count;
		}
	}

    /// <summary>
    /// Removes the record by reference and notifies listeners. union_data must be present.
    /// </summary>
    public void removeRecord(UnionHelpInfo data) {
        LoginService.Instance.loginInfo.union_data.help_list.Remove(data);
        dispatchEvent(ON_HELP_LIST_CHANGE);
    }
}
