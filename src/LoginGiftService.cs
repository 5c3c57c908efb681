/*
 * Singleton client for the daily login gift. OnInitialize subscribes to server messages and
 * OnDispose unsubscribes. GetLoginGift sends a claim request. A successful RspLoginGift reply
 * writes the new day count and claim flag into LoginService's cached login data, applies the
 * awards through HandleAwardListCommand, then dispatches the success event with the award list; a
 * failed reply dispatches the failure event.
 */
using UnityEngine;
using data;

public class LoginGiftService: TInstanceWithEventDispatcher<LoginGiftService>{
	public const string ON_GET_LOGIN_GIFT_SUCCESS = "ON_GET_LOGIN_GIFT_SUCCESS";
	public const string ON_GET_LOGIN_GIFT_FAIL = "ON_GET_LOGIN_GIFT_FAIL";
	
	public LoginGiftService(){
		Initialize();
	}
	
	/// <summary>
	/// Current login day from the cached login data, or 1 when LoginService has no instance.
	/// </summary>
	public int nLoginDays { 
		get{
			if (LoginService.hasInstance) {
				return LoginService.Instance.loginInfo.home_user_data.base_info.login_day;
			}
			return 1;
		}
	}

	/// <summary>
	/// True when the server flag is 1; with no LoginService, it reports the gift as already taken.
	/// </summary>
	public bool bIsGetTodayGift{
		get{
			if (LoginService.hasInstance) {
				return (LoginService.Instance.loginInfo.home_user_data.base_info.login_gift_flag == 1);
			}
			return true;
		}
	}
	
	protected override void OnInitialize() {
		SocketWrapper.Instance.OnSeverMsg += OnSeverMsg;	
		
		m_bIsInit = true;
	}
	
	protected override void OnDispose() {
		SocketWrapper.Instance.OnSeverMsg -= OnSeverMsg;	
		
		base.OnDispose();
	}
	
	private void OnSeverMsg(CsInfo pCsInfo){
		if(pCsInfo.cmd == CmdID.RspLoginGift){
			if(pCsInfo.result == 0){
				// Updating the cached data first makes nLoginDays and bIsGetTodayGift reflect the
				// claim before listeners run.
				LoginService.Instance.loginInfo.home_user_data.base_info.login_day = pCsInfo.ext_info1.rsp_login_gift.login_day;
				LoginService.Instance.loginInfo.home_user_data.base_info.login_gift_flag = pCsInfo.ext_info1.rsp_login_gift.login_gift_flag;
				
				new HandleAwardListCommand().excute(pCsInfo.ext_info1.rsp_login_gift.award_info);
				DispatchEvent(ON_GET_LOGIN_GIFT_SUCCESS,pCsInfo.ext_info1.rsp_login_gift.award_info);
			}else{
				DispatchEvent(ON_GET_LOGIN_GIFT_FAIL);
			}
		}
	}
	
	public uint GetLoginGift() {
		CsInfo pCsInfo = new CsInfo();
		pCsInfo.ext_info1 = new CsExtInfo1();
		pCsInfo.cmd = CmdID.ReqLoginGift;

		CmdReqLoginGift pCmdReqLoginGift = new CmdReqLoginGift();
		pCmdReqLoginGift.uin = LoginService.Instance.loginInfo.home_user_data.base_info.uin;

		pCsInfo.ext_info1.req_login_gift = pCmdReqLoginGift;
		return SocketWrapper.Instance.SendData(pCsInfo);
	}
}
