/*
 * Keeps the client-side state of one mail list: the active mail type, the pages loaded so far, the
 * server's total count and the user's selection. CreateSession clears everything and asks
 * MailService for the first page. The success handler turns each MailInfo into a MailVO, then
 * resolves sender user info and, from that, alliance info through AllianceCreateAndJoinService,
 * dispatching ON_SESSION_CHANGE after each stage so the view can redraw as names arrive. Delete,
 * read and save replies update the loaded MailVOs in place, and any reply whose type differs from
 * the active one is dropped.
 */
using System;
using System.Collections.Generic;
using data;
using UnityEngine;
using UnityEngine.UI;

public class MailSession : TInstanceWithEventDispatcher<MailSession>
{
	/// <summary>
	/// Raised when the selected set or the select-all flag changes, and after every delete.
	/// </summary>
	public const string ON_SELECT_CHANGE = "ON_SELECT_CHANGE";

	/// <summary>
	/// Raised when the loaded MailVOs or their read, saved, sender or alliance data change.
	/// </summary>
	public const string ON_SESSION_CHANGE = "ON_SESSION_CHANGE";

	private List<MailVO> m_pMailVOList;

	/// <summary>
	/// Alliance ids of resolved senders, sent together in one alliance info request.
	/// </summary>
	private List<int> m_pFromAllianceIDList;

	/// <summary>
	/// Nonzero sender ids whose user info was not found in the cache and still has to be requested.
	/// </summary>
	private List<int> m_pFromUserIDList;

	/// <summary>
	/// Instance ids of the mails the user has ticked; SelectMail adds or removes one and SelectALL
	/// adds every loaded one.
	/// </summary>
	private List<int> m_pSelectInstIDList;

	/// <summary>
	/// When true, nSelectCount and DeleteSelected act on all mails of the active type on the
	/// server, not only on those loaded.
	/// </summary>
	private bool m_bIsSelectALL;

	/// <summary>
	/// Mail type of the current session; replies for any other type are ignored.
	/// </summary>
	private int m_nActiveType;

	/// <summary>
	/// Transaction id of the pending user info request, used to match its reply.
	/// </summary>
	private uint m_uTransDex;

	private int m_nEndIndex;

	/// <summary>
	/// Start of the range from the last page reply; LoadMore derives its next request from it.
	/// </summary>
	private int m_nStartIndex;

	private int m_nTotalNum;

	public int nStartIndex
	{
		get { return m_nStartIndex; }
	}

	public int nEndIndex
	{
		get { return m_nEndIndex; }
	}

	public int nTotalNum
	{
		get { return m_nTotalNum; }
	}

	public List<MailVO> pMailVOList
	{
		get { return m_pMailVOList; }
	}

	public int nLoadCount
	{
		get { return m_pMailVOList.Count; }
	}

	public int nSelectCount
	{
		// With select-all the count is the server total, so 40 mails with 10 loaded gives 40, not
		// 10.
		get { return m_bIsSelectALL ? m_nTotalNum : m_pSelectInstIDList.Count; }
	}

	public MailSession()
	{
		m_pFromAllianceIDList = new List<int>();
		m_pFromUserIDList = new List<int>();
		m_pMailVOList = new List<MailVO>();
		m_pSelectInstIDList = new List<int>();
	}

