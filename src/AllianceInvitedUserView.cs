/*
 * Lists the players the alliance has invited, resolving the invite id list from the login data
 * into player details through the service and redrawing on the next Update once the matching reply
 * arrives.
 */
using UnityEngine;
using UnityEngine.UI;
using data;
using System.Collections.Generic;

public class AllianceInvitedUserView : MonoBehaviour {

    private List<UserSimpleInfo> _userArr = new List<UserSimpleInfo>();
    private bool _invalidate;
    private uint transDex;
    void Start()
    {
        AllianceCreateAndJoinService.instance.addEventListener("ON_ALLIANCE_INVITE_LIST_CHANGE", onChange);
        transform.Find("noRecord").gameObject.SetActive(false);
        // Calling the handler directly loads the list on open instead of waiting for the first
        // change event.
        onChange(null);
    }

    void OnDestroy()
    {
        AllianceCreateAndJoinService.instance.removeEventListener("ON_ALLIANCE_INVITE_LIST_CHANGE", onChange);
        AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO", onGetUserInfo);
    }

    void onChange(TEvent e)
    {
        getUserInfo();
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
        transform.Find("mask/list").GetComponent<SimpleVList>().dataProvider = DataProviderUtil.getDataProvier(_userArr);
        transform.Find("noRecord").gameObject.SetActive(_userArr.Count > 0 ? false : true);
    }

    void getUserInfo()
    {
        if (LoginService.Instance.loginInfo.union_data == null)
        {
            // Without alliance data nothing is requested and the view keeps its last state.
            return;
        }
        var idArr = LoginService.Instance.loginInfo.union_data.invite_id_list;
        if (idArr.Count == 0)
        {
            _invalidate = true;
            _userArr = new List<UserSimpleInfo>();
            return;
        }
        AllianceCreateAndJoinService.instance.addEventListener("ON_GET_USER_SIMPLE_INFO", onGetUserInfo);
         // The transaction index is kept so only the reply to the latest request is accepted.
         transDex = AllianceCreateAndJoinService.instance.reqUserSimpleInfo(idArr);
         ButtonLoading.show(transDex, transform);

    }
    void onGetUserInfo(TEvent e)
    {
        List<UserSimpleInfo> list = e.data as List<UserSimpleInfo>;
        // Replies for older requests are dropped, and an empty reply leaves the previous list on
        // screen.
        if (list.Count <= 0 || e.transDex != transDex)
        {
            return;
        }
        _userArr = list;
        _invalidate = true;
    }
}
