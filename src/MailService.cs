/*
 * Connects the mail screens to the game server. Each request method wraps one mail command in a
 * data.CsInfo, sends it through SocketWrapper and returns whatever SendData returns. OnSeverMsg
 * receives the replies and rebroadcasts them as the string events declared below. A caller must
 * add a listener for the matching success or fail event before sending, because results only
 * arrive through DispatchEvent. Server pushes of new mailbox status become MailEvent deltas and
 * also overwrite the status stored in LoginService, which the count getters read.
 */
using UnityEngine;
using System.Collections.Generic;
	
/// <summary>
/// Per-category change in unread mail between the stored and the newly pushed mailbox status; it is
/// negative when fewer mails are unread than before.
/// </summary>
public class MailEvent
{
	public int nNewc2cNum;
	public int nNewReportNum;
	public int nNewSelfNum;
}

public class MailService : TInstanceWithEventDispatcher<MailService>
{
	//----------------------------------
	// 成员变量
	//----------------------------------
	public const string ON_GET_MAIL_DESC_INFO_SUCCESS				= "ON_GET_MAIL_DESC_INFO_SUCCESS";
	public const string ON_GET_MAIL_DESC_INFO_FAIL					= "ON_GET_MAIL_DESC_INFO_FAIL";
	public const string ON_GET_MAIL_SIMPLE_INFO_SUCCESS				= "ON_GET_MAIL_SIMPLE_INFO_SUCCESS";
	public const string ON_GET_MAIL_SIMPLE_INFO_FAIL				= "ON_GET_MAIL_SIMPLE_INFO_FAIL";
	public const string ON_SEND_MAIL_SUCCESS						= "ON_SEND_MAIL_SUCCESS";
	public const string ON_SEND_MAIL_FAIL							= "ON_SEND_MAIL_FAIL";
	public const string ON_DELETE_MAIL_SUCCESS						= "ON_DELETE_MAIL_SUCCESS";
	public const string ON_DELETE_MAIL_FAIL							= "ON_DELETE_MAIL_FAIL";
	public const string ON_READ_MAIL_SUCCESS						= "ON_READ_MAIL_SUCCESS";
	public const string ON_READ_MAIL_FAIL							= "ON_READ_MAIL_FAIL";
	public const string ON_SAVE_MAIL_SUCCESS						= "ON_SAVE_MAIL_SUCCESS";
	public const string ON_SAVE_MAIL_FAIL							= "ON_SAVE_MAIL_FAIL";

	/// <summary>
	/// Raised with a MailEvent for every successful status push; the other events come in
	/// success/fail pairs, and the fail events carry no payload.
	/// </summary>
	public const string ON_MAIL_INFO_CHANGE							= "ON_MAIL_INFO_CHANGE";

	//-----------------------------------
	// 初始化
	//-----------------------------------
	protected override void OnInitialize()
	{
		// Only after this subscription can replies and pushes reach the events below; OnDispose
		// removes the same handler.
		SocketWrapper.Instance.OnSeverMsg		 	+= OnSeverMsg;

		MailSession.GetInstance.Initialize();

		m_bIsInit = true;
	}

