/*
 * Renders one ranking in the main list from a CmdAllianceRankInfo: the ranking's configured name,
 * and its leading entry's score and holder. Like the detail row, it redraws on SimpleInfoService
 * info events until names are cached. A click on a ranking with entries opens RankingDetalView for
 * it.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankingListMainRender : ARender
{
	RankingListVO m_pRankingListVO;
	Text m_pDescText;
	Text m_pNameText;
	Text m_pPointText;

	void Awake ()
	{
		m_pDescText = this.GetTText ("Text_Desc");
		m_pNameText = this.GetTText ("Text_Name");
		m_pPointText = this.GetTText ("Text_Point");
		SimpleInfoService.GetInstance.AddEventListener (SimpleInfoService.ON_GET_UNION_SIMPLE_INFO_SUCCESS, OnGetInfo);
		SimpleInfoService.GetInstance.AddEventListener (SimpleInfoService.ON_GET_USER_SIMPLE_INFO_SUCCESS, OnGetInfo);
	}

	#region implemented abstract members of ARender

	protected override void refreshView ()
	{
		var conRankInfo = this.data as data.CmdAllianceRankInfo;
		int nID = conRankInfo.rank_id;
		// Throws for a rank_id missing from the configuration. The VO is kept so that
		// onClickRender can pass it on.
		m_pRankingListVO = RankingListConfProxy.GetInstance.GetRankingListVOByID (nID);
		m_pNameText.text = m_pRankingListVO.strName;

		// A null alliance_info removes this row's GameObject. An empty list shows no score and the
		// no-rank text.
		if (conRankInfo.alliance_info != null) {
			if (conRankInfo.alliance_info.Count > 0) {
				if (m_pRankingListVO.bIsPercent) {
					// Same hundredths rule as the detail row: 5000 shows as 50.00.
					m_pPointText.text = ((float)conRankInfo.alliance_info [0].alliance_value / 100f).ToString ("0.00");
				} else {
					m_pPointText.text = conRankInfo.alliance_info [0].alliance_value.ToString ("N0");
				}

				// Type 0 holders are users, prefixed with their cached union's nick. Any other
				// type names a union.
				if (m_pRankingListVO.nType == 0) {
					var conUserInfo = SimpleInfoService.GetInstance.GetUserSimpleInfoByID (conRankInfo.alliance_info [0].alliance_id);
					if (conUserInfo != null) {
						m_pDescText.text = conUserInfo.name;
						var conUnionInfo = SimpleInfoService.GetInstance.GetUnionSimpleInfoByID (conUserInfo.union_id);
						if (conUnionInfo != null) {
							m_pDescText.text = "[" + conUnionInfo.union_nick + "] " + conUserInfo.name;
						}
					}
				} else {
					var conUnionInfo = SimpleInfoService.GetInstance.GetUnionSimpleInfoByID (conRankInfo.alliance_info [0].alliance_id);
					if (conUnionInfo != null) {
						m_pDescText.text = "[" + conUnionInfo.union_nick + "] " + conUnionInfo.union_name;
					}
				}
			} else {
				m_pPointText.text = string.Empty;
				m_pDescText.text = LM.getText ("com@NoRank");
			}
		} else {
			GameObject.Destroy (this.gameObject);
		}
	}

	#endregion

	void OnGetInfo (TEvent pTEvent)
	{
		this.refreshView ();
	}

	public override void onClickRender ()
	{
		var conRankInfo = this.data as data.CmdAllianceRankInfo;
		if (conRankInfo.alliance_info != null && conRankInfo.alliance_info.Count > 0) {
			// The session must be set before InitView, which reads the title and ranking ID from
			// it. The root object goes to the new view's PreView component.
			RankingDetalSession.GetInstance.pRankingListVO = m_pRankingListVO;
			RankingDetalView.Create ().InitView (this.transform.root.gameObject);
		}
	}

	void OnDestroy ()
	{
		SimpleInfoService.GetInstance.RemoveEventListener (SimpleInfoService.ON_GET_UNION_SIMPLE_INFO_SUCCESS, OnGetInfo);
		SimpleInfoService.GetInstance.RemoveEventListener (SimpleInfoService.ON_GET_USER_SIMPLE_INFO_SUCCESS, OnGetInfo);
	}
}
