/*
 * Renders one row of a ranking's detail list from a CmdAllianceInfo: the score, the holder's
 * display name and, for the top three rows, a rank badge. Names come from SimpleInfoService's
 * cache, so a row drawn before that data arrives is drawn again when the service reports user or
 * union info loaded. The listeners added in Awake are removed in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankingDetalRender : ARender
{
	/// <summary>
	/// Indexed directly by render order 0, 1 and 2, so at least three sprites are needed.
	/// </summary>
	public Sprite[] RankSprite;
	Image m_pIconImage;
	Text m_pNameText;
	Text m_pPointText;

	void Awake ()
	{
		m_pIconImage = this.GetTImage ("Image_Rank");
		m_pNameText = this.GetTText ("Text_Name");
		m_pPointText = this.GetTText ("Text_Point");

		SimpleInfoService.GetInstance.AddEventListener (SimpleInfoService.ON_GET_UNION_SIMPLE_INFO_SUCCESS, OnGetInfo);
		SimpleInfoService.GetInstance.AddEventListener (SimpleInfoService.ON_GET_USER_SIMPLE_INFO_SUCCESS, OnGetInfo);
	}

	#region implemented abstract members of ARender

	protected override void refreshView ()
	{
		var conRankInfo = this.data as data.CmdAllianceInfo;
		// Percent rankings store hundredths, so 1234 shows as 12.34. Other rankings use N0
		// grouping, so 1234 shows as 1,234 under a comma-grouping culture.
		if (RankingDetalSession.GetInstance.pRankingListVO.bIsPercent) {
			m_pPointText.text = ((float)conRankInfo.alliance_value / 100f).ToString ("0.00");
		} else {
			m_pPointText.text = conRankInfo.alliance_value.ToString ("N0");
		}

		// Type 0 entries are users, and the name gets a [union nick] prefix only when the user's
		// union is cached and has a nick. Any other type is a union. A missing cache entry leaves
		// the text as it was.
		if (RankingDetalSession.GetInstance.pRankingListVO.nType == 0) {
			var conUserInfo = SimpleInfoService.GetInstance.GetUserSimpleInfoByID (conRankInfo.alliance_id);
			if (conUserInfo != null) {
				m_pNameText.text = conUserInfo.name;
				var conUnionInfo = SimpleInfoService.GetInstance.GetUnionSimpleInfoByID (conUserInfo.union_id);
				if (conUnionInfo != null && !string.IsNullOrEmpty (conUnionInfo.union_nick)) {
					m_pNameText.text = "[" + conUnionInfo.union_nick + "] " + conUserInfo.name;
				}
			}
		} else {
			var conUnionInfo = SimpleInfoService.GetInstance.GetUnionSimpleInfoByID (conRankInfo.alliance_id);
			if (conUnionInfo != null) {
				m_pNameText.text = "[" + conUnionInfo.union_nick + "] " + conUnionInfo.union_name;
			}
		}

		switch (this.renderOrder) {
		case 0:
		case 1:
		case 2:
			m_pIconImage.gameObject.SetActive (true);
			m_pIconImage.sprite = RankSprite [this.renderOrder];
			break;
		default:
			m_pIconImage.gameObject.SetActive (false);
			break;
		}
	}

	#endregion

	void OnGetInfo (TEvent pTEvent)
	{
		this.refreshView ();
	}

	void OnDestroy ()
	{
		SimpleInfoService.GetInstance.RemoveEventListener (SimpleInfoService.ON_GET_UNION_SIMPLE_INFO_SUCCESS, OnGetInfo);
		SimpleInfoService.GetInstance.RemoveEventListener (SimpleInfoService.ON_GET_USER_SIMPLE_INFO_SUCCESS, OnGetInfo);
	}
}
