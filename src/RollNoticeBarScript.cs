/*
 * Scrolls queued text messages through a masked bar one at a time with DOTween. Each message runs
 * a cycle: OnTxtSlideCMP picks the next text and hides it, OnSetTextComplete 0.15 s later places
 * it past one edge and tweens it in, OnMoveInComplete scrolls further when the text is wider than
 * the bar, and MoveOut tweens it past the other edge and calls OnTxtSlideCMP again. m_bIsFinish
 * marks an idle bar, so AddMessage starts the cycle only when nothing is running. Text moves right
 * to left by default and left to right with IsReverse.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;

[RequireComponent(typeof(Mask))]
public class RollNoticeBarScript : MonoBehaviour
{
	public bool IsLoop = true;
	
	public bool IsReverse = false;

	public GameObject Text;

	public float MoveInTweenDuration = 2.0f;

	private Vector3 m_pStartPosition;
	
	private Vector3 m_pEndPosition;
	
	private float m_fDuration = 0.0f;

	private List<string> m_pTextList = new List<string>();

	private int m_nTextIndex = 0;
	
	private Tweener m_pTweener;

	private bool m_bIsFinish = true;

	private void Awake()
	{
		// Forces IsLoop to true over any Inspector value, so non-loop mode needs IsLoop set after
		// Awake.
		IsLoop = true;
	}

	/// <summary>
	/// Editor setup from the context menu: centers the text, adds TFont and a ContentSizeFitter at
	/// preferred size, and puts bar and text pivots on the left middle so the text's x position is
	/// measured from the bar's left edge.
	/// </summary>
	[ContextMenu("Init Script")]
	private void InitScript()
	{
		if (Text == null)
		{
			DebugUtil.Log("需要添加Child,Text!");
			return;
		}

		UnityEngine.UI.Text sText = Text.GetComponent<UnityEngine.UI.Text>();
		sText.alignment = TextAnchor.MiddleCenter;
		sText.text = string.Empty;

		if (Text.GetComponent<TFont>() == null)
			Text.AddComponent<TFont>();
		
		ContentSizeFitter fitter = Text.GetComponent<ContentSizeFitter>();
		if (fitter == null)
		    fitter = Text.AddComponent<ContentSizeFitter>();
		fitter.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
		fitter.verticalFit = ContentSizeFitter.FitMode.PreferredSize;

		RectTransform sRect = this.transform.GetComponent<RectTransform>();
		if (sRect == null)
		    sRect = this.gameObject.AddComponent<RectTransform>();
		sRect.pivot = new Vector2(0, 0.5f);

		sRect = Text.GetComponent<RectTransform>();
		if (sRect == null)
		    sRect = Text.AddComponent<RectTransform>();
		sRect.anchorMin = new Vector2(0, 0.5f);  
		sRect.anchorMax = new Vector2(0, 0.5f);  
		sRect.pivot = new Vector2(0, 0.5f);  
		sRect.localPosition = Vector3.zero;  
	}
	
	/// <summary>
	/// 移出完成
	/// </summary>
	private void OnTxtSlideCMP()
	{
		// An empty list marks the bar idle, so the next AddMessage restarts the cycle.
		if (m_pTextList.Count == 0)
		{
            m_bIsFinish = true;
            return;
		}
        m_bIsFinish = false;

		Text.GetComponent<UnityEngine.UI.Text>().text = m_pTextList[m_nTextIndex];
		// Hidden while the text changes; OnSetTextComplete then reads the new width 0.15 s later.
		Text.gameObject.SetActive(false);

        if (!IsLoop)
        {
            // In non-loop mode m_nTextIndex stays 0, so the list acts as a queue and the message
            // just taken is removed.
            m_pTextList.RemoveAt(0);
        }
        else
        {
            // The index wraps: with 3 messages it goes 0, 1, 2, 0.
            m_nTextIndex++;
            if (m_nTextIndex >= m_pTextList.Count)
                m_nTextIndex = 0;
        }

		Invoke("OnSetTextComplete", 0.15f);
	}

	/// <summary>
	/// 后切换完成
	/// </summary>
	private void OnSetTextComplete()
	{
		if (IsReverse)
		{
			m_pStartPosition = new Vector3(-Text.GetComponent<RectTransform>().rect.width, Text.transform.localPosition.y, Text.transform.localPosition.z);
			m_pEndPosition = new Vector3(transform.GetComponent<RectTransform>().rect.width - Text.GetComponent<RectTransform>().rect.width, Text.transform.localPosition.y, Text.transform.localPosition.z);
		}
		else
		{
			m_pStartPosition = new Vector3(transform.GetComponent<RectTransform>().rect.width, Text.transform.localPosition.y, Text.transform.localPosition.z);
			m_pEndPosition = new Vector3(0, Text.transform.localPosition.y, Text.transform.localPosition.z);
		}
		
		Text.transform.localPosition = m_pStartPosition;
		Text.gameObject.SetActive(true);
		// Duration is MoveInTweenDuration times textWidth over barWidth, plus MoveInTweenDuration.
		// Example: 2 s, bar 400, text 200 gives 2/2 + 2 = 3 s.
		m_fDuration = MoveInTweenDuration / (transform.GetComponent<RectTransform>().rect.width / Text.GetComponent<RectTransform>().rect.width) + MoveInTweenDuration;
		m_pTweener = Text.transform.DOLocalMove(m_pEndPosition, m_fDuration).OnComplete(OnMoveInComplete);
	}

	private void OnMoveInComplete()
	{
		Rect sRect = Text.GetComponent<RectTransform>().rect;
		// Only text wider than the bar scrolls again, until its far edge lines up with the bar's
		// edge.
		if (sRect.width > transform.GetComponent<RectTransform>().rect.width)
		{
			if (IsReverse)
			{
				m_pEndPosition = new Vector3(0, Text.transform.localPosition.y, Text.transform.localPosition.z);
			}
			else
			{
				m_pEndPosition = new Vector3(transform.GetComponent<RectTransform>().rect.width - Text.GetComponent<RectTransform>().rect.width, Text.transform.localPosition.y, Text.transform.localPosition.z);
			}

			// Example: MoveInTweenDuration 2, bar 400, text 600 leaves an overflow of 200, giving
			// 2/(400/200) + 2 = 3 s, run linearly for 3.6 s.
			float fDuration = MoveInTweenDuration / (transform.GetComponent<RectTransform>().rect.width / (Text.GetComponent<RectTransform>().rect.width - transform.GetComponent<RectTransform>().rect.width)) + MoveInTweenDuration;
			
			m_pTweener = Text.transform.DOLocalMove(m_pEndPosition, fDuration * 1.2f).OnComplete(MoveOut);
			m_pTweener.SetEase(Ease.Linear);
		}
		else
		{
			MoveOut();
		}
	}

	private void MoveOut()
	{
		if (IsReverse)
		{
			m_pEndPosition = new Vector3(transform.GetComponent<RectTransform>().rect.width, Text.transform.localPosition.y, Text.transform.localPosition.z);
		}
		else
		{
			m_pEndPosition = new Vector3(-Text.GetComponent<RectTransform>().rect.width, Text.transform.localPosition.y, Text.transform.localPosition.z);
		}
		
		// Moving out takes half of the move-in duration computed in OnSetTextComplete.
		m_pTweener = Text.transform.DOLocalMove(m_pEndPosition, m_fDuration * 0.5f).OnComplete(OnTxtSlideCMP);
		m_pTweener.SetEase(Ease.Linear);
	}

	/// <summary>
	/// Adds the message.
	/// </summary>
	/// <param name="strMessage">String message.</param>
	/// <param name="bPutInFront">If set to <c>true</c> b put in front.</param>
	public void AddMessage(string strMessage, bool bPutInFront = false)
	{
		if (bPutInFront)
		{
            m_pTextList.Insert(0, strMessage);
		}
		else
		{
			m_pTextList.Add(strMessage);
		}

        // While a message is running, new ones only join the list; when idle, the index resets to
        // 0 so the list's first entry goes next.
        if (m_bIsFinish)
        {
            m_nTextIndex = 0;
            OnTxtSlideCMP();
        }
	}

    public void AddMessage(List<string> pStringList, bool bPutInFront = false)
    {
        if (bPutInFront)
        {
            m_pTextList.InsertRange(0, pStringList);
        }
        else
        {
            m_pTextList.AddRange(pStringList);
        }

        if (m_bIsFinish)
        {
            m_nTextIndex = 0;
            OnTxtSlideCMP();
        }
    }

    /// <summary>
    /// 清除滚动信息
    /// </summary>
    public void Clear()
    {
        // Kill(false) stops the tween without its complete callback, so the cycle ends here.
        if (m_pTweener != null && m_pTweener.IsPlaying())
        {
            m_pTweener.Kill(false);
        }
        m_bIsFinish = true;
        m_pTextList.Clear();
        // Puts the text back at the bar's left edge, keeping its y and z.
        Text.transform.GetComponent<RectTransform>().localPosition = new Vector3(0, Text.transform.localPosition.y, Text.transform.localPosition.z);
    }

}
