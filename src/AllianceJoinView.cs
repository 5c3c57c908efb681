/*
 * Lets the player browse or search alliances ten per page. A search, or the full list when the
 * keyword is empty, returns alliance ids; page 0 of those ids is sliced out and its details
 * requested; the reply is filtered and stored, and Update redraws the list and pager. The page
 * shown is worked out from the first drawn alliance's position in the id list, so ids and details
 * must come from the same search.
 */
using UnityEngine;
using UnityEngine.UI;
using data;
using System.Collections.Generic;

public class AllianceJoinView : MonoBehaviour {

    public void onInput()
    {
        search(transform.Find("search/InputField").GetComponent<InputField>().text);
    }

    public void onCancel()
    {
        // Clearing an already empty field would repeat the full-list request, so it returns early.
        if (transform.Find("search/InputField").GetComponent<InputField>().text == string.Empty)
        {
            return;
        }
        transform.Find("search/InputField").GetComponent<InputField>().text = string.Empty;
        search(string.Empty);
    }

    private List<int> _idArr = new List<int>();
    private List<UnionSimpleInfo> _allianceArr = new List<UnionSimpleInfo>();
    private ChangePageView _pageView;
    private int numPerPage = 10;
    private bool _invalidate;
    void Start()
    {
        _pageView = transform.Find("ChangePageView").GetComponent<ChangePageView>();
        _pageView.onChange = onPageChange;
        search(string.Empty);
        AllianceCreateAndJoinService.instance.addEventListener("ON_USER_SENT_LIST_CHANGE", onSendApplicant);
    }

    void onSendApplicant(TEvent e)
    {
        // Redraws the current page with its stored data after the player's applications change.
        _invalidate = true;
    }

    void Update()
    {
        if (_invalidate)
        {
            refreshView();
        }
    }
    void refreshView()
    {
        _invalidate = false;
        // With no ids or no details the list is emptied and the pager is left unchanged.
        if (_allianceArr.Count == 0 || _idArr.Count == 0)
        {
            transform.Find("mask/Panel/list").GetComponent<SimpleVList>().dataProvider = new List<object>();
            return;
        }
        // With 25 ids the pager gets ceil(25 / 10) = 3 pages.
        _pageView.maxPage = Mathf.CeilToInt(_idArr.Count * 1.0f / numPerPage);
        var dex = _idArr.IndexOf(_allianceArr[0].union_id);
        // A first alliance at index 20 gives page 20 / 10 = 2 by integer division.
        var page = dex / numPerPage;
        _pageView.currentPage = page;

        transform.Find("mask/Panel/list").GetComponent<SimpleVList>().dataProvider = DataProviderUtil.getDataProvier(_allianceArr);
    }

    public void onPageChange(int pageDex)
    {
        if (_idArr.Count == 0)
        {
            _allianceArr = new List<UnionSimpleInfo>();
            _invalidate = true;
            return;
        }
        List<int> idArr = new List<int>();
        // Slices one page from the id list: page 2 of 25 ids takes indexes 20 to 24, the last page
        // being cut short by Min.
        for (int i = pageDex * numPerPage, len = Mathf.Min((pageDex * numPerPage + numPerPage), _idArr.Count); i < len; i++)
        {
            idArr.Add(_idArr[i]);
        }
        getAllianceInfo(idArr);
    }

    void search(string keyword)
    {
        // The id listener is added on each search; onGetAllianceIDs handles results from both the
        // search and the full-list request.
        AllianceCreateAndJoinService.instance.addEventListener("ON_SEARCH_ALLIANCE_IDS", onGetAllianceIDs);
        if (keyword != string.Empty)
        {
            AllianceCreateAndJoinService.instance.reqSearchAlliance(keyword);
        }
        else
        {
            AllianceCreateAndJoinService.instance.reqGetAllianceList();
        }
    }

    void onGetAllianceIDs(TEvent e)
    {
        var idArr = e.data as List<int>;
        _idArr = idArr;
        onPageChange(0);
    }

    void getAllianceInfo(List<int> idArr)
    {
        if (idArr.Count <= 0)
        {
            return;
        }
        AllianceCreateAndJoinService.instance.addEventListener("ON_GET_ALLIANCE_SIMPLE_INFO", onGetAllianceInfo);
        AllianceCreateAndJoinService.instance.reqAllianceSimpleInfo(idArr);
        // Kept to match the details reply to this page's request.
        _firstID = idArr[0];
    }
    int _firstID;
    void onGetAllianceInfo(TEvent e)
    {
        var arr = e.data as List<UnionSimpleInfo>;
        List<UnionSimpleInfo> newArr = new List<UnionSimpleInfo>();
        for (int i = 0; i < arr.Count; i++)
        {
            // Keeps only alliances on the player's own server with fewer than 100 members.
            if (arr[i].union_server == LoginService.Instance.loginInfo.home_user_data.base_info.base_k && arr[i].union_member_num < 100)
            {
                newArr.Add(arr[i]);
            }
        }
        // The reply is dropped when nothing passes the filter, when it belongs to an earlier page
        // request, or while the root canvas is hidden, and the previous page stays shown.
        if (newArr.Count == 0 || arr[0].union_id != _firstID || !transform.root.GetComponent<Canvas>().enabled)
        {
            return;
        }
        _allianceArr = newArr;
        _invalidate = true;
    }

    void OnDestroy()
    {
        AllianceCreateAndJoinService.instance.removeEventListener("ON_SEARCH_ALLIANCE_IDS", onGetAllianceIDs);
        AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_ALLIANCE_SIMPLE_INFO", onGetAllianceInfo);
        AllianceCreateAndJoinService.instance.removeEventListener("ON_USER_SENT_LIST_CHANGE", onSendApplicant);
    }
}
