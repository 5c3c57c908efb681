/*
 * Singleton event dispatcher for the GM protocol. Its constructor subscribes to server messages,
 * so the first access to instance starts listening. reqGMList asks for the command list, and
 * reqGMContent sends one command as a token list. onSeverMsg turns the two replies into
 * GET_GM_INFO_* or RSP_GM_* events, applying a cash change locally before RSP_GM_SUCCESS.
 */
using UnityEngine;
using data;
using System.Collections.Generic;

public class GMService : TEventDispatcher
{
	public const string GET_GM_INFO_SUCCESS = "GET_GM_INFO_SUCCESS";
	public const string GET_GM_INFO_FAIL = "GET_GM_INFO_FAIL";
	
	public const string RSP_GM_SUCCESS = "RSP_GM_SUCCESS";
	public const string RSP_GM_FAIL = "RSP_GM_FAIL";

	private static GMService _instance;
	public static GMService instance {
		get {
			if (_instance == null) {
				_instance = new GMService();
			}
			return _instance;
		}
	}
	
	public static bool hasInstance() {
		return _instance == null ? false : true;
	}
	
	
	public GMService() {
		SocketWrapper.Instance.OnSeverMsg += onSeverMsg;
	}
	
	public uint reqGMList() {
		CsInfo csInfo = new CsInfo();
		csInfo.cmd = CmdID.ReqGetGmInfo;
		csInfo.ext_info1 = new CsExtInfo1();
		csInfo.ext_info1.req_get_gm_info = new CmdReqGetGmInfo();
		csInfo.ext_info1.req_get_gm_info.uin = LoginService.Instance.userID; 
		return SocketWrapper.Instance.SendData(csInfo);
	}
	
	public uint reqGMContent(List<string> list) {
		CsInfo csInfo = new CsInfo();
		csInfo.cmd = CmdID.ReqGM;
		csInfo.ext_info1 = new CsExtInfo1();
		csInfo.ext_info1.req_gm = new CmdReqGM();
		csInfo.ext_info1.req_gm.gm_info = new GMInfo();
		csInfo.ext_info1.req_gm.gm_info.gm_cmd.Clear();
		foreach(string cmd in list) {
			csInfo.ext_info1.req_gm.gm_info.gm_cmd.Add(cmd);
		}
		return SocketWrapper.Instance.SendData(csInfo);
	}
	
	void gmUpdate(GMInfo info) {
		// Switches on the first token of the command returned by the server. For "Add Cash", the
		// second token must be present and parse as an int; otherwise an exception is thrown
		// before RSP_GM_SUCCESS is dispatched. Other commands only raise the event.
		switch(info.gm_cmd[0]) {
		case "Add Cash":
			LoginService.Instance.updateCash(int.Parse(info.gm_cmd[1]));
			break;
		case "Add Exp":
			break;
		}
		dispatchEvent(RSP_GM_SUCCESS);
	}
	
	void onSeverMsg(CsInfo info) {
		switch(info.cmd) {
		case CmdID.RspGetGmInfo://rsp cur cmd list
			// A result of 0 means success. The success event carries the rsp_get_gm_info payload
			// that GMView passes to the alert.
			if(info.result == 0){
				dispatchEvent(GET_GM_INFO_SUCCESS,info.ext_info1.rsp_get_gm_info);
			}else{
				dispatchEvent(GET_GM_INFO_FAIL);
			}
			break;
		case CmdID.RspGM://rsp req gm
			if(info.result == 0){
				gmUpdate(info.ext_info1.rsp_gm.gm_info);
			}else{
				dispatchEvent(RSP_GM_FAIL);
			}
			break;
		}
	}
}
