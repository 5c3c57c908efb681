/*
 * Searches players by keyword and shows the results in pages of ten. `search` sends the keyword,
 * and the reply stores every matching id in `_idArr` and asks for page 0. `onPageChange` cuts that
 * page's ids out of the list and asks for their simple info. `onGetUserInfo` filters the reply
 * into `_userArr`. Handlers only set `_invalidate`, and `Update` then redraws the list and the
 * page control once.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using System;
using data;

public class AllianceSearchUserView : MonoBehaviour
{

    private ChangePageView _pageView;
    private bool _invalidate;
    /// <summary>
    /// The transaction number of the latest info request; replies carrying another number are
    /// dropped, so a late reply for an old page cannot replace the current one.
    /// </summary>
    private uint _transDex;
    /// <summary>
    /// The last keyword sent; searching the same text again does nothing.
    /// </summary>
    private string _lastKeywrod = string.Empty;
    private int numPerPage = 10;
    private List<int> _idArr = new List<int>();
    private List<UserSimpleInfo> _userArr = new List<UserSimpleInfo>();

    public AllianceSearchUserView()
    {
    }

    void Start()
    {      
        // This runs before `_pageView` is assigned, and works only because the empty lists return
        // before `_pageView` is used.
        refreshView();
        _pageView = transform.Find("ChangePageView").GetComponent<ChangePageView>();
        _pageView.onChange = onPageChange;
        checkInput();
        // A change to the invite list only marks the view for a redraw, so the SEARCH rows recheck
        // their invited lock.
        AllianceCreateAndJoinService.instance.addEventListener("ON_ALLIANCE_INVITE_LIST_CHANGE", onChange);
    }

    void onChange(TEvent e)
    {
        _invalidate = true;
    }

    void Update()
    {
        if (_invalidate)
        {
            refreshView();
        }
    }

    void onPageChange(int pageDex)
    {
        // With no ids, the rows are cleared and an empty list is drawn instead of sending a
        // request.
        if (_idArr.Count == 0)
        {
            _userArr = new List<UserSimpleInfo>();
            _invalidate = true;
            return;
        }

        List<int> window = new List<int>();
        // Example: 23 ids on page 2 gives indices 20 to 22, since endDex = min(23, 30) = 23.
        int endDex = Mathf.Min(_idArr.Count, pageDex * numPerPage + numPerPage);
        for (int i = pageDex * numPerPage; i < endDex; i++)
        {
            window.Add(_idArr[i]);
        }
        getUserInfo(window);
    }

    new void refreshView()
    {
        _invalidate = false;

        // If either list is empty, an empty list is shown and the page control is left alone.
        if (_userArr.Count == 0 || _idArr.Count == 0)
        {
            transform.Find("mask/list").GetComponent<SimpleVList>().dataProvider = new List<object>();
            return;
        }


        // Example: 23 ids gives ceil(2.3) = 3 pages.
        _pageView.maxPage = Mathf.CeilToInt(_idArr.Count * 1f / numPerPage);
        // The current page comes from where the first shown user sits in `_idArr`, e.g. index 20
        // gives page 2.
        int dex = _idArr.IndexOf(_userArr[0].uin);
        int pageDex = dex / numPerPage;
        _pageView.currentPage = pageDex;
        transform.Find("mask/list").GetComponent<SimpleVList>().dataProvider = DataProviderUtil.getDataProvier(_userArr);
    }

    public void checkInput()
    {
        string keyWrod = transform.Find("search/InputField").GetComponent<InputField>().text;
        // Search stays disabled until the keyword has at least 3 characters.
        this.GetTButton("search/Button").interactable = keyWrod.Length >= 3;
    }

    public void search()
    {
        string str = transform.Find("search/InputField").GetComponent<InputField>().text;
        if (_lastKeywrod == str)
        {
            return;
        }
        _lastKeywrod = str;
        AllianceCreateAndJoinService.instance.addEventListener("ON_SEARCH_USER_IDS", onGetUserIDs);
        uint tranDex = AllianceCreateAndJoinService.instance.reqSearchUser(str);
        // Ties the search button's loading state to this search's transaction.
        ButtonLoading.show(tranDex, this.GetTButton("search/Button"));
    }

    void onGetUserIDs(TEvent e)
    {
        List<int> idArr = e.data as List<int>;
        _idArr = idArr;
        onPageChange(0);
    }

    void getUserInfo(List<int> idArr)
    {
        AllianceCreateAndJoinService.instance.addEventListener("ON_GET_USER_SIMPLE_INFO", onGetUserInfo);
        _transDex = AllianceCreateAndJoinService.instance.reqUserSimpleInfo(idArr);
    }

    void onGetUserInfo(TEvent e)
    {
        List<UserSimpleInfo> userArr = e.data as List<UserSimpleInfo>;
        // An empty reply is ignored before the transaction check, so the rows already shown stay.
        if (userArr.Count == 0)
        {
            return;
        }
        if(e.transDex != _transDex)
        {
            return;
        }

        _userArr = new List<UserSimpleInfo>();
        for(int i = 0;i < userArr.Count;i ++)
        {
            // Leaves out the player themself and any user whose server differs from the player's
            // `base_k`.
            if (userArr[i].uin != LoginService.Instance.userID && userArr[i].server == LoginService.Instance.loginInfo.home_user_data.base_info.base_k)
            {
                _userArr.Add(userArr[i]);
            }
        }
        _invalidate = true;
    }

    void OnDestroy()
    {
        AllianceCreateAndJoinService.instance.removeAllEventListeners(this);
    }
}
