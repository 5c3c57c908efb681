using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.translate;

/// <summary>
/// Queue of chat translations through the Microsoft Translator HTTP service, the twin of
/// LoadManager. Each Translate starts a TranslateRequest (detect, then translate); a
/// TranslateManagerCheckQueue polls every 50 ms, in priority order (higher first). Finished
/// translations are kept by target language and text, so a later Translate of the same text (the
/// player's tap after ChatService warmed it) is answered at once.
/// </summary>
public class TranslateManager : TInstance<TranslateManager>
{
	/// <summary>
	/// The translator's addresses, like AdmAuthentication.DatamarketAccessUri; the start points
	/// all three at the server it is given.
	/// </summary>
	public static string Detect_URL = "http://api.microsofttranslator.com/v2/Http.svc/Detect";
	public static string Translate_URL = "http://api.microsofttranslator.com/v2/Http.svc/Translate";

	private List<TranslateRequest> m_pRequestList = new List<TranslateRequest>();
	private Dictionary<string, TranslateVO> m_pTranslateVODictionary = new Dictionary<string, TranslateVO>();

	private bool m_bIsLoading = false;

	public bool bIsLoading
	{
		get{return m_bIsLoading;}
	}

	public static string UrlEncode(string strText)
	{
		return Uri.EscapeDataString(strText);
	}

	/// <summary>
	/// The requests carry the access token, so its refresh starts with the manager.
	/// </summary>
	protected override void OnInitialize()
	{
		base.OnInitialize();
		TInstance<AdmAuthentication>.GetInstance.Initialize();
		m_bIsInit = true;
	}

	/// <summary>
	/// Calls hCompleteFunc with the translation. Without an access token nothing is sent and no
	/// callback comes, so the caller keeps showing the original text.
	/// </summary>
	public void Translate
	(
		string strText,
		TranslateRequest.LoadCompleteDelegate hCompleteFunc,
		object pCustomParam = null,
		int nPriority = 0,
		TranslateRequest.LoadErrorDelegate hErrorFunc = null
	)
	{
		TranslateVO pTranslateVO = new TranslateVO(strText);
		TranslateVO pDoneVO;
		if (m_pTranslateVODictionary.TryGetValue(GetKey(pTranslateVO), out pDoneVO))
		{
			if (hCompleteFunc != null)
				hCompleteFunc(pDoneVO);
			return;
		}

		if (string.IsNullOrEmpty(strText) || !TInstance<AdmAuthentication>.GetInstance.bIsLoadToken)
			return;

		TranslateRequest pTranslateRequest = new TranslateRequest(pTranslateVO, hCompleteFunc, pCustomParam, hErrorFunc);
		pTranslateRequest.nPriotiry = nPriority;

		// Inserted after every request of the same or a higher priority, so equal ones keep their order.
		int nIndex = m_pRequestList.FindIndex(p => p.nPriotiry < nPriority);
		if (nIndex < 0)
			m_pRequestList.Add(pTranslateRequest);
		else
			m_pRequestList.Insert(nIndex, pTranslateRequest);

		m_bIsLoading = true;
		BeginCheckQueue();
	}

	/// <summary>
	/// Drops every request still running, without calling its callbacks; finished translations
	/// stay kept.
	/// </summary>
	public void ClearQueue()
	{
		foreach (TranslateRequest pTranslateRequest in m_pRequestList)
		{
			pTranslateRequest.bIsAlreadyDeal = true;
			pTranslateRequest.pWWWObject.Dispose();
		}
		m_pRequestList.Clear();
		m_bIsLoading = false;
	}

	string GetKey(TranslateVO pTranslateVO)
	{
		return pTranslateVO.strToCode + ":" + pTranslateVO.strText;
	}

	void BeginCheckQueue()
	{
		TranslateManagerCheckQueue pCheckQueue = UnityEngine.Object.FindObjectOfType<TranslateManagerCheckQueue>();
		if (pCheckQueue == null)
		{
			pCheckQueue = new GameObject("TranslateManagerCheckQueue").AddComponent<TranslateManagerCheckQueue>();
			pCheckQueue.hCallAction = CheckQueue;
		}
	}

	void CheckQueue()
	{
		// A callback may start new translations, so the list is walked over a copy.
		List<TranslateRequest> pRequestList = new List<TranslateRequest>(m_pRequestList);
		foreach (TranslateRequest pTranslateRequest in pRequestList)
		{
			if (pTranslateRequest.bIsAlreadyDeal)
				continue;

			WWW pWWW = pTranslateRequest.pWWWObject;
			pTranslateRequest.nLoadTotalCount++;

			if (!pWWW.isDone)
			{
				if (pTranslateRequest.bIsTimeOut)
					Finish(pTranslateRequest, RequestResult.TimeOut);
				continue;
			}

			if (!string.IsNullOrEmpty(pWWW.error))
			{
				DebugUtil.LogWarning("TranslateManager - " + pWWW.error);
				Finish(pTranslateRequest, RequestResult.Fail);
				continue;
			}

			string strReply = pWWW.text;
			pWWW.Dispose();
			if (!pTranslateRequest.bIsDetect)
			{
				// Sends the translate request, or copies the text when it is already in the target
				// language.
				pTranslateRequest.SetToCode(strReply);
				if (!pTranslateRequest.bIsDetect)
				{
					Finish(pTranslateRequest, RequestResult.Fail);
					continue;
				}
			}
			else
			{
				pTranslateRequest.SetTranslation(strReply);
				if (!pTranslateRequest.bIsTranslate)
				{
					Finish(pTranslateRequest, RequestResult.Fail);
					continue;
				}
			}

			if (pTranslateRequest.bIsComplete)
				Finish(pTranslateRequest, RequestResult.Success);
		}
	}

	void Finish(TranslateRequest pTranslateRequest, RequestResult eResult)
	{
		m_pRequestList.Remove(pTranslateRequest);
		pTranslateRequest.bIsAlreadyDeal = true;
		// Cleared before the last callback, so a callback sees whether anything is still loading.
		m_bIsLoading = m_pRequestList.Count > 0;
		TInstance<TalkingDataManager>.GetInstance.OnTranslateResult(eResult);

		if (eResult == RequestResult.Success)
		{
			m_pTranslateVODictionary[GetKey(pTranslateRequest.pTranslateVO)] = pTranslateRequest.pTranslateVO;
			if (pTranslateRequest.hCompleteFunction != null)
				pTranslateRequest.hCompleteFunction(pTranslateRequest.pTranslateVO);
		}
		else
		{
			pTranslateRequest.pWWWObject.Dispose();
			if (pTranslateRequest.hErrorFunction != null)
				pTranslateRequest.hErrorFunction(pTranslateRequest);
		}
	}
}
