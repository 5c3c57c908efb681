/*
 * Keeps a small in-memory cache of world and union chat messages and keeps it in sync with the
 * chat socket. Replies to history requests are sorted, numbered, merged without duplicates and cut
 * down to the newest ten, then re-dispatched as ON_GET_CHAT_RECORD. Single new messages are
 * appended and dispatched as ON_GET_NEW_TALK. Local notices are dispatched the same way, so
 * listeners handle them exactly like server messages. Views read the lists through getChatList and
 * request history or send text through reqChatRecord and reqSendMsg.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.translate;
using UnityEngine;
public class ChatService : TEventDispatcher
{
    public const string ON_GET_CHAT_RECORD = "ON_REQ_CHAT_RECORD";    
    public const string ON_GET_NEW_TALK = "ON_GET_NEW_TALK";
    private static ChatService _instance;

    /// <summary>
    /// Private state is reachable only through the lazy instance property, so these socket
    /// subscriptions are made once, the first time instance is read.
    /// </summary>
    public ChatService()
    {

        SocketWrapperChat.Instance.OnSeverMsg += new SocketWrapperChat.SeverMsgDelegate(onSeverMsg);
        SocketWrapperChat.Instance.OnConnectSucess += new SocketWrapper.NoParamDelegate(OnConnectSucess);
    }



    /// <summary>
    /// Cache for chat type 1. It is kept in ascending char_time order and holds at most 10 entries
    /// after every update.
    /// </summary>
    private List<chat.ChatInfo> _worldChatList = new List<chat.ChatInfo>();

    private List<chat.ChatInfo> _unionChatList = new List<chat.ChatInfo>();    

    /// <summary>
    /// Only type 1 selects the world list; any other value, including 0 or 3, returns the union
    /// list.
    /// </summary>
    public List<chat.ChatInfo> getChatList(int type) 
    {
        if (type == 1)
        {
            return _worldChatList;
        }

        return _unionChatList;
    }

    /// <summary>
    /// inst_id of the oldest cached record once the server reports the history is exhausted; -1
    /// means not yet known. ChatView compares it with its first entry to hide the "more" button.
    /// </summary>
    public int endDex = -1;
    public static ChatService instance {

        get
        {
            if(_instance == null)
            {
                _instance = new ChatService();
            }

            return _instance;
        }
    }
    public static bool hasInstance()
    {
        return _instance != null;
    }
    /// <summary>
    /// New list objects are created rather than the old ones being cleared, so a list a view got
    /// earlier from getChatList keeps its old contents.
    /// </summary>
    private void OnConnectSucess()
    {
        _worldChatList = new List<chat.ChatInfo>();
        _unionChatList = new List<chat.ChatInfo>();        
    }
    /// <summary>
    /// Only types 1 and 2 are refetched; any other type just resets endDex. The request with 0,0
    /// also clears the list inside reqChatRecord.
    /// </summary>
    public void reset(int chatType)
    {
        if (chatType == 1)
        {
            _worldChatList = new List<chat.ChatInfo>();
            instance.reqChatRecord(chatType, 0, 0, (int)LoginService.Instance.userPosition.k);
        }
        else if (chatType == 2) 
        {
            _unionChatList = new List<chat.ChatInfo>();
            instance.reqChatRecord(chatType, 0, 0, (int)LoginService.Instance.userPosition.k);
        }
        endDex = -1;
    }
    /// <summary>
    /// Replies with a non-zero result and any other command id are ignored without dispatching
    /// anything.
    /// </summary>
    private void onSeverMsg(chat.CSChatInfo info)
    {
        switch ((int)info.cmd)
        {
            case (int)chat.ChatCmdID.RspChat:
                {
                    if (info.result == 0)
                    {
                        var list = info.rsp_chat.chat_type == 1 ? _worldChatList : _unionChatList;
                        List<chat.ChatInfo> recordList = info.rsp_chat.chat_info;
                        recordList.Sort((chat.ChatInfo p1, chat.ChatInfo p2) => {

                            // Gives -1 when p1 is earlier, 1 when later and 0 when equal, so the
                            // sort is oldest first.
                            return p1.char_time >= p2.char_time ? p1.char_time <= p2.char_time ? 0 : 1 : -1;
                        });
                        for (int i = 0; i < recordList.Count; i++)
                        {
                            // Numbers the batch after the server's end_index, e.g. end_index 20
                            // with three records gives inst_id 21, 22, 23, oldest first.
                            recordList[i].inst_id = info.rsp_chat.end_index + i + 1;
                        }
                        // Duplicates are detected by user and char_time, so a record already
                        // cached is skipped even if its new inst_id differs.
                        info.rsp_chat.chat_info.ForEach(p =>
                        {
                            if (!haveChatInfo(p, list))
                            {
                                list.Add(p);
                            }
                        });
                        list.Sort((chat.ChatInfo p1, chat.ChatInfo p2) =>
                        {
                            return p1.char_time >= p2.char_time ? p1.char_time <= p2.char_time ? 0 : 1 : -1;
                        });
                        if (list.Count > 10)
                        {
                            // Keeps only the newest ten, e.g. 13 entries removes the first 3
                            // (oldest).
                            list.RemoveRange(0, list.Count - 10);
                        }
                        // Read after trimming, so endDex is the oldest kept entry, not the oldest
                        // record the server sent.
                        if(info.rsp_chat.is_end == 1 && list.Count > 0)
                        {
                            endDex = list[0].inst_id;
                        }
                        // Translation is requested for each word here; the callback only logs the
                        // result and nothing is stored in this class.
                        info.rsp_chat.chat_info.ForEach(new Action<chat.ChatInfo>((pInfo) => // 加载翻译信息
                        {
                            TInstance<TranslateManager>.GetInstance.Translate(pInfo.word, new TranslateRequest.LoadCompleteDelegate((pParam) => {
                                DebugUtil.Log(pParam.strTranslation);
                            }));
                        }));

                        // Listeners receive the whole server batch, including records that were
                        // duplicates and not cached.
                        dispatchEvent(ChatService.ON_GET_CHAT_RECORD, info.rsp_chat);

                    }
                } break;
            case (int)chat.ChatCmdID.RspNoticeChat:
                {
                    if (info.result == 0)
                    {
                        var list = info.rsp_noticechat.chat_type == 1 ? _worldChatList : _unionChatList;
                        // The id is set before the duplicate check, e.g. a cache ending at inst_id
                        // 7 gives the notice 8 even if it is then not added.
                        info.rsp_noticechat.chat_info.inst_id = list.Count <= 0 ? 0 :
                            list[list.Count - 1].inst_id + 1;

                        if (!haveChatInfo(info.rsp_noticechat.chat_info, list))
                        {
                            list.Add(info.rsp_noticechat.chat_info);
                        }
                        if (list.Count > 10)
                        {
                            list.RemoveRange(0, list.Count - 10);
                        }

                        // 加载翻译信息
                        TInstance<TranslateManager>.GetInstance.Translate(info.rsp_noticechat.chat_info.word, new TranslateRequest.LoadCompleteDelegate((pParam) => {
                            DebugUtil.Log(pParam.strTranslation);
                        }));

                        dispatchEvent(ChatService.ON_GET_NEW_TALK, info.rsp_noticechat);
                    }
                } break;
        }
    }
    /// <summary>
    /// A match needs the same user and the same char_time; the text is not compared.
    /// </summary>
    private bool haveChatInfo(chat.ChatInfo info, List<chat.ChatInfo> list)
    {
        return list.Find(p =>
        {
            return info.user == p.user && info.char_time == p.char_time;
        }) != null;
    }
    /// <summary>
    /// Adds a message that exists only on this client; nothing is sent to the server.
    /// </summary>
    public void insertLocalMsg(int type, string name, string msg)
    {
        var list = type == 1 ? _worldChatList : _unionChatList;
        chat.ChatInfo chatInfo = new chat.ChatInfo();
        chatInfo.inst_id = list.Count <= 0 ? 0 :
           list[list.Count - 1].inst_id + 1;
        chatInfo.uer_name = name;
        chatInfo.word = msg;
        // serverTime minus one gives it a timestamp just before now. user 0 makes MyChatRender
        // ignore clicks on it.
        chatInfo.char_time = (uint)(LoginService.Instance.serverTime -1);
        chatInfo.union_nick_name = string.Empty;
        chatInfo.vip = 0;
        chatInfo.user_pic = 1;
        chatInfo.user = 0;

        // Wrapped like a server notice so ON_GET_NEW_TALK listeners need no separate path for
        // local messages.
        chat.CmdRspNoticeChat model = new chat.CmdRspNoticeChat();
        model.chat_type = type;
        model.chat_info = chatInfo;
        // Appended without a duplicate check and without re-sorting.
        list.Add(chatInfo);

        if (list.Count > 10)
        {
            list.RemoveRange(0, list.Count - 10);
        }
        dispatchEvent(ChatService.ON_GET_NEW_TALK, model);
    }
    /// <summary>
    /// begin_index is the starting inst_id and end_index the lower bound; ChatView asks for (25,
    /// 15) to get ten older records before 25.
    /// </summary>
    public uint reqChatRecord(int type, int from, int to, int param = 0)
    {
        chat.CSChatInfo info = new chat.CSChatInfo();
        info.cmd = chat.ChatCmdID.ReqChat;
        info.req_chat = new chat.CmdReqChat();
        info.req_chat.begin_index = from;
        info.req_chat.end_index = to;
        info.req_chat.chat_type = type;
        info.req_chat.param = param;
        // from and to both 0 mean a fresh load, so the cache is emptied before the reply refills
        // it.
        if (from == 0 && to == 0)
        {
            getChatList(type).Clear();
        }
        // Returns whatever SendData returns; the cache is not touched until the reply arrives in
        // onSeverMsg.
        return SocketWrapperChat.Instance.SendData(info);
    }


    /// <summary>
    /// Only sends the text; the local lists are not changed here.
    /// </summary>
    public void reqSendMsg(int type, string msg, int param = 0)
    {
        chat.CSChatInfo info = new chat.CSChatInfo();
        info.cmd = chat.ChatCmdID.ReqChatSay;
        info.req_chatsay = new chat.CmdReqChatSay();
        info.req_chatsay.chat_type = type;
        info.req_chatsay.word = msg;
        info.req_chatsay.param = param;
        SocketWrapperChat.Instance.SendData(info);
    }
}
