/*
 * Describes one download: the constructor stores the URL, type, optional callbacks and custom
 * parameter, then creates the WWW, which starts fetching at once. nLoadTotalCount is a counter
 * that marks the request as timed out once it passes TIME_OUT_COUNT.
 */
using UnityEngine;
using System.Collections.Generic;

//记录加载进度回调
public class LoadRequest
{
	public delegate void DownCompleteDelegate(LoadParam pLoadParam);
	public delegate void ErrorDelegate(LoadRequest pLoadRequest);
	public delegate void ProcessDelegate(float fProcessValue, int nFileTotalSize = 0);

	public DownCompleteDelegate hCompleteFunction;
	public ErrorDelegate hErrorFunction;
	public ProcessDelegate hProcessFunction;

	public const int TIME_OUT_COUNT = 120;
	public List<object> pCustomParamList = new List<object>();
	public bool bIsTimeOut = false;
	public bool bIsAlreadyDeal = false;

	public string strRequestURL;
	public LoadFileType eFileType;
	public WWW pWWWObject;
	public int nPriotiry;

	private int m_nLoadTotalCount = 0;
	public int nLoadTotalCount
	{
		get
		{
			return m_nLoadTotalCount;
		}
		set
		{
			m_nLoadTotalCount = value;
			// A count above 120, such as 121, sets bIsTimeOut, and lowering the count again never
			// clears it.
			if (m_nLoadTotalCount > TIME_OUT_COUNT)
			{
				bIsTimeOut = true;
			}

		}
	}

	public LoadRequest
	(
		string strURL = "",
		DownCompleteDelegate hCompleteFunc = null,
		object pCustomParam = null,
		LoadFileType eFileType = LoadFileType.TXT,
		ErrorDelegate hErrorFunc = null,
		ProcessDelegate hProcessFunc = null
	)
	{
		strRequestURL = strURL;
		this.eFileType = eFileType;
		if (null != hCompleteFunc)
			hCompleteFunction = hCompleteFunc;
		// A null parameter is not added, so the list may be empty.
		if (null != pCustomParam)
			pCustomParamList.Add(pCustomParam);
		if (null != hErrorFunc)
			hErrorFunction = hErrorFunc;

		if (null != hProcessFunc)
			hProcessFunction = hProcessFunc;

		pWWWObject = new WWW(strRequestURL);
		pWWWObject.threadPriority = ThreadPriority.Normal;
	}
}
