/*
 * Sends mute requests for a member or an alliance over the socket. On a successful reply it
 * toggles that ID in the union's refuse lists in loginInfo, then dispatches a change event. One
 * instance is created on first access and subscribes to server messages in its constructor.
 */
using System.Collections.Generic;
using data;

class AllianceBanService : TEventDispatcher {
	private static AllianceBanService _instance;
	public AllianceBanService()
	{
		SocketWrapper.Instance.OnSeverMsg += new SocketWrapper.SeverMsgDelegate(onSeverMsg);
	}

	public static AllianceBanService instance
	{
		get{
			if(_instance == null)
			{
				_instance = new AllianceBanService();
			}
			return _instance;
		}
	}

	public uint banUser(int userID)
	{
		CmdReqRefuseSpeak data = new CmdReqRefuseSpeak();
		// Type 2 targets a member, while banAlliance sends type 1. Both return the transaction
		// index from SendData.
		data.type = 2;
		data.id	= userID;
		CsInfo reqData = new CsInfo();
		reqData.cmd = CmdID.ReqRefuseSpeak;
		reqData.req_refuse_speak = data;
		return SocketWrapper.Instance.SendData(reqData);
	}

	public uint banAlliance(int userID)
	{
		CmdReqRefuseSpeak data = new CmdReqRefuseSpeak();
		data.type = 1;
		data.id	= userID;
		CsInfo reqData = new CsInfo();
		reqData.cmd = CmdID.ReqRefuseSpeak;
		reqData.req_refuse_speak = data;
		return SocketWrapper.Instance.SendData(reqData);
	}

	void onSeverMsg(CsInfo info)
	{
		switch (info.cmd)
		{
		case CmdID.RspRefuseSpeak:
			if (info.result == 0)
			{
				List<int> list = new List<int>();
				if(info.rsp_refuse_speak.type == 1){
					list = LoginService.Instance.loginInfo.union_data.refuse_union;
				}
				else{
					list = LoginService.Instance.loginInfo.union_data.refuse_member;
				}
				// The reply toggles the ID: an ID not yet in the list is added, and one already
				// there is removed. Type 1 uses refuse_union; any other type uses refuse_member.
				if(list.IndexOf(info.rsp_refuse_speak.id) == -1)
				{
					list.Add(info.rsp_refuse_speak.id);
				}
				else
				{
					list.Remove(info.rsp_refuse_speak.id);
				}
				if(info.rsp_refuse_speak.type == 1){
					dispatchEvent(ON_BAN_ALLIANCE_LIST_CHANGE);
				}else{
					dispatchEvent(ON_BAN_USER_LIST_CHANGE);
				}
			}
			break;
		}
	}

	public const string ON_BAN_USER_LIST_CHANGE = "ON_BAN_USER_LIST_CHANGE";
	public const string ON_BAN_ALLIANCE_LIST_CHANGE = "ON_BAN_ALLIANCE_LIST_CHANGE";

}
