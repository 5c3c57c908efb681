/*
 * Shows the alliance's refused users on tab 0 and refused alliances on tab 1 in one shared
 * SimpleVList. Start hooks the tab and the ban-list events and raises the dirty flag. Switching
 * tabs empties the list and requests simple info for the stored ids. Each reply stores its result
 * and raises the flag, and the next Update binds dataArr for the selected tab.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;


public class AllianceNoBanView : MonoBehaviour {
	
	public static AllianceNoBanView create ()
	{
		
		GameObject pfb = Resources.Load<GameObject> ("ui/alliance/AllianceNoBanView");
		GameObject go = Instantiate(pfb) as GameObject;
		return go.GetComponent<AllianceNoBanView>();
	}

	// Use this for initialization
	void Start () {
		_tab = transform.Find("SimpleTab").GetComponent<SimpleTab>();
		_tab.onTabChangeEvent += onTabChange;
		AllianceBanService.instance.addEventListener("ON_BAN_ALLIANCE_LIST_CHANGE",onBanAlliance);
		AllianceBanService.instance.addEventListener("ON_BAN_USER_LIST_CHANGE",onBanUser);
		_invalidate = true;
	}

	void OnDestroy () {
		// Removes every listener this object registered on both services, including the info-reply
		// listeners added per request.
		AllianceCreateAndJoinService.instance.removeAllEventListeners(this);
		AllianceBanService.instance.removeAllEventListeners(this);
	}

	void onBanAlliance (TEvent e) {
		// A ban-list change reloads the list only when its matching tab is showing. The other tab
		// reloads when it is next selected.
		if(_tab.selectedIndex == 1){
			onTabChange(1);
		}
	}


	void onBanUser (TEvent e) {
		if(_tab.selectedIndex == 0){
			onTabChange(0);
		}
	}
 

	void onTabChange (int dex) {
		// Empties the list at once, so the previous tab's rows are not shown while the request is
		// pending.
		transform.Find("mask/list").GetComponent<SimpleVList>().dataProvider = new List<object>();
		if(dex == 0){
			getUserInfo();
		}else{
			getAllianceInfo();
		}

	}
	List<data.UserSimpleInfo> _userArr = new List<data.UserSimpleInfo>();
	List<data.UnionSimpleInfo> _allianceArr = new List<data.UnionSimpleInfo>();

	void Update () {
		if(_invalidate){
			refreshView();
		}
	}

	void refreshView () {
		_invalidate  = false;
		transform.Find("mask/list").GetComponent<SimpleVList>().dataProvider = dataArr;
	}

	void getUserInfo () {
		List<int> idArr = LoginService.Instance.loginInfo.union_data.refuse_member;
		// With no refused users, no request is sent. The array is reset and the flag is raised, so
		// an empty list is bound.
		if(idArr.Count == 0){
			_invalidate = true;
			_userArr = new List<data.UserSimpleInfo>();
			return;
		}
		AllianceCreateAndJoinService.instance.addEventListener("ON_GET_USER_SIMPLE_INFO",onGetUserInfo);
		_transDex = AllianceCreateAndJoinService.instance.reqUserSimpleInfo(idArr);
	}

	void onGetUserInfo (TEvent e) {
		List<data.UserSimpleInfo> userArr = e.data as List<data.UserSimpleInfo>;

		// An empty reply or one with a different transaction index is ignored, and the previous
		// user array stays in place.
		if(userArr.Count == 0){
			return;
		}
		if(_transDex != e.transDex){
			return;
		}
		_userArr = userArr;
		_invalidate = true;
	}

	private uint _transDex;
	/// <summary>
	/// Alliance requests keep no transaction index. The first requested id is stored instead, and
	/// onGetAllianceInfo uses it to match replies.
	/// </summary>
	void getAllianceInfo () {
		List<int> idArr = LoginService.Instance.loginInfo.union_data.refuse_union;
		if(idArr.Count == 0){
			_invalidate = true;
			_allianceArr = new List<data.UnionSimpleInfo>();
			return;
		}
		AllianceCreateAndJoinService.instance.addEventListener("ON_GET_ALLIANCE_SIMPLE_INFO",onGetAllianceInfo);
		AllianceCreateAndJoinService.instance.reqAllianceSimpleInfo(idArr);
		_firstAllianceID = idArr[0];
	}
	private int _firstAllianceID;

	void onGetAllianceInfo (TEvent e) {
		List<data.UnionSimpleInfo> allianceArr = e.data as List<data.UnionSimpleInfo>;

		// Compares against the first requested id. This assumes the reply keeps the request order;
		// an empty reply is taken as is.
		if(allianceArr.Count > 0 && _firstAllianceID != allianceArr[0].union_id){
			return;
		}
		_allianceArr = allianceArr;
		_invalidate = true;
	}

	private int _firstUserID;
	
	/// <summary>
	/// Converts whichever array belongs to the selected tab into the list's data provider format.
	/// </summary>
	public List<object> dataArr {
		get{
			if(_tab.selectedIndex == 0){
				return DataProviderUtil.getDataProvier(_userArr);
			}
			return DataProviderUtil.getDataProvier(_allianceArr);
		}
	}

	private SimpleTab _tab;
	private bool _invalidate;


}
