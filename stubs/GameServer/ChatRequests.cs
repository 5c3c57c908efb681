// Stand-in for the game's server: the answers on the chat port.
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using chat;

namespace GameServer
{
	/// <summary>
	/// Answers the CSChatInfo requests of the chat port: ReqChat gets a page of a channel's lines,
	/// ReqChatSay stores the line and pushes RspNoticeChat to every chat client of that channel
	/// (the speaker too), ReqHeart is echoed. Chat type 1 is the world chat of the kingdom the
	/// request's param names (the player's own kingdom when 0); type 2 the player's alliance.
	/// </summary>
	internal class ChatRequests
	{
		/// <summary>
		/// Lines in a page when the client asks for the newest ones (begin and end 0); ChatService
		/// keeps 10.
		/// </summary>
		private const int PAGE = 10;
		private const int WORLD_CHAT = 1;
		private const int UNION_CHAT = 2;

		private readonly World _world;
		private readonly List<FrameConnection> _clients = new List<FrameConnection>();

		public ChatRequests(World world)
		{
			_world = world;
		}

		public void Join(FrameConnection c)
		{
			lock (_clients)
			{
				_clients.Add(c);
			}
		}

		public void Leave(FrameConnection c)
		{
			lock (_clients)
			{
				_clients.Remove(c);
			}
		}

		public void Handle(FrameConnection c, HeadStruct head, byte[] body)
		{
			CSChatInfo req;
			try
			{
				req = Serializer.Deserialize<CSChatInfo>(new MemoryStream(body));
			}
			catch (Exception e)
			{
				Server.Log("chat: unreadable frame " + head.frame_command + ": " + e.Message);
				c.Close();
				return;
			}
			if (req.id != 0)
			{
				c.Uin = req.id;
			}

			string line = "chat <- " + req.cmd + " (" + (int)req.cmd + ") uin " + req.id + " trans " + head.transaction_id;
			switch (req.cmd)
			{
				case ChatCmdID.ReqChat:
					Server.Log(line + " -> RspChat");
					send(c, page(c, req), head.transaction_id);
					break;
				case ChatCmdID.ReqChatSay:
					Server.Log(line + " -> RspNoticeChat");
					say(c, req, head.transaction_id);
					break;
				case ChatCmdID.ReqHeart:
					Server.Log(line + " -> ReqHeart");
					CSChatInfo rsp = new CSChatInfo();
					rsp.cmd = ChatCmdID.ReqHeart;
					rsp.req_heart = new CmdReqHeartBeat();
					rsp.req_heart.revert = (int)World.Now;
					send(c, rsp, head.transaction_id);
					break;
				default:
					Server.Log(line + ": not answered");
					break;
			}
		}

		/// <summary>
		/// The channel a chat type means for this player: its kingdom (or the param's) for world chat,
		/// its alliance for alliance chat.
		/// </summary>
		private int channel(FrameConnection c, int chatType, int param)
		{
			Player p = _world.FindPlayer(c.Uin);
			if (chatType == UNION_CHAT)
			{
				return p != null ? p.UnionId : 0;
			}
			if (param != 0 || p == null)
			{
				return param;
			}
			return p.BaseInfo.city_position.k;
		}

		/// <summary>
		/// Lines are numbered from 1 in their channel. begin 0 and end 0 ask for the newest PAGE;
		/// otherwise the lines numbered end+1 up to begin-1 (older than the oldest one shown, which
		/// is begin). end_index is the number before the first line sent, since the client numbers
		/// the lines end_index + 1, + 2 ...; is_end is 1 when no older line is left.
		/// </summary>
		private CSChatInfo page(FrameConnection c, CSChatInfo req)
		{
			CSChatInfo rsp = new CSChatInfo();
			rsp.cmd = ChatCmdID.RspChat;
			rsp.rsp_chat = new CmdRspChat();
			CmdReqChat r = req.req_chat;
			if (r == null)
			{
				rsp.result = ResultCode.INVALID_REQUEST;
				return rsp;
			}
			lock (_world)
			{
				List<ChatInfo> lines = _world.ChatLines(r.chat_type, channel(c, r.chat_type, r.param));
				int from;
				int to;
				if (r.begin_index <= 0 && r.end_index <= 0)
				{
					to = lines.Count;
					from = Math.Max(0, to - PAGE);
				}
				else
				{
					to = Math.Min(lines.Count, r.begin_index - 1);
					from = Math.Max(0, Math.Min(r.end_index, to));
				}
				for (int i = from; i < to; i++)
				{
					rsp.rsp_chat.chat_info.Add(copy(lines[i]));
				}
				rsp.rsp_chat.chat_type = r.chat_type;
				rsp.rsp_chat.begin_index = to;
				rsp.rsp_chat.end_index = from;
				rsp.rsp_chat.is_end = from == 0 ? 1 : 0;
				rsp.rsp_chat.param = r.param;
			}
			return rsp;
		}

		private void say(FrameConnection c, CSChatInfo req, uint transactionId)
		{
			CmdReqChatSay r = req.req_chatsay;
			if (r == null || string.IsNullOrEmpty(r.word))
			{
				return;
			}
			CSChatInfo notice = new CSChatInfo();
			notice.cmd = ChatCmdID.RspNoticeChat;
			notice.rsp_noticechat = new CmdRspNoticeChat();
			int channelId;
			lock (_world)
			{
				channelId = channel(c, r.chat_type, r.param);
				List<ChatInfo> lines = _world.ChatLines(r.chat_type, channelId);
				ChatInfo info = new ChatInfo();
				info.inst_id = lines.Count + 1;
				info.user = c.Uin;
				info.word = r.word;
				info.char_time = World.Now;
				info.union_nick_name = string.Empty;
				info.uer_name = string.Empty;
				info.user_pic = 1;
				Player p = _world.FindPlayer(c.Uin);
				if (p != null)
				{
					info.uer_name = p.BaseInfo.user_name;
					info.user_pic = p.BaseInfo.user_pic;
					info.vip = p.UserData.vip_info.vip_level;
					info.union_id = p.UnionId;
					info.k = p.BaseInfo.city_position.k;
				}
				lines.Add(info);
				notice.rsp_noticechat.chat_type = r.chat_type;
				notice.rsp_noticechat.chat_info = copy(info);
				notice.rsp_noticechat.param = r.param;
			}

			List<FrameConnection> clients;
			lock (_clients)
			{
				clients = new List<FrameConnection>(_clients);
			}
			foreach (FrameConnection other in clients)
			{
				if (other == c)
				{
					send(other, notice, transactionId);
				}
				else if (r.chat_type != UNION_CHAT || hearsUnion(other, channelId))
				{
					send(other, notice, 0);
				}
			}
		}

		private bool hearsUnion(FrameConnection c, int unionId)
		{
			Player p = _world.FindPlayer(c.Uin);
			return p != null && unionId != 0 && p.UnionId == unionId;
		}

		private static ChatInfo copy(ChatInfo info)
		{
			return Serializer.DeepClone(info);
		}

		private void send(FrameConnection c, CSChatInfo rsp, uint transactionId)
		{
			rsp.id = c.Uin;
			MemoryStream stream = new MemoryStream();
			Serializer.Serialize<CSChatInfo>(stream, rsp);
			HeadStruct h = new HeadStruct();
			h.frame_command = (uint)rsp.cmd;
			h.frame_id = (uint)c.Uin;
			h.transaction_id = transactionId;
			c.Send(h, stream.ToArray());
		}
	}
}
