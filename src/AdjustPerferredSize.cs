/*
 * Resizes this UI object so its width and/or height follow a target object: each enabled axis
 * becomes its original size plus how far the target has moved from its own original size. The
 * target's size comes from its LayoutElement preferred values or, if it has no LayoutElement, from
 * its RectTransform rect. In RunOnce mode the component either listens to another instance on the
 * target, so resizes pass down a chain through OnSizeChangeEvent, or adjusts once after a short
 * delay. Otherwise a coroutine polls the target every 0.1 s. Each write updates this object's
 * LayoutElement, if present, and its sizeDelta, then raises the event.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[ExecuteInEditMode]
public class AdjustPerferredSize : MonoBehaviour 
{
	public delegate void OnSizeChangeDelegate();

	/// <summary>
	/// Raised after each applied height or width change, so when both axes change in one pass it
	/// fires twice.
	/// </summary>
	[HideInInspector]
	public event OnSizeChangeDelegate OnSizeChangeEvent;

	public bool RunOnce = true;

	public bool AdjustHeight = false;
	/// <summary>
	/// Baseline pair: with OriginalHeight 100 and OriginalTargetHeight 40, a target height of 70
	/// sets this height to 100 + (70 - 40) = 130.
	/// </summary>
	public float OriginalHeight = 0f;
	public float OriginalTargetHeight = 0f;

	public bool AdjustWidth = false;
	public float OriginalWidth = 0f;
	public float OriginalTargetWidth = 0f;
	public GameObject Target = null;

	Coroutine m_pCoroutine = null;
	AdjustPerferredSize m_pSizeSource = null;
	void OnEnable()
	{
		// With a sizer on the target, this component updates only after that sizer changes size,
		// and no adjustment runs right away. Without one, a single adjustment runs 0.15 s later.
		if(RunOnce)
		{
			AdjustPerferredSize iTargetSizer = Target.GetComponent<AdjustPerferredSize>();
			if(iTargetSizer != null)
			{
				iTargetSizer.OnSizeChangeEvent += OnTargetSizeChangeEvent;
				m_pSizeSource = iTargetSizer;
			}else
			{
				DelayCall.call((object pParam)=>{
					OnAdjustSize();
				}, 0.15f);
			}
		}else
		{
			// Stopping the previous coroutine keeps this component to one polling loop across
			// repeated enables.
			if(m_pCoroutine != null)
			{
				StopCoroutine(m_pCoroutine);
			}
			m_pCoroutine = StartCoroutine(AdjustSize());
		}
	}

	void OnTargetSizeChangeEvent()
	{
		OnAdjustSize();
	}

	void OnDisable()
	{
		// Each enable adds one handler, so removing it here keeps a re-enabled component from
		// being called twice per change.
		if(m_pSizeSource != null)
		{
			m_pSizeSource.OnSizeChangeEvent -= OnTargetSizeChangeEvent;
			m_pSizeSource = null;
		}
	}

	void OnDestroy()
	{
		if(m_pCoroutine != null)
		{
			StopCoroutine(m_pCoroutine);
		}
	}

	IEnumerator AdjustSize()
	{
		while(true)
		{
			if(Target == null)
			{
				yield return new WaitForSeconds(1f);
				continue;
			}

			// With both axes off, the loop waits an extra second before the call, and the call
			// then writes nothing because both axis checks fail.
			if(!AdjustHeight && !AdjustWidth)
			{
				yield return new WaitForSeconds(1f);
			}
			OnAdjustSize();
			yield return new WaitForSeconds(0.1f);
		}
	}

	void OnAdjustSize()
	{
		LayoutElement iTargetLayoutElement = Target.GetComponent<LayoutElement>();
		float fPreferrHeight = 0;
		float fPreferrWidth = 0;

		if(iTargetLayoutElement != null)
		{
			fPreferrHeight = iTargetLayoutElement.preferredHeight;
			fPreferrWidth = iTargetLayoutElement.preferredWidth;
		}else
		{
			RectTransform iTargetRectTransform = Target.GetComponent<RectTransform>();
			fPreferrHeight = iTargetRectTransform.rect.height;
			fPreferrWidth = iTargetRectTransform.rect.width;
		}

		if(AdjustHeight && fPreferrHeight != OriginalTargetHeight)
		{
			OnAdjustHeight(OriginalHeight + (fPreferrHeight - OriginalTargetHeight));
		}

		if(AdjustWidth && fPreferrWidth != OriginalTargetWidth)
		{
			OnAdjustWidth(OriginalWidth + (fPreferrWidth - OriginalTargetWidth));
		}
	}

	void OnAdjustHeight(float fHeight)
	{
		LayoutElement pLayoutElement = gameObject.transform.GetComponent<LayoutElement>();
		if(pLayoutElement != null)
		{
			pLayoutElement.preferredHeight = fHeight;
		}

		RectTransform pThisRectTransform = gameObject.transform.GetComponent<RectTransform>();
		// Only the height part of sizeDelta changes; the current width is kept.
		pThisRectTransform.sizeDelta = new Vector2(pThisRectTransform.sizeDelta.x, fHeight);
		if(OnSizeChangeEvent != null)
		{
			OnSizeChangeEvent();
		}
	}

	void OnAdjustWidth(float fWidth)
	{
		LayoutElement pLayoutElement = gameObject.transform.GetComponent<LayoutElement>();
		if(pLayoutElement != null)
		{
			pLayoutElement.preferredWidth = fWidth;
		}

		RectTransform pThisRectTransform = gameObject.transform.GetComponent<RectTransform>();
		pThisRectTransform.sizeDelta = new Vector2(fWidth, pThisRectTransform.sizeDelta.y);
		if(OnSizeChangeEvent != null)
		{
			OnSizeChangeEvent();
		}
	}
}
