// Stand-in for the game's server: the answers of the mail jobs.
using System;
using System.Collections.Generic;
using data;

namespace GameServer
{
	/// <summary>
	/// The mailbox: a page of a box, a report's content, sending a mail to a player or an alliance,
	/// and marking read, saving and deleting. A mail is numbered in its box from 1 (oldest) up; each
	/// change of a mailbox is told to its player with RspNoticeMailChange (the unread badges).
	/// </summary>
	internal partial class GameRequests
	{
		/// <summary>
		/// Mails in a page when the client asks for the newest ones (begin and end 0); MailSession's
		/// LoadMore asks for 5 older ones at a time.
		/// </summary>
		private const int MAIL_PAGE = 5;
		/// <summary>
		/// ReqSendMail.type of a mail to every member of an alliance (to_uin is then its union id).
		/// </summary>
		private const int MAIL_TO_UNION = 1;

		partial void addMailAnswers()
		{
			_answers[CmdID.ReqGetMailSimpleInfo] = reqGetMailSimpleInfo;
			_answers[CmdID.ReqGetMailDesc] = reqGetMailDesc;
			_answers[CmdID.ReqSendMail] = reqSendMail;
			_answers[CmdID.ReqMarkMail] = reqMarkMail;
			_answers[CmdID.ReqSaveMail] = reqSaveMail;
			_answers[CmdID.ReqDelMail] = reqDelMail;
		}

		/// <summary>
		/// begin 0 and end 0 ask for the newest MAIL_PAGE; otherwise the mails numbered end up to
		/// begin. The reply's begin is the lowest number sent, end the highest.
		/// </summary>
		private CsInfo reqGetMailSimpleInfo(FrameConnection c, CsInfo req)
		{
			CmdReqGetMailSimpleInfo r = req.ext_info != null ? req.ext_info.req_get_mail_simple_info : null;
			Player p = me(c, req);
			if (r == null || p == null)
			{
				return reply(CmdID.RspGetMailSimpleInfo, ResultCode.INVALID_REQUEST);
			}
			List<Mail> box = p.MailBox(r.type);
			int low;
			int high;
			if (r.begin <= 0 && r.end <= 0)
			{
				high = box.Count;
				low = Math.Max(1, high - MAIL_PAGE + 1);
			}
			else
			{
				high = Math.Min(box.Count, Math.Max(r.begin, r.end));
				low = Math.Max(1, Math.Min(r.begin, r.end));
			}
			CsInfo rsp = reply(CmdID.RspGetMailSimpleInfo);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_get_mail_simple_info = new CmdRspGetMailSimpleInfo();
			CmdRspGetMailSimpleInfo list = rsp.ext_info.rsp_get_mail_simple_info;
			for (int i = low; i <= high; i++)
			{
				list.maileInfo_list.Add(ProtoBuf.Serializer.DeepClone(box[i - 1].Info));
			}
			list.type = r.type;
			list.having_num = box.Count;
			list.begin = low;
			list.end = high;
			return rsp;
		}

		/// <summary>
		/// What a report opens with (index is the mail's inst_id); a player's mail has no more to it.
		/// </summary>
		private CsInfo reqGetMailDesc(FrameConnection c, CsInfo req)
		{
			CmdReqGetMailDesc r = req.ext_info != null ? req.ext_info.req_get_mail_desc : null;
			Player p = me(c, req);
			Mail m = r != null && p != null ? p.FindMail(r.index) : null;
			if (m == null || m.Desc == null)
			{
				return reply(CmdID.RspGetMailDesc, ResultCode.INVALID_REQUEST);
			}
			CsInfo rsp = reply(CmdID.RspGetMailDesc);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_get_mail_desc = new CmdRspGetMailDesc();
			rsp.ext_info.rsp_get_mail_desc.index = r.index;
			rsp.ext_info.rsp_get_mail_desc.type = r.type;
			rsp.ext_info.rsp_get_mail_desc.desc = m.Desc;
			return rsp;
		}