	//-----------------------------------
	// 释放
	//-----------------------------------
	protected override void OnDispose()
	{
		// Unsubscribing first stops later socket messages from dispatching events while
		// MailSession shuts down.
		SocketWrapper.Instance.OnSeverMsg 			-= OnSeverMsg;

		MailSession.GetInstance.Dispose();

		base.OnDispose();

	}
	//-----------------------------------
	// 邮件消息处理函数
	//-----------------------------------
	private void OnSeverMsg(data.CsInfo pCsInfo)
	{
		// Routes each mail command ID to its event and ignores all other commands; a result of 0
		// means success.
		if(pCsInfo.cmd == data.CmdID.RspNoticeMailChange)
		{

			// A push with a non-zero result is dropped: no event is raised and the stored status
			// stays unchanged.
			if(pCsInfo.result == 0)
			{
				data.DBMail		pMailStatus		= pCsInfo.ext_info.rsp_notice_mail_change.mail_info;
				data.DBMail 	pOldDBMail		= LoginService.Instance.loginInfo.home_user_data.db_mail;
				
				MailEvent		pMailEvent = new MailEvent();
				// Unread is total_num minus recv_num, and each field holds new unread minus old
				// unread. Example: old c2c is 10 total with 8 received (2 unread), new is 13 with
				// 9 (4 unread), so nNewc2cNum is 2.
				pMailEvent.nNewc2cNum			= pMailStatus.c2c_info.total_num - pMailStatus.c2c_info.recv_num	- (pOldDBMail.c2c_info.total_num	- pOldDBMail.c2c_info.recv_num	);
				pMailEvent.nNewReportNum		= pMailStatus.report_info.total_num - pMailStatus.report_info.recv_num	- (pOldDBMail.report_info.total_num - pOldDBMail.report_info.recv_num	);
				pMailEvent.nNewSelfNum			= pMailStatus.self_info.total_num - pMailStatus.self_info.recv_num		- (pOldDBMail.self_info.total_num	- pOldDBMail.self_info.recv_num	);

				DebugUtil.Log("收件(Total : " + pMailStatus.c2c_info.total_num + " Recv : " + pMailStatus.c2c_info.recv_num + ")");
				DebugUtil.Log("报告(Total : " + pMailStatus.report_info.total_num + " Recv : " + pMailStatus.report_info.recv_num + ")");
				// The saved category is logged but has no field in MailEvent.
				DebugUtil.Log("收藏(Total : " + pMailStatus.save_info.total_num + " Recv : " + pMailStatus.save_info.recv_num + ")");
				DebugUtil.Log("日志(Total : " + pMailStatus.self_info.total_num + " Recv : " + pMailStatus.self_info.recv_num + ")");

				// The old status has to be read above before this overwrite, or every delta would
				// be zero; the count getters below read this stored copy.
				LoginService.Instance.loginInfo.home_user_data.db_mail = pCsInfo.ext_info.rsp_notice_mail_change.mail_info;

				DispatchEvent(ON_MAIL_INFO_CHANGE, pMailEvent);
				
			}
			
		}
		else if(pCsInfo.cmd == data.CmdID.RspGetMailSimpleInfo)
		{
			if(pCsInfo.result == 0)
			{
				DispatchEvent(ON_GET_MAIL_SIMPLE_INFO_SUCCESS, pCsInfo.ext_info.rsp_get_mail_simple_info);
			}
			else
			{
				DispatchEvent(ON_GET_MAIL_SIMPLE_INFO_FAIL);
			}
		}
		else if(pCsInfo.cmd == data.CmdID.RspSendMail)
		{
			if(pCsInfo.result == 0)
			{
				DispatchEvent(ON_SEND_MAIL_SUCCESS);
			}
			else
			{
				DispatchEvent(ON_SEND_MAIL_FAIL);
			}
		}
		else if(pCsInfo.cmd == data.CmdID.RspGetMailDesc)
		{
			// Only this reply checks ext_info and its sub-message for null, and it passes on just
			// the desc field, not the whole reply.
			if(pCsInfo.result == 0 && pCsInfo.ext_info != null && pCsInfo.ext_info.rsp_get_mail_desc != null)
			{
				DispatchEvent(ON_GET_MAIL_DESC_INFO_SUCCESS , pCsInfo.ext_info.rsp_get_mail_desc.desc);
			}
			else
			{
				DispatchEvent(ON_GET_MAIL_DESC_INFO_FAIL);
			}
		}
		else if(pCsInfo.cmd == data.CmdID.RspDelMail)
		{
			if(pCsInfo.result == 0)
			{
				DispatchEvent(ON_DELETE_MAIL_SUCCESS, pCsInfo.ext_info.rsp_del_mail);
				
			}
			else
			{
				DispatchEvent(ON_DELETE_MAIL_FAIL);
			}
		}
		else if(pCsInfo.cmd == data.CmdID.RspMarkMail)
		{
			if(pCsInfo.result == 0)
			{
				DispatchEvent(ON_READ_MAIL_SUCCESS, pCsInfo.ext_info.rsp_mark_mail);
			}
			else
			{
				DispatchEvent(ON_READ_MAIL_FAIL);
			}
		}
		else if(pCsInfo.cmd == data.CmdID.RspSaveMail)
		{
			if(pCsInfo.result == 0)
			{
				DispatchEvent(ON_SAVE_MAIL_SUCCESS, pCsInfo.ext_info.rsp_save_mail);
				
			}
			else
			{
				DispatchEvent(ON_SAVE_MAIL_FAIL);
			}
		}
	}

