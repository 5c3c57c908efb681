/*
 * Lets the player search for users (tab 0) or alliances (tab 1) to mute and shows the results ten
 * per page. search sends the keyword, and the returned IDs, minus those already in the matching
 * refuse list, become _idArr. onPageChange then requests simple info for one page slice, and
 * replies set _invalidate so that Update calls refreshView on the next frame. When
 * AllianceBanService reports a refuse-list change for the active tab, the newly refused IDs are
 * dropped and the current page is reloaded.
 */
using System.Collections.Generic;
using data;
using UnityEngine;
using UnityEngine.UI;

public class AllianceBanView : MonoBehaviour {

	public static AllianceBanView create()
	{
		GameObject gameObj = Resources.Load<GameObject>("ui/alliance/AllianceBanView");
		GameObject instantiateObj = Object.Instantiate(gameObj) as GameObject;
		return instantiateObj.GetComponent<AllianceBanView>();
	}

	SimpleTab _tab;
	ChangePageView _pageView;

	void Start () {
		_tab = transform.Find("SimpleTab").GetComponent<SimpleTab>();
		_tab.onTabChangeEvent += new SimpleTab.OnTabChangeDelegate(onTabChange);
		_pageView = transform.Find("ChangePageView").GetComponent<ChangePageView>();
		_pageView.onChange = onPageChange;
		AllianceBanService.instance.addEventListener(AllianceBanService.ON_BAN_ALLIANCE_LIST_CHANGE, onBanAlliance);
		AllianceBanService.instance.addEventListener(AllianceBanService.ON_BAN_USER_LIST_CHANGE, onBanUser);
		// Makes the first Update run refreshView, which clears the list while there is no data.
		// checkInput disables the search button while the field is empty.
		_invalidate = true;
		checkInput();
	}

	void onTabChange(int dex)
	{
		// Switching tabs discards the old tab's results, so user and alliance IDs never mix.
		transform.Find("mask/list").GetComponent<SimpleVList>().dataProvider = new List<object>();
		_idArr = new List<int>();
		_pageView.currentPage = 0;
	}

	public void checkInput()
	{
		transform.Find("search/Button").GetComponent<Button>().interactable = transform.Find("search/InputField").GetComponent<InputField>().text.Length >= 3;
	}

	void OnDestroy()
	{
		// search and the info requests add listeners to AllianceCreateAndJoinService that are
		// never removed one by one, so both services drop listeners here with this view as owner.
		AllianceBanService.instance.removeAllEventListeners(this);
		AllianceCreateAndJoinService.instance.removeAllEventListeners(this);
	}

	void onBanAlliance(TEvent e)
	{
		if(_tab.selectedIndex == 1)
		{
			// Keeps only IDs that are not in refuse_union, so an alliance that was just muted
			// leaves the results; the current page is then fetched again.
			_idArr = _idArr.FindAll(delegate(int p) {
				return LoginService.Instance.loginInfo.union_data.refuse_union.IndexOf(p) == -1;
			});
			onPageChange(_pageView.currentPage);
		}
	}

	void onBanUser(TEvent e)
	{
		if(_tab.selectedIndex == 0)
		{
			_idArr = _idArr.FindAll(delegate(int p) {
				return LoginService.Instance.loginInfo.union_data.refuse_member.IndexOf(p) == -1;
			});
			onPageChange(_pageView.currentPage);
		}
	}

	bool _invalidate = false;
	void Update()
	{
		if(_invalidate)
		{
			refreshView();
		}
	}

	int numPerPage = 10;
	void onPageChange(int pageDex){
		if (_idArr.Count == 0)
        {
            _userArr = new List<UserSimpleInfo>();
			_allianceArr = new List<UnionSimpleInfo>();
            _invalidate = true;
            return;
        }
		List<int> pageIDArr = new List<int>();
		// Takes the indexes from pageDex*10 to pageDex*10+9 that exist. With 25 IDs, page 2 covers
		// indexes 20 to 24, which is five IDs.
		for(int i = pageDex * numPerPage; i < pageDex * numPerPage + numPerPage; ++i)
		{
			if(i < _idArr.Count)
			{
				pageIDArr.Add(_idArr[i]);
			}
		}
		if(_tab.selectedIndex == 0)
		{
			getUserInfo(pageIDArr);
		}
		else
		{
			getAllianceInfo(pageIDArr);
		}
	}

