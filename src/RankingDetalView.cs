/*
 * Shows one ranking in detail: its title, the local player's or union's own position, and the top
 * 100 entries. Create instantiates the prefab, whose Awake fills the UI fields before InitView
 * runs. InitView reads the ranking from RankingDetalSession, so that must be set first. It then
 * sends two requests whose results arrive as RankingListService events. Both failures share one
 * alert handler, and OnDestroy removes all four listeners.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class RankingDetalView : MonoBehaviour
{
	SimpleVList m_pSimpleVList;
	Text m_pMyRankingText;
	Text m_pTitleText;

	public static RankingDetalView Create ()
	{
		GameObject pPrefab = Resources.Load<GameObject> ("ui/setting/rankinglist/RankingDetalView");
		GameObject pObj = GameObject.Instantiate (pPrefab) as GameObject;
		return pObj.GetComponent<RankingDetalView> ();
	}

	public void InitView (GameObject pPreView = null)
	{
		m_pTitleText.text = RankingDetalSession.GetInstance.pRankingListVO.strName;
		transform.GetComponent <PreView> ().preView = pPreView;

		RankingListService.GetInstance.AddEventListener (RankingListService.ON_GET_SPECIAL_RANKING_LIST_SUCCESS, OnGetSpecialSuccess);
		RankingListService.GetInstance.AddEventListener (RankingListService.ON_GET_SPECIAL_RANKING_LIST_FAIL, OnGetRankingInfoFail);
		// Asks for the own entry; the service picks the subject ID from the ranking's type.
		RankingListService.GetInstance.GetSpecialRankingInfo (RankingDetalSession.GetInstance.pRankingListVO.nID);

		RankingListService.GetInstance.AddEventListener (RankingListService.ON_GET_RANKING_LIST_SUCCESS, OnGetRankingListSuccess);
		RankingListService.GetInstance.AddEventListener (RankingListService.ON_GET_RANKING_LIST_FAIL, OnGetRankingInfoFail);
		// Requests up to 100 entries of this single ranking.
		RankingListService.GetInstance.GetRankingList (RankingDetalSession.GetInstance.pRankingListVO.nID, 100);
	}

	void Awake ()
	{
		m_pMyRankingText = this.GetTText ("Panel/Panel_MyInfo/Text");
		m_pSimpleVList = this.GetTUI<SimpleVList> ("Panel/Panel/Mask/List");
		m_pTitleText = this.GetTText ("ViewTopUI/nameTxt");
	}

	void OnGetSpecialSuccess (TEvent pTEvent)
	{
		var conData = pTEvent.data as List<data.CmdAllianceRankInfo>;
		// Shows the first entry's rank with N0 grouping. An empty reply, or a first block with no
		// entries, shows the no-rank text instead.
		if (conData.Count > 0 && conData [0].alliance_info.Count > 0) {
			LM.setText (m_pMyRankingText, "com@MyRank", conData [0].alliance_info [0].rank.ToString ("N0"));
		} else {
			LM.setText (m_pMyRankingText, "com@MyRank", LM.getText ("com@NoRank"));
		}
	}

	void OnGetRankingListSuccess (TEvent pTEvent)
	{
		var conData = pTEvent.data as List<data.CmdAllianceRankInfo>;
		// The request named one ranking ID, so the first rank block holds the whole list.
		m_pSimpleVList.dataProvider = DataProviderUtil.getDataProvier (conData [0].alliance_info);
	}

	void OnGetRankingInfoFail (TEvent pTEvent)
	{
		Alert.Show (null, LM.getText ("com@GetRankingListFail"));
	}

	void OnDestroy ()
	{
		RankingListService.GetInstance.RemoveEventListener (RankingListService.ON_GET_SPECIAL_RANKING_LIST_SUCCESS, OnGetSpecialSuccess);
		RankingListService.GetInstance.RemoveEventListener (RankingListService.ON_GET_SPECIAL_RANKING_LIST_FAIL, OnGetRankingInfoFail);

		RankingListService.GetInstance.RemoveEventListener (RankingListService.ON_GET_RANKING_LIST_SUCCESS, OnGetRankingListSuccess);
		RankingListService.GetInstance.RemoveEventListener (RankingListService.ON_GET_RANKING_LIST_FAIL, OnGetRankingInfoFail);
	}
}