	/// <summary>
	/// Adds the unread counts of types 1, 2 and 4; type 3, the saved category, is left out.
	/// </summary>
	public int GetALLUnReadMailNum()
	{
		int nUnReadNum = 0;
		
		nUnReadNum += GetUnReadMailNumByType(1);
		nUnReadNum += GetUnReadMailNumByType(2);
		nUnReadNum += GetUnReadMailNumByType(4);
		
		return nUnReadNum;
	}
	/// <summary>
	/// Type 1 maps to c2c_info, 2 to report_info, 3 to save_info and 4 to self_info. The result is
	/// 0 when LoginService or its mailbox status is missing or nType is outside 1–4, and a negative
	/// difference is clamped to 0.
	/// </summary>
	public int GetUnReadMailNumByType(int nType)
	{
		int nUnRead = 0;
		if (LoginService.hasInstance && LoginService.Instance.loginInfo != null &&  LoginService.Instance.loginInfo.home_user_data.db_mail != null)
		{
			data.DBMail pMailStatus = LoginService.Instance.loginInfo.home_user_data.db_mail;
			
			switch (nType)
			{
			case 1:
				nUnRead = pMailStatus.c2c_info.total_num - pMailStatus.c2c_info.recv_num;
				break;
			case 2:
				nUnRead = pMailStatus.report_info.total_num - pMailStatus.report_info.recv_num;
				break;
			case 3:
				nUnRead = pMailStatus.save_info.total_num - pMailStatus.save_info.recv_num;
				break;
			case 4:
				nUnRead = pMailStatus.self_info.total_num - pMailStatus.self_info.recv_num;
				break;
			}
		}
		
		return nUnRead >= 0 ? nUnRead : 0;
	}
	
	/// <summary>
	/// Uses the same type mapping and the same zero result for missing data as
	/// GetUnReadMailNumByType, but returns total_num without clamping.
	/// </summary>
	public int GetTotalMailNumByType(int nType)
	{
		int nTotal = 0;
		
		if (LoginService.hasInstance && LoginService.Instance.loginInfo != null && LoginService.Instance.loginInfo.home_user_data.db_mail != null)
		{
			data.DBMail pMailStatus = LoginService.Instance.loginInfo.home_user_data.db_mail;
			
			switch(nType)
			{
			case 1:
				nTotal = pMailStatus.c2c_info.total_num;
				break;
			case 2:
				nTotal = pMailStatus.report_info.total_num;
				break;
			case 3:
				nTotal = pMailStatus.save_info.total_num;
				break;
			case 4:
				nTotal = pMailStatus.self_info.total_num;
				break;
			}
		}
		
		return nTotal;
	}

	//-----------------------------------
	// 获取邮件简要信息
	//-----------------------------------
	public uint GetMailSimpleInfoByType(int nType, int nStartIndex = 0, int nEndIndex = 0)
	{
		// Asks for the mail list of one type between begin and end, both 0 by default; the list
		// arrives with ON_GET_MAIL_SIMPLE_INFO_SUCCESS.
		data.CsInfo 									pCsInfo 						= new data.CsInfo();
		pCsInfo.ext_info 												= new data.CsExtInfo();
		pCsInfo.cmd 													= data.CmdID.ReqGetMailSimpleInfo;
		data.CmdReqGetMailSimpleInfo	pCmdReqGetMailSimpleInfo 		= new data.CmdReqGetMailSimpleInfo();
		
		pCmdReqGetMailSimpleInfo.type 									= nType;
		pCmdReqGetMailSimpleInfo.begin 									= nStartIndex;
		pCmdReqGetMailSimpleInfo.end 									= nEndIndex;
		pCsInfo.ext_info.req_get_mail_simple_info 						= pCmdReqGetMailSimpleInfo;
		
		return SocketWrapper.Instance.SendData(pCsInfo);
	}