		/// <summary>
		/// Files the mail (params title and content, as MailVO reads them) in the inbox of the player
		/// to_uin, or of every member of the alliance to_uin; refused when there is no such recipient.
		/// </summary>
		private CsInfo reqSendMail(FrameConnection c, CsInfo req)
		{
			CmdReqSendMail r = req.ext_info != null ? req.ext_info.req_send_mail : null;
			Player p = me(c, req);
			if (r == null || p == null || string.IsNullOrEmpty(r.content))
			{
				return reply(CmdID.RspSendMail, ResultCode.INVALID_REQUEST);
			}
			List<Player> to = new List<Player>();
			foreach (Player other in _world.Players.Values)
			{
				if (r.type == MAIL_TO_UNION ? other.UnionId == r.to_uin && r.to_uin != 0 : other.Uin == r.to_uin)
				{
					to.Add(other);
				}
			}
			if (to.Count == 0)
			{
				return reply(CmdID.RspSendMail, ResultCode.NO_SUCH_ACCOUNT);
			}
			foreach (Player other in to)
			{
				Mail m = other.FileMail(Player.INBOX, p.Uin, 0, new string[] { r.title ?? string.Empty, r.content }, null);
				m.Info.bookmark_info.AddRange(r.bookmark_info);
				mailChanged(other);
			}
			CsInfo rsp = reply(CmdID.RspSendMail);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_send_mail = new CmdRspSendMail();
			rsp.ext_info.rsp_send_mail.to_uin = r.to_uin;
			rsp.ext_info.rsp_send_mail.from_uin = p.Uin;
			rsp.ext_info.rsp_send_mail.type = r.type;
			return rsp;
		}

		private CsInfo reqMarkMail(FrameConnection c, CsInfo req)
		{
			CmdReqMarkMail r = req.ext_info != null ? req.ext_info.req_mark_mail : null;
			Player p = me(c, req);
			if (r == null || p == null)
			{
				return reply(CmdID.RspMarkMail, ResultCode.INVALID_REQUEST);
			}
			CsInfo rsp = reply(CmdID.RspMarkMail);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_mark_mail = new CmdRspMarkMail();
			rsp.ext_info.rsp_mark_mail.type = r.type;
			foreach (int inst in r.index)
			{
				Mail m = p.FindMail(inst);
				if (m != null)
				{
					m.Info.read_flag = 1;
					rsp.ext_info.rsp_mark_mail.index.Add(inst);
				}
			}
			mailChanged(p);
			return rsp;
		}

		private CsInfo reqSaveMail(FrameConnection c, CsInfo req)
		{
			CmdReqSaveMail r = req.ext_info != null ? req.ext_info.req_save_mail : null;
			Player p = me(c, req);
			Mail m = r != null && p != null ? p.FindMail(r.index) : null;
			if (m == null)
			{
				return reply(CmdID.RspSaveMail, ResultCode.INVALID_REQUEST);
			}
			m.Info.save_flag = 1;
			m.Info.read_flag = 1;
			mailChanged(p);
			CsInfo rsp = reply(CmdID.RspSaveMail);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_save_mail = new CmdRspSaveMail();
			rsp.ext_info.rsp_save_mail.type = r.type;
			rsp.ext_info.rsp_save_mail.index = r.index;
			return rsp;
		}

		/// <summary>
		/// Deletes the listed mails of the box, or the whole box when the list is empty.
		/// </summary>
		private CsInfo reqDelMail(FrameConnection c, CsInfo req)
		{
			CmdReqDelMail r = req.ext_info != null ? req.ext_info.req_del_mail : null;
			Player p = me(c, req);
			if (r == null || p == null)
			{
				return reply(CmdID.RspDelMail, ResultCode.INVALID_REQUEST);
			}
			CsInfo rsp = reply(CmdID.RspDelMail);
			rsp.ext_info = new CsExtInfo();
			rsp.ext_info.rsp_del_mail = new CmdRspDelMail();
			rsp.ext_info.rsp_del_mail.type = r.type;
			foreach (Mail m in p.MailBox(r.type))
			{
				if (r.index.Count == 0 || r.index.Contains(m.Info.inst_id))
				{
					p.Mails.Remove(m);
					rsp.ext_info.rsp_del_mail.index.Add(m.Info.inst_id);
				}
			}
			rsp.ext_info.rsp_del_mail.having_num = p.MailBox(r.type).Count;
			mailChanged(p);
			return rsp;
		}

		/// <summary>
		/// Counts the player's mailbox again and tells its client (RspNoticeMailChange).
		/// </summary>
		private void mailChanged(Player p)
		{
			p.CountMail();
			CsInfo info = reply(CmdID.RspNoticeMailChange);
			info.ext_info = new CsExtInfo();
			info.ext_info.rsp_notice_mail_change = new CmdRspNoticeMailChange();
			info.ext_info.rsp_notice_mail_change.mail_info = ProtoBuf.Serializer.DeepClone(p.UserData.db_mail);
			notice(p.Uin, info);
		}
	}
}
