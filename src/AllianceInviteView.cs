/*
 * Shows, on one list, either the alliances the player has applied to (tab 0) or those that invited
 * the player (tab 1). Tab changes and the matching list-change events read the id list from the
 * login data, request the alliance details, and set a dirty flag once the reply arrives; Update
 * then redraws. A list-change event for the tab that is not selected is ignored, and the other tab
 * reloads when the player switches to it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using data;

public class AllianceInviteView : MonoBehaviour {

    private List<UnionSimpleInfo> _allianceArr = new List<UnionSimpleInfo>();
    private bool _invalidate;
    /// <summary>
    /// The first id of the latest request, used to tell the reply to that request apart from an
    /// earlier one.
    /// </summary>
    private int _firstID;
    void Start()
    {
        transform.Find("SimpleTab").GetComponent<SimpleTab>().onTabChangeEvent += onTabChange;
        transform.Find("noRecord").gameObject.SetActive(false);
        AllianceCreateAndJoinService.instance.addEventListener("ON_USER_INVITE_LIST_CHANGE", onInviteListChange);
        AllianceCreateAndJoinService.instance.addEventListener("ON_USER_SENT_LIST_CHANGE", onSentListChange);
    }

    void OnDestroy()
    {
        AllianceCreateAndJoinService.instance.removeEventListener("ON_USER_INVITE_LIST_CHANGE", onInviteListChange);
        AllianceCreateAndJoinService.instance.removeEventListener("ON_USER_SENT_LIST_CHANGE", onSentListChange);
        AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_ALLIANCE_SIMPLE_INFO", onGetAllianceInfo);
        // Also clears any other listeners this object still holds on the service.
        AllianceCreateAndJoinService.instance.removeAllEventListeners(this);
    }

    void onInviteListChange(TEvent e)
    {
        var selectedDex = transform.Find("SimpleTab").GetComponent<SimpleTab>().selectedIndex;
        if (selectedDex == 1)
        {
            getAllianceInfo(LoginService.Instance.loginInfo.home_user_data.union_user_info.invite_union);
        }
    }
    void onSentListChange(TEvent e)
    {
        var selectedDex = transform.Find("SimpleTab").GetComponent<SimpleTab>().selectedIndex;
        if (selectedDex == 0)
        {
            getAllianceInfo(LoginService.Instance.loginInfo.home_user_data.union_user_info.join_union);
        }
    }
    void onTabChange(int dex)
    {
        var selectedDex = transform.Find("SimpleTab").GetComponent<SimpleTab>().selectedIndex;
        if(selectedDex == 0)
        {
            getAllianceInfo(LoginService.Instance.loginInfo.home_user_data.union_user_info.join_union);
        }
        else
        {
            getAllianceInfo(LoginService.Instance.loginInfo.home_user_data.union_user_info.invite_union);
        }
    }
	void Update () {
        if (_invalidate)
        {
            refreshView();
        }
	}

    void refreshView()
    {
        _invalidate = false;
        var selectedDex = transform.Find("SimpleTab").GetComponent<SimpleTab>().selectedIndex;
        // Tab 0 rows are drawn as ApplicantJoin and tab 1 rows as UserSent, which decides what
        // each row offers.
        transform.Find("mask/Panel/list").GetComponent<SimpleVListForAlliance>().type = selectedDex == 0 ? AllianceHandleType.ApplicantJoin : AllianceHandleType.UserSent;
        transform.Find("mask/Panel/list").GetComponent<SimpleVListForAlliance>().dataProvider = DataProviderUtil.getDataProvier(_allianceArr);
        transform.Find("noRecord").gameObject.SetActive(_allianceArr.Count > 0 ? false : true);
    }

    void getAllianceInfo(List<int> idArr)
    {
        // An empty id list clears the view at once without a server call.
        if (idArr.Count == 0)
        {
            _invalidate = true;
            _allianceArr = new List<UnionSimpleInfo>();
            return;
        }
        // The listener is added on every request; the service call here is relied on not to
        // register the same handler twice.
        AllianceCreateAndJoinService.instance.addEventListener("ON_GET_ALLIANCE_SIMPLE_INFO", onGetAllianceInfo);
        var transDex = AllianceCreateAndJoinService.instance.reqAllianceSimpleInfo(idArr);
        _firstID = idArr[0];
        // The loading indicator is tied to this request's transaction index.
        ButtonLoading.show(transDex, transform);
    }

    void onGetAllianceInfo(TEvent e)
    {
        _allianceArr = e.data as List<UnionSimpleInfo>;
        // Only a reply whose first alliance matches the first id asked for triggers a redraw; for
        // example, after switching from tab 0 to tab 1 a late tab 0 reply is not drawn. The field
        // is still overwritten before the check.
        if (_allianceArr.Count > 0 && _allianceArr[0].union_id != _firstID)
        {
            return;
        }
        _invalidate = true;
    }
}