	//-----------------------------------
	// 获取邮件详细信息
	//-----------------------------------
	public uint GetMailDescInfo(MailVO pMailVO)
	{
		// The description is looked up by nAttributeInfoID, not by the nInstID that the delete,
		// read and save requests send.
		return GetMailDescInfo(pMailVO.nAttributeInfoID, pMailVO.nType);
	}
	
	public uint GetMailDescInfo(int nID, int nType)
	{
		data.CsInfo 									pCsInfo 						= new data.CsInfo();
		pCsInfo.ext_info 												= new data.CsExtInfo();
		pCsInfo.cmd 													= data.CmdID.ReqGetMailDesc;
		data.CmdReqGetMailDesc			pCmdReqGetMailDesc 				= new data.CmdReqGetMailDesc();
		
		pCmdReqGetMailDesc.index 										= nID;
		pCmdReqGetMailDesc.type 										= nType;
		pCsInfo.ext_info.req_get_mail_desc 								= pCmdReqGetMailDesc;
		
		return SocketWrapper.Instance.SendData(pCsInfo);
	}

	//-----------------------------------
	// 发送邮件
	//-----------------------------------
	public uint SendMail(MailVO pMailVO, bool bIsToAlliance = false)
	{
		data.CsInfo 							pCsInfo 				= new data.CsInfo();
		pCsInfo.ext_info 												= new data.CsExtInfo();
		pCsInfo.cmd 													= data.CmdID.ReqSendMail;
		data.CmdReqSendMail				pCmdReqSendMail 				= new data.CmdReqSendMail();

		pCmdReqSendMail.to_uin 											= pMailVO.nUID_To;
		pCmdReqSendMail.from_uin 										= pMailVO.nUID_From;
		
		pCmdReqSendMail.content 										= pMailVO.strMessage;
		pCmdReqSendMail.title 											= pMailVO.strTitle;
		
		// Type 1 sends to the alliance and type 2 to the single player in to_uin.
		pCmdReqSendMail.type 											= bIsToAlliance == true ? 1 : 2;
		
		// Each attached map bookmark is converted with GetBookmarkInfo and added in list order; an
		// empty list attaches none.
		pMailVO.pMapMarkVOList.ForEach((pMapMarkVO)=>{
			
			pCmdReqSendMail.bookmark_info.Add(pMapMarkVO.GetBookmarkInfo());

		});
		
		pCsInfo.ext_info.req_send_mail 									= pCmdReqSendMail;
		
		return SocketWrapper.Instance.SendData(pCsInfo);
	}

	//-----------------------------------
	// 删除邮件
	//-----------------------------------
	public uint DeleteMail(int nInstID, int nType, int nUnReadNum)
	{
		List<int>				pInstIDList		= new List<int>();
		pInstIDList.Add(nInstID);

		return DeleteMail(pInstIDList, nType, nUnReadNum);
	}
	
	/// <summary>
	/// Every delete overload ends here. unread_num gives how many of the deleted mails were unread,
	/// and the MailVO overloads count it from bIsReaded.
	/// </summary>
	public uint DeleteMail(List<int> pInstIDList, int nType, int nUnReadNum)
	{
		data.CsInfo 							pCsInfo 		= new data.CsInfo();
		pCsInfo.ext_info 												= new data.CsExtInfo();
		pCsInfo.cmd 													= data.CmdID.ReqDelMail;
		data.CmdReqDelMail					pCmdReqDelMail 				= new data.CmdReqDelMail();
		
		pCmdReqDelMail.index.AddRange(pInstIDList);
		pCmdReqDelMail.type 											= nType;
		pCmdReqDelMail.unread_num 										= nUnReadNum;
		pCsInfo.ext_info.req_del_mail 									= pCmdReqDelMail;

		return SocketWrapper.Instance.SendData(pCsInfo);
	}
	
