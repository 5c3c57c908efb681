/*
 * Lazily created singleton that sends name and picture change requests over SocketWrapper and
 * handles the server's replies. Each request returns the id that SendData gives back. On a reply
 * with result 0 it writes the new value into the login data, updates the item count in
 * PackService, and dispatches the matching change event. Any other result dispatches nothing.
 */
using System;
using data;

class UserService : TEventDispatcher
{
	private static UserService _instance;
	public const string ON_USER_NAME_CHANGE = "ON_USER_NAME_CHANGE";
	public const string ON_USER_ICON_CHANGE = "ON_USER_ICON_CHANGE";

	/// <summary>
	/// The server-message handler is added once, because Instance builds only one object.
	/// </summary>
	public UserService()
	{
		SocketWrapper.Instance.OnSeverMsg += onSeverMsg;
	}

	public static UserService Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = new UserService();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Lets callers check for the service without creating it and its socket subscription.
	/// </summary>
	public static bool hasInstance()
	{
		return _instance != null;
	}

	public uint reqChangeUserName(String name,int itemID)
	{
		CmdReqChangeUserName req = new CmdReqChangeUserName();
		req.item_id = itemID;
		req.name = name;
		CsInfo csInfo = new CsInfo();
		csInfo.cmd = CmdID.ReqChangeUserName;
		csInfo.ext_info1 = new CsExtInfo1();
		csInfo.ext_info1.req_change_user_name = req;
		return SocketWrapper.Instance.SendData(csInfo);
	}
	
	/// <summary>
	/// Puts the icon number and the item id into a picture-change request; ChoosePlayerIconView
	/// passes item id 0.
	/// </summary>
	public uint reqChangeUserIcon(int iconID,int itemID)
	{
		CmdReqChangeUserPic req = new CmdReqChangeUserPic();
		req.item_id = itemID;
		req.pic = iconID;
		CsInfo csInfo = new CsInfo();
		csInfo.cmd = CmdID.ReqChangeUserPic;
		csInfo.ext_info1 = new CsExtInfo1();
		csInfo.ext_info1.req_change_user_pic = req;
		return SocketWrapper.Instance.SendData(csInfo);
	}

	private void onSeverMsg(CsInfo info)
	{
		switch(info.cmd)
		{
		case CmdID.RspChangeUserName:
			if(info.result == 0)
			{
				LoginService.Instance.loginInfo.home_user_data.base_info.user_name = info.ext_info1.rsp_change_user_name.name;
				TInstanceWithEventDispatcher<PackService>.GetInstance.SetUserItemCount(info.ext_info1.rsp_change_user_name.item_id, info.ext_info1.rsp_change_user_name.item_num);
				dispatchEvent(ON_USER_NAME_CHANGE);
			}
			break;
		case CmdID.RspChangeUserPic:
			if(info.result == 0)
			{
				LoginService.Instance.loginInfo.home_user_data.base_info.user_pic = info.ext_info1.rsp_change_user_pic.pic;
				TInstanceWithEventDispatcher<PackService>.GetInstance.SetUserItemCount(info.ext_info1.rsp_change_user_pic.item_id, info.ext_info1.rsp_change_user_pic.item_num);
				dispatchEvent(ON_USER_ICON_CHANGE);
			}
			break;
		}
	}
}
