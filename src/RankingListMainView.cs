/*
 * Lists every ranking of the type picked in a tab, one row per ranking showing its leader.
 * InitView starts SimpleInfoService, and OnDestroy disposes it, so holder names can be fetched
 * while the view is open. Each tab change requests all rankings whose configured type equals the
 * tab index, with the default of one entry each.
 */
using UnityEngine;
using System.Collections.Generic;

public class RankingListMainView : MonoBehaviour
{
	SimpleTab m_pSimpleTab;
	SimpleVList m_pSimpleVList;

	public static RankingListMainView Create ()
	{
		GameObject pPrefab = Resources.Load<GameObject> ("ui/setting/rankinglist/RankingListMainView");
		GameObject pObj = GameObject.Instantiate (pPrefab) as GameObject;
		return pObj.GetComponent<RankingListMainView> ();
	}

	public void InitView (GameObject pPreView = null)
	{
		transform.GetComponent <PreView> ().preView = pPreView;
		SimpleInfoService.GetInstance.Initialize ();
	}

	void Awake ()
	{
		m_pSimpleTab = this.GetTUI<SimpleTab> ("Panel/TabPanel");
		m_pSimpleVList = this.GetTUI<SimpleVList> ("Panel/Panel/Mask/List");

		m_pSimpleTab.onTabChangeEvent += OnTabChangeEvent;
	}

	void OnTabChangeEvent (int nIndex)
	{
		// Listeners are added per request and removed on success, so the detail view's own
		// ON_GET_RANKING_LIST_SUCCESS reply does not replace this list.
		RankingListService.GetInstance.AddEventListener (RankingListService.ON_GET_RANKING_LIST_SUCCESS, OnGetRankingListSuccess);
		RankingListService.GetInstance.AddEventListener (RankingListService.ON_GET_RANKING_LIST_FAIL, OnGetRankingListFail);
		RankingListService.GetInstance.GetRankingList (RankingListConfProxy.GetInstance.GetRankingListIDListByType (nIndex));
	}

	void OnGetRankingListFail (TEvent pTEvent)
	{
		// Clears the previous tab's rows before showing the alert.
		m_pSimpleVList.dataProvider = null;
		Alert.Show (null, LM.getText ("com@GetRankingListFail"));
	}

	void OnGetRankingListSuccess (TEvent pTEvent)
	{
		RankingListService.GetInstance.RemoveEventListener (RankingListService.ON_GET_RANKING_LIST_SUCCESS, OnGetRankingListSuccess);
		RankingListService.GetInstance.RemoveEventListener (RankingListService.ON_GET_RANKING_LIST_FAIL, OnGetRankingListFail);
		m_pSimpleVList.dataProvider = DataProviderUtil.getDataProvier (pTEvent.data as List<data.CmdAllianceRankInfo>);
	}

	void OnDestroy ()
	{
		RankingListService.GetInstance.RemoveEventListener (RankingListService.ON_GET_RANKING_LIST_SUCCESS, OnGetRankingListSuccess);
		RankingListService.GetInstance.RemoveEventListener (RankingListService.ON_GET_RANKING_LIST_FAIL, OnGetRankingListFail);
		SimpleInfoService.GetInstance.Dispose ();
	}
}
