/*
 * Shows a short countdown for one ProgressInfo. Assigning data stops any running timer and shows
 * or hides the CanvasGroup. Non-null data starts a tick that runs once a second.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using data;

public class ShortProgressBar : MonoBehaviour
{
	private ProgressInfo _data;
    //控制倒计时的 携程
	private Coroutine _cor;

	public Action onProgressFinish;

	public ProgressInfo data
	{
		get { return _data; }
		set
		{
			_data = value;
			if (_cor != null) StopCoroutine(_cor);
			GetComponent<CanvasGroup>().alpha = _data == null ? 0 : 1;
			GetComponent<CanvasGroup>().interactable = GetComponent<CanvasGroup>().blocksRaycasts = _data == null ? false : true;
			if (_data != null) _cor = StartCoroutine(tick());
		}
	}

	IEnumerator tick()
	{
		while (true)
		{
			// The slider value and remaining-time label are both read from ProgressUpdateManager
			// on each pass.
			float progress = ProgressUpdateManager.getProgress(data);
			transform.Find("TProgressBar").GetComponent<Slider>().value = progress;
			transform.Find("TProgressBar/Text").GetComponent<Text>().text = DateUtil.getTimeStr(ProgressUpdateManager.getLeftTime(data));
			// At full progress the bar hides, calls onProgressFinish once and ends the coroutine;
			// assigning new data starts it again.
			if (progress < 1) yield return new WaitForSeconds(1);
			else
			{
				GetComponent<CanvasGroup>().alpha = 0;
				GetComponent<CanvasGroup>().interactable = GetComponent<CanvasGroup>().blocksRaycasts = false;
				if (onProgressFinish != null) onProgressFinish();
				break;
			}
		}
	}
	void OnDestroy()
	{
		onProgressFinish = null;
	}
}