	void refreshView()
	{
		_invalidate = false;
		if (dataArr.Count == 0 || _idArr.Count == 0)
		{
			transform.Find("mask/list").GetComponent<SimpleVList>().dataProvider = new List<object>();
			return;
		}
		// The count is divided as a float before CeilToInt, so 25 ids give maxPage 3.
		_pageView.maxPage =(Mathf.CeilToInt(((float)_idArr.Count / numPerPage)));
		// The current page comes from the position of the first shown entry in _idArr. Index 20
		// gives page 2, and a missing ID gives IndexOf -1, which integer division turns into page
		// 0.
		int index = _idArr.IndexOf(userOrAllianceFirstID);
		int page = index / numPerPage;
		_pageView.currentPage = page;
		transform.Find("mask/list").GetComponent<SimpleVList>().dataProvider = dataArr;
	}


	public void  search()
	{
		string keyword = transform.Find("search/InputField").GetComponent<InputField>().text;
		if(_tab.selectedIndex == 0)
		{
			AllianceCreateAndJoinService.instance.addEventListener(AllianceCreateAndJoinService.ON_SEARCH_USER_IDS, onGetUserIDs);
			AllianceCreateAndJoinService.instance.reqSearchUser(keyword);	
		}
		else
		{
			AllianceCreateAndJoinService.instance.addEventListener(AllianceCreateAndJoinService.ON_SEARCH_ALLIANCE_IDS, onGetAllianceIDs);
			AllianceCreateAndJoinService.instance.reqSearchAlliance(keyword);	
		}
	}

	List<int> _idArr = new List<int>();
	void onGetUserIDs(TEvent e)
	{
		List<int> idArr = e.data as List<int>;
		_idArr = idArr.FindAll(delegate(int p) {
			return LoginService.Instance.loginInfo.union_data.refuse_member.IndexOf(p) == -1;
		});
		onPageChange(0);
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
	}

	uint _transDex = 0;

	void onGetUserInfo(TEvent e)
	{
		List<UserSimpleInfo> userArr = e.data as List<UserSimpleInfo>;
		// Only the reply to the latest user request, matched by transaction index, is kept.
		if(e.transDex != _transDex)
		{
			return;
		}
		_userArr = userArr;
		_invalidate = true;
	}




	List<UnionSimpleInfo> _allianceArr = new List<UnionSimpleInfo>();		
	void  onGetAllianceIDs(TEvent e)
	{
		List<int> idArr = e.data as List<int>;
		_idArr = idArr.FindAll(delegate(int p) {
			return LoginService.Instance.loginInfo.union_data.refuse_union.IndexOf(p) == -1;
		});
		onPageChange(0);
	}
	
	void getAllianceInfo(List<int> idArr)
	{
		if(idArr.Count == 0)
		{
			_invalidate = true;
			_allianceArr = new List<UnionSimpleInfo>();
			return;
		}

		AllianceCreateAndJoinService.instance.addEventListener(AllianceCreateAndJoinService.ON_GET_ALLIANCE_SIMPLE_INFO, onGetAllianceInfo);
		AllianceCreateAndJoinService.instance.reqAllianceSimpleInfo(idArr);
		// Alliance requests are matched by this first ID instead of a transaction index.
		// onGetAllianceInfo drops non-empty replies whose first union_id differs.
		_firstAllianceID = idArr[0];
	}
	
	void onGetAllianceInfo(TEvent e)
	{
		List<UnionSimpleInfo> allianceArr = e.data as List<UnionSimpleInfo>;
		if(allianceArr.Count > 0 && _firstAllianceID != allianceArr[0].union_id)
		{
			return;
		}
		List<UnionSimpleInfo> sameServerArr = new List<UnionSimpleInfo>();
		for(int i = 0; i < allianceArr.Count; ++i)
		{
			// Only alliances whose union_server equals the player's base_k are kept, so a page can
			// show fewer than ten entries.
			if(allianceArr[i].union_server == LoginService.Instance.loginInfo.home_user_data.base_info.base_k)
			{
				sameServerArr.Add(allianceArr[i]);
			}
		}
		_allianceArr = sameServerArr;
		_invalidate = true;
	}

	int _firstAllianceID = 0;

	public List<object> dataArr
	{
		get{
			if(_tab.selectedIndex == 0)
			{
				return DataProviderUtil.getDataProvier(_userArr);
			}
			else
			{
				return DataProviderUtil.getDataProvier(_allianceArr);
			}
		}
	}

	/// <summary>
	/// ID of the first entry on the current tab, or 0 when nothing is loaded. refreshView uses it
	/// to work out the page number.
	/// </summary>
	public int userOrAllianceFirstID
	{
		get{
			if(dataArr.Count == 0)
			{
				return 0;
			}
			if(_tab.selectedIndex == 0)
			{
				return _userArr[0].uin;
			}
			else
			{
				return _allianceArr[0].union_id;
			}
		}
	}
}
