/*
 * Shows a user's comment board, loading comments by descending inst id and keeping them merged in
 * one server response. initView records the target and hero info and requests the newest ids,
 * counting down from user_speak_num; receiveComment either retries with a wider range or merges
 * the batch into data, whose setter schedules refreshView. refreshView drops duplicate ids and
 * sorts the comments newest first into the SimpleVList. Posting goes through a
 * PlayerCommentReplyView opened on top, whose success event sendSuccess also receives, and deletes
 * arrive as a bare inst id.
 */
using data;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class PlayerCommentView : MonoBehaviour
{
    private int targetUserID;
    /// <summary>
    /// Widening factor for getNeedInstIdList: a request asks for 10 times this many ids. It is
    /// raised after each request that may be retried and reset to 1 once a batch is merged.
    /// </summary>
    private int reqMultiple = 1;
    public PlayerCommentView()
    {
    }

    public static PlayerCommentView create()
    {
        GameObject prefab = Resources.Load<GameObject>("ui/heroAndEquipment/PlayerCommentView");
        GameObject obj = UnityEngine.Object.Instantiate(prefab) as GameObject;
        return obj.GetComponent<PlayerCommentView>();
    }

    public void initView(int toUserID, CmdRspHeroInfo hI, GameObject preView = null)
    {
        base.GetComponent<PreView>().preView = preView;
        this.heroInfo = hI;
        this.targetUserID = toUserID;
        // Opening one's own board clears the locally held unread count.
        if (toUserID == LoginService.Instance.userID)
        {
            LoginService.Instance.loginInfo.home_user_data.base_info.unread_speak_num = 0;
        }
        this.reqPlayerComment();
    }

    private CmdRspGetUserComment _data
    {
        get;
        set;
    }

    /// <summary>
    /// The merged response. Its setter records uin in HeroSession, which OnDestroy resets to 0,
    /// schedules a refresh 0.015 s later and disables load-more at 500 entries.
    /// </summary>
    private CmdRspGetUserComment data
    {
        get
        {
            return this._data;
        }
        set
        {
            this._data = value;
            HeroSession.instance.commentUserID = this._data.uin;
            base.CancelInvoke("refreshView");
            base.Invoke("refreshView", 0.015f);
            if (this.data.user_speak_info.Count >= 500)
            {
                TExtensionMethods.GetTUI<Button>(this, "Panel/mask/list/addBtnPanel/Button").interactable = false;
            }
        }
    }

    private CmdRspHeroInfo _heroInfo
    {
        get;
        set;
    }

    /// <summary>
    /// The target's hero info; user_speak_num gives the first id to request and user_name gives the
    /// reply view's title.
    /// </summary>
    private CmdRspHeroInfo heroInfo
    {
        get
        {
            return this._heroInfo;
        }
        set
        {
            this._heroInfo = value;
        }
    }

    private void Start()
    {
        TInstanceWithEventDispatcher<HeroService>.GetInstance.AddEventListener("RSP_GET_COMMENT_SUCCESS", new Action<TEvent>(this.receiveComment));
        TInstanceWithEventDispatcher<HeroService>.GetInstance.AddEventListener("RSP_DEL_COMMENT", new Action<TEvent>(this.deleteSuccess));
        TInstanceWithEventDispatcher<HeroService>.GetInstance.AddEventListener("RSP_SEND_COMMENT_SUCCESS", new Action<TEvent>(this.sendSuccess));
        LM.setText(TExtensionMethods.GetTUI<Text>(this, "ViewTopUI/nameTxt"), "com@comment");
    }

    private void refreshView()
    {
        // The load-more panel is shown for 1 to 499 entries and is not hidden here.
        if (this.data.user_speak_info.Count < 500 && this.data.user_speak_info.Count > 0)
        {
            base.transform.Find("Panel/mask/list/addBtnPanel").gameObject.SetActive(true);
        }
        SimpleVList simpleVList = base.transform.Find("Panel/mask/list").GetComponent<SimpleVList>();
        if ((simpleVList != null) && ((simpleVList.dataProvider != null) && (simpleVList.dataProvider.Count > 0)))
        {
            simpleVList.dataProvider = new List<object>();
        }
        List<UserSpeakInfo> speakInfoList = new List<UserSpeakInfo>();
        // Keyed by inst_id, so an entry held twice, such as the oldest id fetched again by
        // addMoreComment, is listed once; a later entry overwrites an earlier one.
        Dictionary<int, UserSpeakInfo> speakInfoByInstId = new Dictionary<int, UserSpeakInfo>();
        using (IEnumerator<UserSpeakInfo> enumerator = this.data.user_speak_info.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                UserSpeakInfo current = enumerator.Current;
                speakInfoByInstId[current.inst_id] = current;
            }
        }
        using (Dictionary<int, UserSpeakInfo>.KeyCollection.Enumerator enumerator2 = speakInfoByInstId.Keys.GetEnumerator())
        {
            while (enumerator2.MoveNext())
            {
                int key = enumerator2.Current;
                speakInfoList.Add(speakInfoByInstId[key]);
            }
        }
        speakInfoList.Sort(delegate (UserSpeakInfo p1, UserSpeakInfo p2)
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
        simpleVList.dataProvider = DataProviderUtil.getDataProvier<UserSpeakInfo>(speakInfoList);
    }

    public void sendComment()
    {
        // Opens the reply view for this board's uin, with this view as its previous view; it needs
        // data and heroInfo to be set.
        PlayerCommentReplyView.create().initView(this.data.uin, this.heroInfo.user_name, base.gameObject);
    }

    public void addMoreComment()
    {
        // Reads the first entry, so at least one comment must be held; refreshView shows the
        // button panel only when there is one.
        int minInstId = this.data.user_speak_info[0].inst_id;
        using (List<UserSpeakInfo>.Enumerator enumerator = this.data.user_speak_info.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                if (enumerator.Current.inst_id < minInstId)
                {
                    minInstId = enumerator.Current.inst_id;
                }
            }
        }
        // The range starts at the smallest id held, so that id is fetched again; for example, a
        // smallest id of 26 with reqMultiple 1 asks for 26 down to 17.
        TInstanceWithEventDispatcher<HeroService>.GetInstance.reqGetPlayerComments(this.targetUserID, this.getNeedInstIdList(minInstId, this.reqMultiple));
    }

    private void reqPlayerComment()
    {
        // For example, a user_speak_num of 35 asks for 35 down to 26, and reqMultiple then becomes
        // 2.
        TInstanceWithEventDispatcher<HeroService>.GetInstance.reqGetPlayerComments(this.targetUserID, this.getNeedInstIdList(this.heroInfo.user_speak_num, this.reqMultiple));
        this.reqMultiple++;
    }

    /// <summary>
    /// Returns 10 * p ids counting down from beginInstID. When that would reach zero, ids below 1
    /// are dropped, and a factor above 2 gives an empty list, which ends the retries in
    /// receiveComment. For example, (35, 1) gives 35 down to 26, (15, 2) gives 15 down to 1, and
    /// (5, 3) gives nothing.
    /// </summary>
    private List<int> getNeedInstIdList(int beginInstID, int p)
    {
        List<int> list = new List<int>();
        if ((p * 10) >= beginInstID)
        {
            if ((p * 10) > 20)
            {
                return list;
            }
            for (int i = 0; i < (10 * p); i++)
            {
                int instId = beginInstID - i;
                if (instId > 0)
                {
                    list.Add(instId);
                }
            }
        }
        else
        {
            // Here beginInstID is above 10 * p, so the smallest id, beginInstID - 10 * p + 1, is
            // at least 2.
            for (int i = 0; i < (10 * p); i++)
            {
                list.Add(beginInstID - i);
            }
        }
        return list;
    }

    private void receiveComment(TEvent e)
    {
        CmdRspGetUserComment comment = e.data as CmdRspGetUserComment;
        // A reply for another board (one opened from this one) is left to that board.
        if (comment.uin != this.targetUserID)
        {
            return;
        }
        List<UserSpeakInfo> user_speak_info = new List<UserSpeakInfo>();
        if (this.data != null)
        {
            user_speak_info = this.data.user_speak_info;
        }
        // A batch of fewer than 10 is treated as having gaps, so a larger request is sent again
        // from where the batch began: the newest id on the first load, the oldest id held on a
        // load-more. Once no ids are left to ask for, the short batch is taken as it is. The check
        // reads the target's speak_num.
        List<int> retryInstIds = (comment.user_speak_info.Count < 10 && this.heroInfo.user_speak_num >= 10) ? this.getNeedInstIdList((this.data == null) ? this.heroInfo.user_speak_num : this.data.user_speak_info.Min(p => p.inst_id), this.reqMultiple) : new List<int>();
        // For example, with a user_speak_num of 35 and 7 entries returned on the first load,
        // reqMultiple is 2, so 35 down to 16 is requested and reqMultiple becomes 3.
        if (retryInstIds.Count > 0)
        {
            TInstanceWithEventDispatcher<HeroService>.GetInstance.reqGetPlayerComments(this.targetUserID, retryInstIds);
            this.reqMultiple++;
        }
        else
        {
            // Batch entries are copied into the held list before the response's own list is
            // cleared, since clearing first would lose them; the fresh response then carries the
            // full list and replaces data.
            using (IEnumerator<UserSpeakInfo> enumerator = comment.user_speak_info.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    UserSpeakInfo current = enumerator.Current;
                    user_speak_info.Add(current);
                }
            }
            comment.user_speak_info.Clear();
            using (List<UserSpeakInfo>.Enumerator enumerator = user_speak_info.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    UserSpeakInfo info = enumerator.Current;
                    comment.user_speak_info.Add(info);
                }
            }
            this.data = comment;
            this.reqMultiple = 1;
        }
    }

    private void deleteSuccess(TEvent e)
    {
        int deletedInstId = (int)e.data;
        using (List<UserSpeakInfo>.Enumerator enumerator = this.data.user_speak_info.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                UserSpeakInfo current = enumerator.Current;
                if (current.inst_id == deletedInstId)
                {
                    this.data.user_speak_info.Remove(current);
                    base.CancelInvoke("refreshView");
                    base.Invoke("refreshView", 0.015f);
                    // Leaving the loop right after Remove keeps the enumerator from advancing over
                    // a changed list, which would throw.
                    break;
                }
            }
        }
    }

    private void sendSuccess(TEvent e)
    {
        CmdRspSendUserComment comment = e.data as CmdRspSendUserComment;
        // A comment posted on another board (a reply to a writer on theirs) is not added here.
        if (comment.to_uin != this.targetUserID)
        {
            return;
        }
        this.data.user_speak_info.Add(comment.user_speak_info);
        base.CancelInvoke("refreshView");
        base.Invoke("refreshView", 0.015f);
        if (this.data.user_speak_info.Count >= 500)
        {
            TExtensionMethods.GetTUI<Button>(this, "Panel/mask/list/addBtnPanel/Button").interactable = false;
        }
    }

    private void OnDestroy()
    {
        TInstanceWithEventDispatcher<HeroService>.GetInstance.RemoveEventListener("RSP_GET_COMMENT_SUCCESS", new Action<TEvent>(this.receiveComment));
        TInstanceWithEventDispatcher<HeroService>.GetInstance.RemoveEventListener("RSP_DEL_COMMENT", new Action<TEvent>(this.deleteSuccess));
        TInstanceWithEventDispatcher<HeroService>.GetInstance.RemoveEventListener("RSP_SEND_COMMENT_SUCCESS", new Action<TEvent>(this.sendSuccess));
        HeroSession.instance.commentUserID = 0;
    }
}