	protected override void OnInitialize()
	{
		// OnDispose removes these same eight handlers.
		TInstanceWithEventDispatcher<MailService>.GetInstance.AddEventListener("ON_GET_MAIL_SIMPLE_INFO_SUCCESS", OnGetSimpleInfoSuccess);
		TInstanceWithEventDispatcher<MailService>.GetInstance.AddEventListener("ON_GET_MAIL_SIMPLE_INFO_FAIL", OnGetSimpleInfoFail);
		TInstanceWithEventDispatcher<MailService>.GetInstance.AddEventListener("ON_DELETE_MAIL_SUCCESS", OnDeleteMailSuccess);
		TInstanceWithEventDispatcher<MailService>.GetInstance.AddEventListener("ON_DELETE_MAIL_FAIL", OnDeleteMailFail);
		TInstanceWithEventDispatcher<MailService>.GetInstance.AddEventListener("ON_READ_MAIL_SUCCESS", OnReadMailSuccess);
		TInstanceWithEventDispatcher<MailService>.GetInstance.AddEventListener("ON_READ_MAIL_FAIL", OnReadMailFail);
		TInstanceWithEventDispatcher<MailService>.GetInstance.AddEventListener("ON_SAVE_MAIL_SUCCESS", OnSaveMailSuccess);
		TInstanceWithEventDispatcher<MailService>.GetInstance.AddEventListener("ON_SAVE_MAIL_FAIL", OnSaveMailFail);
		m_bIsInit = true;
	}

	protected override void OnDispose()
	{
		if (m_pFromAllianceIDList != null)
		{
			m_pFromAllianceIDList.Clear();
			m_pFromAllianceIDList = null;
		}
		if (m_pMailVOList != null)
		{
			m_pMailVOList.Clear();
			m_pMailVOList = null;
		}
		if (m_pSelectInstIDList != null)
		{
			m_pSelectInstIDList.Clear();
			m_pSelectInstIDList = null;
		}
		if (m_pFromUserIDList != null)
		{
			m_pFromUserIDList.Clear();
			m_pFromUserIDList = null;
		}
		TInstanceWithEventDispatcher<MailService>.GetInstance.RemoveEventListener("ON_GET_MAIL_SIMPLE_INFO_SUCCESS", OnGetSimpleInfoSuccess);
		TInstanceWithEventDispatcher<MailService>.GetInstance.RemoveEventListener("ON_GET_MAIL_SIMPLE_INFO_FAIL", OnGetSimpleInfoFail);
		TInstanceWithEventDispatcher<MailService>.GetInstance.RemoveEventListener("ON_DELETE_MAIL_SUCCESS", OnDeleteMailSuccess);
		TInstanceWithEventDispatcher<MailService>.GetInstance.RemoveEventListener("ON_DELETE_MAIL_FAIL", OnDeleteMailFail);
		TInstanceWithEventDispatcher<MailService>.GetInstance.RemoveEventListener("ON_READ_MAIL_SUCCESS", OnReadMailSuccess);
		TInstanceWithEventDispatcher<MailService>.GetInstance.RemoveEventListener("ON_READ_MAIL_FAIL", OnReadMailFail);
		TInstanceWithEventDispatcher<MailService>.GetInstance.RemoveEventListener("ON_SAVE_MAIL_SUCCESS", OnSaveMailSuccess);
		TInstanceWithEventDispatcher<MailService>.GetInstance.RemoveEventListener("ON_SAVE_MAIL_FAIL", OnSaveMailFail);
		base.OnDispose();
	}

	private void OnGetSimpleInfoFail(TEvent pEvent)
	{
		Alert.Show(null, LM.getText("com@GetMailSimpleInfoFail"));
	}