	public uint DeleteMail(MailVO pMailVO)
	{
		int nInstID				= pMailVO.nInstID;
		int nType				= pMailVO.nType;
		// An unread mail counts as 1 and a read one as 0.
		int nUnReadNum			= !pMailVO.bIsReaded ? 1 : 0;
		
		return DeleteMail(nInstID, nType, nUnReadNum);
	}
	
	public uint DeleteMail(List<MailVO> pMailVOList)
	{
		int 			nType			= 0;
		int				nUnReadNum		= 0;
		List<int>		pInstIDList		= new List<int>();
		
		// nType ends up as the last item's type, so a list with mixed types is sent under that one
		// type. An empty list sends type 0 with no indexes and an unread count of 0.
		foreach(MailVO pMailVO in pMailVOList)
		{
			nType					= pMailVO.nType;
			
			pInstIDList.Add(pMailVO.nInstID);
			
			if(!pMailVO.bIsReaded)
			{
				nUnReadNum++;
			}
		}
		return DeleteMail(pInstIDList, nType, nUnReadNum);
	}

	//-----------------------------------
	// 读取邮件
	//-----------------------------------
	public uint ReadMail(int nInstID, int nType)
	{
		List<int>				pInstIDList		= new List<int>();
		pInstIDList.Add(nInstID);
		
		return ReadMail(pInstIDList, nType);
	}
	
	/// <summary>
	/// Every read overload ends here; all listed indexes of the one nType are marked in a single
	/// request.
	/// </summary>
	public uint ReadMail(List<int> pInstIDList, int nType)
	{
		data.CsInfo 							pCsInfo 		= new data.CsInfo();
		pCsInfo.ext_info 												= new data.CsExtInfo();
		pCsInfo.cmd 													= data.CmdID.ReqMarkMail;
		data.CmdReqMarkMail				pCmdReqMarkMail 				= new data.CmdReqMarkMail();
		
		pCmdReqMarkMail.index.AddRange(pInstIDList);
		pCmdReqMarkMail.type 											= nType;
		pCsInfo.ext_info.req_mark_mail 									= pCmdReqMarkMail;
		
		return SocketWrapper.Instance.SendData(pCsInfo);
	}

	public uint ReadMail(MailVO pMailVO)
	{
		return ReadMail(pMailVO.nInstID, pMailVO.nType);
	}
	
	public uint ReadMail(List<MailVO> pMailVOList)
	{
		int 			nType			= 0;
		List<int>			pInstIDList		= new List<int>();
		
		// As in DeleteMail(List<MailVO>), the last item's type is used for all items; an empty
		// list sends type 0 and no indexes.
		foreach(MailVO pMailVO in pMailVOList)
		{
			nType					= pMailVO.nType;
			
			pInstIDList.Add(pMailVO.nInstID);
		}
		return ReadMail(pInstIDList, nType);
	}
	//-----------------------------------
	// 收藏邮件
	//-----------------------------------
	public uint SaveMail(int nInstID, int nType)
	{
		// Unlike delete and read, a save request carries only one mail.
		data.CsInfo 							pCsInfo 		= new data.CsInfo();
		pCsInfo.ext_info 												= new data.CsExtInfo();
		pCsInfo.cmd 													= data.CmdID.ReqSaveMail;
		data.CmdReqSaveMail				pCmdReqSaveMail 				= new data.CmdReqSaveMail();
		
		pCmdReqSaveMail.index 											= nInstID;
		pCmdReqSaveMail.type 											= nType;
		pCsInfo.ext_info.req_save_mail 									= pCmdReqSaveMail;
		
		return SocketWrapper.Instance.SendData(pCsInfo);
	}

	public uint SaveMail(MailVO pMailVO)
	{
		return SaveMail(pMailVO.nInstID, pMailVO.nType);
	}
}
