/*
 * Shows one user's comment board as a list sorted newest first, with paging and posting. create
 * builds it from a prefab, and initView records the target and requests ids 0 through 19 from
 * HeroService. Replies come back as events: getReplySuccess stores or extends the held response,
 * sendSuccess appends a posted comment, and both schedule refreshView, which sorts the list and
 * fills the SimpleVList. Start registers the reply listener after initView has already sent its
 * request.
 */
using data;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerCommentReplyView : MonoBehaviour
{
    /// <summary>
    /// Target user; both the comment fetches and the posted comments go to it.
    /// </summary>
    private int targetUserID;
    private string titleName;
    /// <summary>
    /// Count of comment slots already requested. It starts at one page (20), grows by a page for
    /// each load-more request and by one for each comment posted here.
    /// </summary>
    private int lastNum = 20;
    public PlayerCommentReplyView()
    {
    }

    /// <summary>
    /// Call initView on the result afterwards; until then no target is set.
    /// </summary>
    public static PlayerCommentReplyView create()
    {
        GameObject prefab = Resources.Load<GameObject>("ui/heroAndEquipment/PlayerCommentReplyView");
        GameObject obj = UnityEngine.Object.Instantiate(prefab) as GameObject;
        return obj.GetComponent<PlayerCommentReplyView>();
    }

    /// <summary>
    /// The first page, ids 0 through 19, matches the starting lastNum of 20.
    /// </summary>
    public void initView(int toUserID, string tName, GameObject preView = null)
    {
        base.GetComponent<PreView>().preView = preView;
        this.titleName = tName;
        this.targetUserID = toUserID;
        List<int> inst_ids = new List<int>();
        for (int i = 0; i < 20; i++)
        {
            inst_ids.Add(i);
        }
        TInstanceWithEventDispatcher<HeroService>.GetInstance.reqGetReplyComments(toUserID, inst_ids);
    }

    private CmdRspGetReplyComment _data
    {
        get;
        set;
    }

    /// <summary>
    /// Each assignment cancels a pending refreshView and schedules one 0.015 s later, so updates
    /// that come in quick succession end in a single refresh.
    /// </summary>
    private CmdRspGetReplyComment data
    {
        get
        {
            return this._data;
        }
        set
        {
            this._data = value;
            base.CancelInvoke("refreshView");
            base.Invoke("refreshView", 0.015f);
        }
    }

    private void Start()
    {
        LM.setText(TExtensionMethods.GetTUI<Text>(this, "ViewTopUI/nameTxt"), this.titleName);
        TInstanceWithEventDispatcher<HeroService>.GetInstance.AddEventListener("RSP_GET_REPLY_COMMENT_SUCCESS", new Action<TEvent>(this.getReplySuccess));
    }

    /// <summary>
    /// The load-more button is disabled once lastNum reaches the server total, for example lastNum
    /// 40 against a total of 35, and nothing here enables it again.
    /// </summary>
    private void refreshView()
    {
        if (this.lastNum >= this.data.total_speak_num)
        {
            TExtensionMethods.GetTUI<Button>(this, "Panel/mask/list/addBtnPanel/Button").interactable = false;
        }
        TExtensionMethods.GetTUI<Text>(this, "ViewTopUI/nameTxt").text = this.titleName;
        SimpleVList simpleVList = base.transform.Find("Panel/mask/list").GetComponent<SimpleVList>();
        List<UserSpeakInfo> list = this.data.user_speak_info;
        // Sorts the held list in place, newest speak_time first; ties compare as 0 and keep no
        // fixed order.
        list.Sort(delegate (UserSpeakInfo p1, UserSpeakInfo p2)
        {
            if (p1.speak_time > p2.speak_time)
            {
                return -1;
            }
            if (p1.speak_time == p2.speak_time)
            {
                return 0;
            }
            return 1;
        });
        simpleVList.dataProvider = DataProviderUtil.getDataProvier<UserSpeakInfo>(list);
    }

    public void sendComment()
    {
        // A listener is added on every send attempt, but AddEventListener keeps one entry per
        // handler. OnDestroy removes it.
        TInstanceWithEventDispatcher<HeroService>.GetInstance.AddEventListener("RSP_SEND_COMMENT_SUCCESS", new Action<TEvent>(this.sendSuccess));
        string text = TExtensionMethods.GetTUI<InputField>(this, "Panel/inputAndSendBtn/InputField").text;
        // Only space characters are removed, so text made of nothing but spaces gets the alert,
        // while other whitespace still counts as content.
        string textWithoutSpaces = text.Replace(" ", string.Empty);
        if ((text.Length > 0) && (textWithoutSpaces.Length > 0))
        {
            TInstanceWithEventDispatcher<HeroService>.GetInstance.reqSendPlayerComments(this.targetUserID, LoginService.Instance.userID, text);
        }
        else
        {
            Alert.Show(null, LM.getText("com@commentCantNull"), null, string.Empty);
        }
    }

    public void addMoreComment()
    {
        List<int> inst_ids = new List<int>();
        // Each call asks for the next page and advances lastNum. For example, lastNum 20 requests
        // 20 through 39 and then becomes 40.
        for (int i = this.lastNum; i < (this.lastNum + 20); i++)
        {
            inst_ids.Add(i);
        }
        this.lastNum += 20;
        TInstanceWithEventDispatcher<HeroService>.GetInstance.reqGetReplyComments(this.targetUserID, inst_ids);
    }

    private void getReplySuccess(TEvent e)
    {
        // The first reply becomes data; later replies are appended to the held list with no check
        // for entries already held.
        CmdRspGetReplyComment comment = e.data as CmdRspGetReplyComment;
        if (this.data != null)
        {
            using (IEnumerator<UserSpeakInfo> enumerator = comment.user_speak_info.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    UserSpeakInfo current = enumerator.Current;
                    this.data.user_speak_info.Add(current);
                }
            }
        }
        else
        {
            this.data = comment;
        }

        base.CancelInvoke("refreshView");
        base.Invoke("refreshView", 0.015f);
    }

    private void sendSuccess(TEvent e)
    {
        CmdRspSendUserComment comment = e.data as CmdRspSendUserComment;
        // Raising the total and lastNum together keeps the load-more check in step: a total of 35
        // and a lastNum of 20 become 36 and 21.
        this.data.total_speak_num += 1;
        this.lastNum++;
        this.data.user_speak_info.Add(comment.user_speak_info);
        base.CancelInvoke("refreshView");
        base.Invoke("refreshView", 0.015f);
    }

    public void onInputValueChange()
    {
        InputField inputField = base.transform.Find("Panel/inputAndSendBtn/InputField").GetComponent<InputField>();
        // Counts down from 150; 30 typed characters show "120/150".
        int leftCount = 150 - inputField.text.Length;
        TExtensionMethods.GetTUI<Text>(this, "Panel/inputAndSendBtn/Text").text = leftCount + "/150";
    }

    private void OnDestroy()
    {
        // The new delegates name the same methods on this instance, so they compare equal to the
        // ones that were added.
        TInstanceWithEventDispatcher<HeroService>.GetInstance.RemoveEventListener("RSP_SEND_COMMENT_SUCCESS", new Action<TEvent>(this.sendSuccess));
        TInstanceWithEventDispatcher<HeroService>.GetInstance.RemoveEventListener("RSP_GET_REPLY_COMMENT_SUCCESS", new Action<TEvent>(this.getReplySuccess));
    }
}