	private void OnGetSimpleInfoSuccess(TEvent pEvent)
	{
		CmdRspGetMailSimpleInfo pCmdRspGetMailSimpleInfo = pEvent.data as CmdRspGetMailSimpleInfo;
		// A reply for another type, such as a late page that arrives after a tab switch, is
		// dropped.
		if (pCmdRspGetMailSimpleInfo.type != m_nActiveType)
		{
			return;
		}
		m_nStartIndex = pCmdRspGetMailSimpleInfo.begin;
		m_nEndIndex = pCmdRspGetMailSimpleInfo.end;
		m_nTotalNum = pCmdRspGetMailSimpleInfo.having_num;
		// Loaded pages accumulate, because each reply appends to the list; only CreateSession and
		// a delete that leaves zero mails clear it.
		using (List<MailInfo>.Enumerator enumerator = pCmdRspGetMailSimpleInfo.maileInfo_list.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				MailInfo current = enumerator.Current;
				MailVO mailVO = new MailVO();
				mailVO.SetReadStatus(current.read_flag == 1);
				// Type 3 mails are always shown as saved and read, whatever their flags say.
				if (pCmdRspGetMailSimpleInfo.type == 3)
				{
					mailVO.bIsSaved = true;
					mailVO.SetReadStatus(true);
				}
				else
				{
					mailVO.bIsSaved = current.save_flag == 1;
				}
				mailVO.nAttributeInfoID = current.index;
				mailVO.nInstID = current.inst_id;
				mailVO.nMessageID = current.word_id;
				mailVO.nType = pCmdRspGetMailSimpleInfo.type;
				mailVO.nUID_From = current.from_uin;
				mailVO.nUID_To = current.to_uin;
				mailVO.pParamList = current.param;
				mailVO.uDate = current.create_time;
				current.bookmark_info.ForEach(delegate(BookmarkInfo pMarkInfo)
				{
					mailVO.pMapMarkVOList.Add(new MapMarkVO(pMarkInfo));
				});
				m_pMailVOList.Add(mailVO);
			}
		}
		// Sorting by MailVO's own ordering merges the new page with earlier ones, and nIndex is
		// then renumbered from 1, so GetMailVOByIndex(1) returns the first sorted mail.
		m_pMailVOList.Sort();
		for (int i = 0; i < m_pMailVOList.Count; i++)
		{
			m_pMailVOList[i].nIndex = i + 1;
			if (m_pMailVOList[i].nUID_From != 0 && m_pFromUserIDList.IndexOf(m_pMailVOList[i].nUID_From) == -1)
			{
				m_pFromUserIDList.Add(m_pMailVOList[i].nUID_From);
			}
		}
		for (int j = 0; j < m_pFromUserIDList.Count; j++)
		{
			// Senders the alliance service can already return get their info attached at once and
			// their alliance id queued, and they are removed from the pending list.
			UserSimpleInfo pUserSimpleInfo = AllianceCreateAndJoinService.instance.getUserSimpleInfoByID(m_pFromUserIDList[j], false);
			if (pUserSimpleInfo != null)
			{
				List<MailVO> pFromUserMailVOList = m_pMailVOList.FindAll((MailVO pVO) => pVO.nUID_From == m_pFromUserIDList[j]);
				m_pFromAllianceIDList.Add(pUserSimpleInfo.union_id);
				using (List<MailVO>.Enumerator enumerator2 = pFromUserMailVOList.GetEnumerator())
				{
					while (enumerator2.MoveNext())
					{
						MailVO current2 = enumerator2.Current;
						current2.pUserSimpleInfo = pUserSimpleInfo;
					}
				}
				m_pFromUserIDList.Remove(m_pFromUserIDList[j]);
			}
		}
		// Only senders that are still unresolved are requested, and the alliance request then
		// waits for that reply; otherwise it is sent now for the cached senders.
		if (m_pFromUserIDList.Count > 0)
		{
			AllianceCreateAndJoinService.instance.addEventListener("ON_GET_USER_SIMPLE_INFO", OnGetUserSimpleInfoSuccess);
			AllianceCreateAndJoinService.instance.addEventListener("ON_GET_USER_SIMPLE_INFO_FAIL", OnGetUserSimpleInfoFail);
			m_uTransDex = AllianceCreateAndJoinService.instance.reqUserSimpleInfo(m_pFromUserIDList);
		}
		else if (m_pFromAllianceIDList.Count > 0)
		{
			AllianceCreateAndJoinService.instance.addEventListener("ON_GET_ALLIANCE_SIMPLE_INFO", OnGetUnionSimpleInfoSuccess);
			AllianceCreateAndJoinService.instance.addEventListener("ON_GET_ALLIANCE_SIMPLE_INFO_FAIL", OnGetUnionSimpleInfoFail);
			AllianceCreateAndJoinService.instance.reqAllianceSimpleInfo(m_pFromAllianceIDList);
		}
		// Dispatched before any lookup returns, so the list is drawn first and names fill in on
		// later ON_SESSION_CHANGE events.
		DispatchEvent(ON_SESSION_CHANGE);
	}

	private void OnGetUserSimpleInfoFail(TEvent pEvent)
	{
		// Both listeners are removed on either outcome, so one reply is never handled twice.
		AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO", OnGetUserSimpleInfoSuccess);
		AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO_FAIL", OnGetUserSimpleInfoFail);
		Alert.Show(null, LM.getText("com@GetMailSimpleInfoFail"));
	}

	private void OnGetUserSimpleInfoSuccess(TEvent pEvent)
	{
		// Replies to other user info requests carry a different transaction id and are ignored,
		// leaving the listeners in place.
		if (pEvent.transDex != m_uTransDex)
		{
			return;
		}
		AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO", OnGetUserSimpleInfoSuccess);
		AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO_FAIL", OnGetUserSimpleInfoFail);
		List<UserSimpleInfo> pUserSimpleInfoList = pEvent.data as List<UserSimpleInfo>;
		pUserSimpleInfoList.ForEach(delegate(UserSimpleInfo pUserSimpleInfo)
		{
			List<MailVO> pFromUserMailVOList = m_pMailVOList.FindAll((MailVO pVO) => pVO.nUID_From == pUserSimpleInfo.uin);
			using (List<MailVO>.Enumerator enumerator = pFromUserMailVOList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					MailVO current = enumerator.Current;
					current.pUserSimpleInfo = pUserSimpleInfo;
				}
			}
		});
		// Alliance ids are taken from every mail with user info, cached or just fetched, and each
		// id is added once.
		m_pMailVOList.ForEach(delegate(MailVO pMailVO)
		{
			if (pMailVO.pUserSimpleInfo != null && m_pFromAllianceIDList.IndexOf(pMailVO.pUserSimpleInfo.union_id) == -1)
			{
				m_pFromAllianceIDList.Add(pMailVO.pUserSimpleInfo.union_id);
			}
		});
		if (m_pFromAllianceIDList.Count > 0)
		{
			AllianceCreateAndJoinService.instance.addEventListener("ON_GET_ALLIANCE_SIMPLE_INFO", OnGetUnionSimpleInfoSuccess);
			AllianceCreateAndJoinService.instance.addEventListener("ON_GET_ALLIANCE_SIMPLE_INFO_FAIL", OnGetUnionSimpleInfoFail);
			AllianceCreateAndJoinService.instance.reqAllianceSimpleInfo(m_pFromAllianceIDList);
		}
		DispatchEvent(ON_SESSION_CHANGE);
	}

	private void OnGetUnionSimpleInfoFail(TEvent pEvent)
	{
		AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_ALLIANCE_SIMPLE_INFO", OnGetUnionSimpleInfoSuccess);
		AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_ALLIANCE_SIMPLE_INFO_FAIL", OnGetUnionSimpleInfoFail);
		Alert.Show(null, LM.getText("com@GetMailSimpleInfoFail"));
	}

	private void OnGetUnionSimpleInfoSuccess(TEvent pEvent)
	{
		AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_ALLIANCE_SIMPLE_INFO", OnGetUnionSimpleInfoSuccess);
		AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_ALLIANCE_SIMPLE_INFO_FAIL", OnGetUnionSimpleInfoFail);
		List<UnionSimpleInfo> pUnionSimpleInfoList = pEvent.data as List<UnionSimpleInfo>;
		pUnionSimpleInfoList.ForEach(delegate(UnionSimpleInfo pUnionSimpleInfo)
		{
			// Mails are matched through their sender's union_id, so one alliance record reaches
			// every mail from its members; mails with sender 0 are skipped.
			List<MailVO> pUnionMailVOList = m_pMailVOList.FindAll((MailVO pVO) => pVO.nUID_From != 0 && pVO.pUserSimpleInfo != null && pVO.pUserSimpleInfo.union_id == pUnionSimpleInfo.union_id);
			using (List<MailVO>.Enumerator enumerator = pUnionMailVOList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					MailVO current = enumerator.Current;
					current.pUnionSimpleInfo = pUnionSimpleInfo;
				}
			}
		});
		DispatchEvent(ON_SESSION_CHANGE);
	}

	private void OnDeleteMailFail(TEvent pEvent)
	{
		Alert.Show(null, LM.getText("com@DeleteMailFail"));
	}

	private void OnDeleteMailSuccess(TEvent pEvent)
	{
		CmdRspDelMail info = pEvent.data as CmdRspDelMail;
		if (info.type != m_nActiveType)
		{
			return;
		}
		// The server's new total picks the path: zero clears the whole list and range, otherwise
		// only the listed ids are removed.
		m_nTotalNum = info.having_num;
		if (m_nTotalNum == 0)
		{
			m_pMailVOList.Clear();
			m_nEndIndex = 0;
			m_nStartIndex = 0;
		}
		else
		{
			m_pMailVOList.RemoveAll((MailVO pVO) => info.index.IndexOf(pVO.nInstID) != -1);
			// The range end shrinks by the number of ids in the reply, so an end of 20 with 3
			// deleted becomes 17.
			m_nEndIndex -= info.index.Count;
		}
		// The selection is emptied after any delete, which is why both events are raised.
		m_pSelectInstIDList.Clear();
		DispatchEvent(ON_SESSION_CHANGE);
		DispatchEvent(ON_SELECT_CHANGE);
	}

	private void OnReadMailFail(TEvent pEvent)
	{
		Alert.Show(null, LM.getText("com@ReadMailFail"));
	}

	private void OnReadMailSuccess(TEvent pEvent)
	{
		CmdRspMarkMail info = pEvent.data as CmdRspMarkMail;
		if (info.type != m_nActiveType)
		{
			return;
		}
		m_pMailVOList.ForEach(delegate(MailVO pVO)
		{
			if (info.index.IndexOf(pVO.nInstID) != -1)
			{
				pVO.SetReadStatus(true);
			}
		});
		DispatchEvent(ON_SESSION_CHANGE);
	}

	private void OnSaveMailFail(TEvent pEvent)
	{
		Alert.Show(null, LM.getText("com@SaveMailFail"));
	}

	private void OnSaveMailSuccess(TEvent pEvent)
	{
		CmdRspSaveMail info = pEvent.data as CmdRspSaveMail;
		if (info.type != m_nActiveType)
		{
			return;
		}
		// The reply names a single instance id; if that mail is not loaded, nothing changes and no
		// event is raised.
		MailVO mailVO = m_pMailVOList.Find((MailVO pVO) => info.index == pVO.nInstID);
		if (mailVO != null)
		{
			mailVO.bIsSaved = true;
			DispatchEvent(ON_SESSION_CHANGE);
		}
	}

	/// <summary>
	/// Marks the mail read on the client only, with no server request.
	/// </summary>
	public void ReadMailLocal(MailVO pMailVO)
	{
		pMailVO.SetReadStatus(true);
		DispatchEvent(ON_SESSION_CHANGE);
	}

	/// <summary>
	/// Resets all lists for the new type and requests its first page with both range arguments 0;
	/// the reply arrives in OnGetSimpleInfoSuccess.
	/// </summary>
	public void CreateSession(int nType)
	{
		m_nActiveType = nType;
		m_bIsSelectALL = false;
		m_pFromAllianceIDList.Clear();
		m_pFromUserIDList.Clear();
		m_pMailVOList.Clear();
		m_pSelectInstIDList.Clear();
		TInstanceWithEventDispatcher<MailService>.GetInstance.GetMailSimpleInfoByType(m_nActiveType, 0, 0);
	}

	public uint LoadMore()
	{
		// Requests the page before the current start: start 11 gives 10 and 6, start 4 gives 3 and
		// 1, and the lower value never drops below 1. The returned transaction id lets the caller
		// show a loading state.
		return TInstanceWithEventDispatcher<MailService>.GetInstance.GetMailSimpleInfoByType(m_nActiveType, m_nStartIndex - 1, (m_nStartIndex - 5 > 1) ? (m_nStartIndex - 5) : 1);
	}
	public bool IsLoadALLMessage()
	{
		// True once the loaded list holds at least the server total; the view then hides its
		// load-more button.
		return m_pMailVOList.Count >= m_nTotalNum;
	}
	public bool IsSelected(MailVO pMailVO)
	{
		return m_pSelectInstIDList.IndexOf(pMailVO.nInstID) != -1;
	}

	public MailVO GetMailVOByIndex(int nIndex)
	{
		// Indexes are 1-based to match nIndex, so 1 returns the first mail and 0 or Count plus 1
		// return null.
		if (nIndex > m_pMailVOList.Count || nIndex <= 0)
		{
			return null;
		}
		return m_pMailVOList[nIndex - 1];
	}
	/// <summary>
	/// Toggles one mail; removing any mail also ends select-all.
	/// </summary>
	public void SelectMail(MailVO pMailVO)
	{
		if (m_pSelectInstIDList.IndexOf(pMailVO.nInstID) == -1)
		{
			m_pSelectInstIDList.Add(pMailVO.nInstID);
		}
		else
		{
			if (m_bIsSelectALL)
			{
				m_bIsSelectALL = false;
			}
			m_pSelectInstIDList.Remove(pMailVO.nInstID);
		}
		DispatchEvent(ON_SELECT_CHANGE);
	}

	/// <summary>
	/// Sets select-all and adds each loaded id that is not already in the list, so no id appears
	/// twice.
	/// </summary>
	public void SelectALL()
	{
		m_bIsSelectALL = true;
		m_pMailVOList.ForEach(delegate(MailVO pMailVO)
		{
			if (m_pSelectInstIDList.IndexOf(pMailVO.nInstID) == -1)
			{
				m_pSelectInstIDList.Add(pMailVO.nInstID);
			}
		});
		DispatchEvent(ON_SELECT_CHANGE);
	}

	public void RemoveALL()
	{
		m_pSelectInstIDList.Clear();
		m_bIsSelectALL = false;
		DispatchEvent(ON_SELECT_CHANGE);
	}

	public uint DeleteSelected()
	{
		// With select-all the request sends an empty list with the type and 0, which covers mails
		// not yet loaded; otherwise it sends the loaded MailVOs whose ids are selected.
		if (m_bIsSelectALL)
		{
			return TInstanceWithEventDispatcher<MailService>.GetInstance.DeleteMail(new List<int>(), m_nActiveType, 0);
		}
		return TInstanceWithEventDispatcher<MailService>.GetInstance.DeleteMail(m_pMailVOList.FindAll((MailVO pMailVO) => m_pSelectInstIDList.IndexOf(pMailVO.nInstID) != -1));
	}

	public uint ReadSelected()
	{
		// With select-all the selection is rebuilt from the loaded mails, so only those are sent
		// to be marked read.
		if (m_bIsSelectALL)
		{
			m_pSelectInstIDList.Clear();
			for (int i = 0; i < m_pMailVOList.Count; i++)
			{
				m_pSelectInstIDList.Add(m_pMailVOList[i].nInstID);
			}
		}
		return TInstanceWithEventDispatcher<MailService>.GetInstance.ReadMail(m_pSelectInstIDList, m_nActiveType);
	}
}
