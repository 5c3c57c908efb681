/*
 * Singleton that turns RspNotice server messages into ON_RECEIVE_NOTICE events carrying a
 * filled-in OnlineNoticeVO. Initialization subscribes to server messages and initializes
 * MailSession; disposal undoes both.
 */
using System;
using UnityEngine;
using data;

public class OnlineNoticeService: TInstanceWithEventDispatcher<OnlineNoticeService>
{
	public const string ON_RECEIVE_NOTICE = "ON_RECEIVE_NOTICE";
		
	public OnlineNoticeService()
	{
	}

	protected override void OnInitialize(){
		SocketWrapper.Instance.OnSeverMsg += OnSeverMsg;	

		MailSession.GetInstance.Initialize();

		m_bIsInit = true;
	}
	
	protected override void OnDispose(){
		SocketWrapper.Instance.OnSeverMsg -= OnSeverMsg;

		MailSession.GetInstance.Dispose();

		base.OnDispose();
	}
	
	private void OnSeverMsg(data.CsInfo pCsInfo){
		if(pCsInfo.cmd == CmdID.RspNotice){
			if(pCsInfo.result == 0){
				// Replies with a non-zero result are ignored. An unknown id or a bad parameter
				// throws here, and the notice is only logged, not dispatched.
				try{
					OnlineNoticeVO pOnlineNoticeVO = OnlineNoticeConfProxy.GetInstance.GetOnlineNoticeVOByID(pCsInfo.ext_info1.rsp_notice.id);
					pOnlineNoticeVO.InitText (pCsInfo.ext_info1.rsp_notice.param);

					DispatchEvent(ON_RECEIVE_NOTICE, pOnlineNoticeVO);
				}catch(Exception ex){
					DebugUtil.Log(ex.Message);
				}
			}
		}
	}
}
