/*
 * Sends ranking requests over SocketWrapper and turns the replies into events for the views.
 * OnInitialize subscribes to server messages and OnDispose unsubscribes. The constructor calls
 * Initialize, so the singleton listens from creation. A ranking-list reply also gathers the IDs of
 * every listed user and union and asks SimpleInfoService for their names before dispatching.
 */
using System.Collections.Generic;

/// <summary>
///排行榜业务逻辑
/// </summary>
public class RankingListService : TInstanceWithEventDispatcher<RankingListService>
{
	public const string ON_GET_RANKING_LIST_SUCCESS = "ON_GET_RANKING_LIST_SUCCESS";
	public const string ON_GET_RANKING_LIST_FAIL = "ON_GET_RANKING_LIST_FAIL";
	public const string ON_GET_SPECIAL_RANKING_LIST_SUCCESS = "ON_GET_SPECIAL_RANKING_LIST_SUCCESS";
	public const string ON_GET_SPECIAL_RANKING_LIST_FAIL = "ON_GET_SPECIAL_RANKING_LIST_FAIL";

	public RankingListService ()
	{
		Initialize ();
	}

	protected override void OnInitialize ()
	{
		SocketWrapper.Instance.OnSeverMsg += OnSeverMsg;
		m_bIsInit = true;
	}

	protected override void OnDispose ()
	{
		SocketWrapper.Instance.OnSeverMsg -= OnSeverMsg;
		base.OnDispose ();
	}

	void OnSeverMsg (data.CsInfo pCsInfo)
	{
		// Only these two reply commands are handled; every other message is ignored.
		if (pCsInfo.cmd == data.CmdID.RspAllianceRankInfo) {
			if (pCsInfo.result == 0) {
				var conList = pCsInfo.ext_info.rsp_alliance_rank.alliance_rank_info;
				List<int> conUnionIDList = new List<int> ();
				List<int> conUserIDList = new List<int> ();
				foreach (var pInfo in conList) {
					// A rank_id missing from the configuration throws here, so neither event is
					// dispatched for that reply.
					var pRankingListVO = RankingListConfProxy.GetInstance.GetRankingListVOByID (pInfo.rank_id);
					foreach (var pAllianceInfo in pInfo.alliance_info) {
						// Type 1 IDs are unions and every other type's IDs are users. IndexOf
						// keeps each ID once per reply, so a user ranked in three lists is
						// requested once.
						if (pRankingListVO.nType == 1) {
							if (conUnionIDList.IndexOf (pAllianceInfo.alliance_id) == -1) {
								conUnionIDList.Add (pAllianceInfo.alliance_id);
							}
						} else {
							if (conUserIDList.IndexOf (pAllianceInfo.alliance_id) == -1) {
								conUserIDList.Add (pAllianceInfo.alliance_id);
							}
						}
					}
				}

				if (conUnionIDList.Count > 0) {
					SimpleInfoService.GetInstance.ReqUnionSimpleInfo (conUnionIDList);
					SimpleInfoService.GetInstance.ForceReqUnionSimpleInfo ();
				}

				if (conUserIDList.Count > 0) {
					SimpleInfoService.GetInstance.ReqUserSimpleInfo (conUserIDList, true);
					SimpleInfoService.GetInstance.ForceReqUserSimpleInfo ();
				}

				// Dispatched without waiting for the info replies; renders refresh on
				// SimpleInfoService's success events.
				DispatchEvent (ON_GET_RANKING_LIST_SUCCESS, pCsInfo.ext_info.rsp_alliance_rank.alliance_rank_info);
			} else {
				DispatchEvent (ON_GET_RANKING_LIST_FAIL);
			}
		} else if (pCsInfo.cmd == data.CmdID.RspSpecialRank) {
			if (pCsInfo.result == 0) {
				DispatchEvent (ON_GET_SPECIAL_RANKING_LIST_SUCCESS, pCsInfo.ext_info1.rsp_special_rank.alliance_rank_info);
			} else {
				DispatchEvent (ON_GET_SPECIAL_RANKING_LIST_FAIL);
			}
		}
	}

	/// <summary>
	/// Single-ID overload. nCount is the number of entries asked for per ranking, 1 by default.
	/// </summary>
	public uint GetRankingList (int nRankingID, int nCount = 1)
	{
		List<int> conList = new List<int> ();
		conList.Add (nRankingID);
		return GetRankingList (conList, nCount);
	}

	/// <summary>
	/// Builds one request for all listed IDs on the player's own server (base_k) and returns
	/// SendData's result.
	/// </summary>
	public uint GetRankingList (List<int> pRankingIDList, int nCount = 1)
	{
		data.CsInfo pCsInfo = new data.CsInfo ();
		pCsInfo.ext_info = new data.CsExtInfo ();
		pCsInfo.cmd = data.CmdID.ReqAllianceRankInfo;
		data.CmdReqRankInfo pCsRankInfo = new data.CmdReqRankInfo ();
		pCsRankInfo.rank_id.AddRange (pRankingIDList);
		pCsRankInfo.rank_num = nCount;
		pCsRankInfo.server_id = LoginService.Instance.loginInfo.home_user_data.base_info.base_k;
		pCsInfo.ext_info.req_alliance_rank = pCsRankInfo;
		return SocketWrapper.Instance.SendData (pCsInfo);
	}

	public uint GetSpecialRankingInfo (int nRankingID)
	{
		var pRankingListVO = RankingListConfProxy.GetInstance.GetRankingListVOByID (nRankingID);
		// Subject ID: the player's uin for type 0 rankings, otherwise the union ID, or 0 when the
		// player has no union data.
		int nID = 0;
		if (pRankingListVO.nType == 0) {
			nID = LoginService.Instance.loginInfo.home_user_data.base_info.uin;
		} else {
			if (LoginService.Instance.loginInfo.union_data != null) {
				nID = LoginService.Instance.loginInfo.union_data.union_id;
			}
		}

		return GetSpecialRankingInfo (LoginService.Instance.loginInfo.home_user_data.base_info.base_k, nID, nRankingID);
	}

	public uint GetSpecialRankingInfo (int nServerID, int nID, int nRankingID)
	{
		return GetSpecialRankingInfo (nServerID, nID, new List<int> () { nRankingID });
	}

	/// <summary>
	/// Uses ext_info1, and the reply is read from ext_info1 too, unlike the plain ranking request.
	/// </summary>
	public uint GetSpecialRankingInfo (int nServerID, int nID, List<int> pRankingIDList)
	{
		data.CsInfo pCsInfo = new data.CsInfo ();
		pCsInfo.ext_info1 = new data.CsExtInfo1 ();
		pCsInfo.cmd = data.CmdID.ReqSpecialRank;
		data.CmdReqSpecialRank pCsRank = new data.CmdReqSpecialRank ();
		pCsRank.id = nID;
		pCsRank.server_id = nServerID;
		pCsRank.rank_id.AddRange (pRankingIDList);
		pCsInfo.ext_info1.req_special_rank = pCsRank;
		return SocketWrapper.Instance.SendData (pCsInfo);
	}
}
