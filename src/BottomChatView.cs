/*
 * Shows the newest one or two messages of one chat list in a two-line preview and keeps it
 * current. Start registers listeners on the chat, alliance and translation services, sizes the
 * layout to the screen and draws the current state. onGetNewTalk reads the list chosen by chatType
 * and fills _txt1 and _txt2 through GetTextWithName. When translation is enabled, each line is
 * later overwritten by its translation callback. OnDestroy removes listeners, guarded by each
 * service's has-instance check.
 */
using chat;
using Assets.Scripts.translate;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/**
 * 左下角聊天预览
 * */
public class BottomChatView : MonoBehaviour
{
    private Text _txt1;
    private Text _txt2;
    /// <summary>
    /// ALLIAECE reads chat list 2 and any other value reads list 1; only ALLIAECE lets leaving the
    /// alliance clear the text.
    /// </summary>
    public ChatType chatType;

    void Start()
    {
        ChatService.instance.addEventListener("ON_GET_NEW_TALK", onGetNewTalkAndPlaySound);
        ChatService.instance.addEventListener("ON_GET_NEW_TALK", onGetNewTalk);
        ChatService.instance.addEventListener("ON_REQ_CHAT_RECORD", onGetNewTalk);

        _txt1 = transform.Find("txt1").GetComponent<Text>();
        _txt2 = transform.Find("txt2").GetComponent<Text>();
        var canvas = GetComponentInParent<Canvas>();
        // The base width grows or shrinks by how far the canvas width differs from the standard
        // width. For example, a canvas 100 units wider than standard gives a preferred width of
        // 650.
        float addWid = 550;
        addWid += Screen.width / canvas.scaleFactor - GameConfig.STANDARD_RESOLUTION.x;
        var le = GetComponent<LayoutElement>();
        le.preferredWidth = addWid;
        // Draws the existing history at once, because the listeners only fire on later changes.
        onGetNewTalk(null);
        AllianceCreateAndJoinService.instance.addEventListener("ON_LEAVE_ALLIANCE", onLeaveAlliance);
        TranslateService.GetInstance.AddEventListener("ON_TRANSLATE_SETTING_CHANGE", NeedRefreshView);
    }

    void onLeaveAlliance(TEvent e)
    {
        // Only the alliance preview is emptied, since the other list stays valid after leaving.
        if (chatType == ChatType.ALLIAECE)
        {
            _txt1.text = _txt2.text = string.Empty;
        }
    }

    private void NeedRefreshView(TEvent pTEvent)
    {
        onGetNewTalk(null);
    }

    void onGetNewTalkAndPlaySound(TEvent e)
    {
    }

    void onGetNewTalk(TEvent e)
    {
        List<ChatInfo> t_list_chat_info;
        if (chatType == ChatType.ALLIAECE)
            t_list_chat_info = ChatService.instance.getChatList(2);
        else
            t_list_chat_info = ChatService.instance.getChatList(1);

        // A single message goes on the first line and the second line is cleared; index Count - 1
        // is 0 here.
        if (t_list_chat_info.Count == 1)
        {
            ChatInfo info = t_list_chat_info[t_list_chat_info.Count - 1];
            _txt1.text = GetTextWithName(info);
            if (LocalizationConfProxy.GetInstance.IsTranslateEnable())
            {
                // The untranslated line shows first. The callback captures info, so a late reply
                // rewrites the line with the message it was asked for.
                TranslateManager.GetInstance.Translate(info.word, (TranslateVO pVO) =>
                {
                    _txt1.text = GetTextWithName(info, pVO.strTranslation);
                }, null, 2, null);
            }
            _txt2.text = string.Empty;
        }
        else if (t_list_chat_info.Count >= 2)
        {
            // The two newest messages are shown with the older one on top and the newest on the
            // second line.
            ChatInfo info1 = t_list_chat_info[t_list_chat_info.Count - 2];
            ChatInfo info2 = t_list_chat_info[t_list_chat_info.Count - 1];
            _txt1.text = GetTextWithName(info1);
            _txt2.text = GetTextWithName(info2);
            if (LocalizationConfProxy.GetInstance.IsTranslateEnable())
            {
                TranslateManager.GetInstance.Translate(info1.word, (TranslateVO pVO) =>
                {
                    _txt1.text = GetTextWithName(info1, pVO.strTranslation);
                }, null, 2, null);
                TranslateManager.GetInstance.Translate(info2.word, (TranslateVO pVO) =>
                {
                    _txt2.text = GetTextWithName(info2, pVO.strTranslation);
                }, null, 2, null);
            }
        }
        else
        {
            // An empty list clears both lines.
            _txt1.text = string.Empty;
            _txt2.text = string.Empty;
        }
    }

    /// <summary>
    /// Builds "(alliance)name:text" and wraps the name part in a red rich-text colour tag when vip
    /// is 1 or more. For example, union_nick_name "ABC", uer_name "Bob", vip 2 and word "hi" give
    /// "&lt;color=red&gt;(ABC)Bob&lt;/color&gt;:hi". A non-empty strTranslateText replaces word.
    /// </summary>
    string GetTextWithName(ChatInfo info, string strTranslateText = "")
    {
        string unionName = string.Empty;
        string userName = string.Empty;
        if (info.union_nick_name != string.Empty)
        {
            userName = "(" + info.union_nick_name + ")" + info.uer_name;
        }
        else
        {
            userName = info.uer_name + unionName;
        }

        if (info.vip >= 1)
        {
            userName = "<color=red>" + userName + "</color>";
        }

        if (string.IsNullOrEmpty(strTranslateText))
        {
            return userName + ":" + info.word;
        }

        return userName + ":" + strTranslateText;
    }

    /// <summary>
    /// Each chat and alliance listener is removed only after that service's has-instance check, so
    /// teardown does not fail once those services are gone.
    /// </summary>
    void OnDestroy()
    {
        if (ChatService.hasInstance())
        {
            ChatService.instance.removeEventListener("ON_GET_NEW_TALK", onGetNewTalk);
            ChatService.instance.removeEventListener("ON_REQ_CHAT_RECORD", onGetNewTalk);
            ChatService.instance.removeEventListener("ON_GET_NEW_TALK", onGetNewTalkAndPlaySound);
        }
        if (LoginService.hasInstance)
        {
            LoginService.Instance.removeEventListener("ON_MOVE_CITY_TO_OTHER_K", onLeaveAlliance);
        }
        if (AllianceCreateAndJoinService.hasIntance())
            AllianceCreateAndJoinService.instance.removeEventListener("ON_LEAVE_ALLIANCE", onLeaveAlliance);
        TranslateService.GetInstance.RemoveEventListener("ON_TRANSLATE_SETTING_CHANGE", NeedRefreshView);
    }
}
