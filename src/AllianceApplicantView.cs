/*
 * Lists the players who applied to join the player's alliance. At start and on every apply-list
 * change event, it requests simple user info for the union's join_id_list. The matching reply sets
 * _userArr and raises a flag that Update checks, so the list and the no-record marker are redrawn
 * on the next frame.
 */
using System.Collections.Generic;
using data;
using UnityEngine;
using UnityEngine.UI;

public class AllianceApplicantView : MonoBehaviour {
	void Start () {
		AllianceCreateAndJoinService.instance.addEventListener(AllianceCreateAndJoinService.ON_ALLIANCE_APPLY_LIST_CHANGE, onChange);
		transform.Find("noRecord").gameObject.SetActive(false);
		// Called directly once so the list loads without waiting for a change event.
		onChange(null);
	}

	void OnDestroy()
	{
		AllianceCreateAndJoinService.instance.removeEventListener(AllianceCreateAndJoinService.ON_ALLIANCE_APPLY_LIST_CHANGE, onChange);
		AllianceCreateAndJoinService.instance.removeEventListener(AllianceCreateAndJoinService.ON_GET_USER_SIMPLE_INFO, onGetUserInfo);
	}
	
	void onChange(TEvent e)
	{
		if(LoginService.Instance.loginInfo.union_data == null)
		{
			return;
		}
		getUserInfo(LoginService.Instance.loginInfo.union_data.join_id_list);
	}

	uint _transDex = 0;
	bool _invalidate = false;

	void Update()
	{
		if(_invalidate)
		{
			refreshView();
		}
	}

	void refreshView()
	{
		_invalidate = false;
		transform.Find("mask/list").GetComponent<SimpleVListForAllianceInvite>().dataProvider = DataProviderUtil.getDataProvier(_userArr);
		transform.Find("noRecord").gameObject.SetActive(_userArr.Count <= 0);
	}

	List<UserSimpleInfo> _userArr = new List<UserSimpleInfo>();	
	void getUserInfo(List<int> idArr)
	{
		if(idArr.Count == 0)
		{
			_invalidate = true;
			_userArr = new List<UserSimpleInfo>();
			return;
		}

		AllianceCreateAndJoinService.instance.addEventListener(AllianceCreateAndJoinService.ON_GET_USER_SIMPLE_INFO, onGetUserInfo);
		_transDex = AllianceCreateAndJoinService.instance.reqUserSimpleInfo(idArr);
		ButtonLoading.show(_transDex, transform);
	}


	void onGetUserInfo(TEvent e)
	{
		List<UserSimpleInfo> arr = e.data as List<UserSimpleInfo>;
		// A reply with another transaction index, from an older or unrelated request, is dropped.
		// An empty reply is dropped too, which leaves the previous list on screen.
		if(arr.Count <= 0 || e.transDex != _transDex)
		{
			return;
		}
		_userArr = arr;
		_invalidate = true;
	}

}
