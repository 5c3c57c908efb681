using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Download queue over WWW. Each Load starts its request at once (LoadRequest does); a
/// LoadManagerCheckQueue then polls every 50 ms, in priority order (higher first), and hands each
/// finished request to its callback: the completion callback with a LoadParam, or the error
/// callback on a WWW error or after LoadRequest.TIME_OUT_COUNT polls.
/// </summary>
public class LoadManager : TInstance<LoadManager>
{
	private List<LoadRequest> m_pRequestList = new List<LoadRequest>();

	/// <summary>
	/// Results kept for loads asked with bIsCache, by URL.
	/// </summary>
	private Dictionary<string, LoadParam> m_pCacheDictionary = new Dictionary<string, LoadParam>();
	private List<LoadRequest> m_pCacheRequestList = new List<LoadRequest>();

	private bool m_bIsLoading = false;

	public bool bIsLoading
	{
		get{return m_bIsLoading;}
	}

	/// <summary>
	/// With bIsCache the result is kept, and a later load of the same URL with bIsCache is answered
	/// from it at once, without a download.
	/// </summary>
	public void Load
	(
		string strURL,
		LoadRequest.DownCompleteDelegate hCompleteFunc,
		object pCustomParam,
		LoadFileType eFileType,
		int nPriority,
		LoadRequest.ErrorDelegate hErrorFunc,
		LoadRequest.ProcessDelegate hProcessFunc = null,
		bool bIsCache = false
	)
	{
		LoadParam pCachedParam;
		if (bIsCache && m_pCacheDictionary.TryGetValue(strURL, out pCachedParam))
		{
			if (null != hCompleteFunc)
				hCompleteFunc(pCachedParam);
			return;
		}

		LoadRequest pLoadRequest = new LoadRequest(strURL, hCompleteFunc, pCustomParam, eFileType, hErrorFunc, hProcessFunc);
		pLoadRequest.nPriotiry = nPriority;
		if (bIsCache)
			m_pCacheRequestList.Add(pLoadRequest);

		// Inserted after every request of the same or a higher priority, so equal ones keep their order.
		int nIndex = m_pRequestList.FindIndex(p => p.nPriotiry < nPriority);
		if (nIndex < 0)
			m_pRequestList.Add(pLoadRequest);
		else
			m_pRequestList.Insert(nIndex, pLoadRequest);

		m_bIsLoading = true;
		BeginCheckQueue();
	}

	void BeginCheckQueue()
	{
		LoadManagerCheckQueue pCheckQueue = Object.FindObjectOfType<LoadManagerCheckQueue>();
		if (pCheckQueue == null)
		{
			pCheckQueue = new GameObject("LoadManagerCheckQueue").AddComponent<LoadManagerCheckQueue>();
			pCheckQueue.hCallAction = CheckQueue;
		}
	}

	void CheckQueue()
	{
		// A callback may start new loads, so the list is walked over a copy.
		List<LoadRequest> pRequestList = new List<LoadRequest>(m_pRequestList);
		foreach (LoadRequest pLoadRequest in pRequestList)
		{
			WWW pWWW = pLoadRequest.pWWWObject;
			pLoadRequest.nLoadTotalCount++;

			if (!pWWW.isDone && !pLoadRequest.bIsTimeOut)
			{
				if (null != pLoadRequest.hProcessFunction)
					pLoadRequest.hProcessFunction(pWWW.progress);
				continue;
			}

			m_pRequestList.Remove(pLoadRequest);
			bool bIsCache = m_pCacheRequestList.Remove(pLoadRequest);
			pLoadRequest.bIsAlreadyDeal = true;
			// Cleared before the last callback, so a callback sees whether anything is still loading.
			m_bIsLoading = m_pRequestList.Count > 0;

			if (pWWW.isDone && string.IsNullOrEmpty(pWWW.error))
			{
				LoadParam pLoadParam = new LoadParam();
				pLoadParam.eFileType = pLoadRequest.eFileType;
				pLoadParam.strURL = pLoadRequest.strRequestURL;
				pLoadParam.nPriority = pLoadRequest.nPriotiry;
				if (pLoadRequest.pCustomParamList.Count > 0)
					pLoadParam.pParam = pLoadRequest.pCustomParamList[0];
				switch (pLoadRequest.eFileType)
				{
				case LoadFileType.TXT:
					pLoadParam.strText = pWWW.text;
					break;
				case LoadFileType.IMAGE:
					pLoadParam.pTexture2D = pWWW.texture;
					break;
				}
				pWWW.Dispose();

				if (bIsCache)
					m_pCacheDictionary[pLoadRequest.strRequestURL] = pLoadParam;

				if (null != pLoadRequest.hCompleteFunction)
					pLoadRequest.hCompleteFunction(pLoadParam);
			}
			else
			{
				DebugUtil.LogWarning("LoadManager - load failed: " + pLoadRequest.strRequestURL + " " + (pLoadRequest.bIsTimeOut ? "time out" : pWWW.error));
				pWWW.Dispose();

				if (null != pLoadRequest.hErrorFunction)
					pLoadRequest.hErrorFunction(pLoadRequest);
			}
		}
	}
}
