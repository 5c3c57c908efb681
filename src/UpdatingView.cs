using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Progress screen of a resource update; the UpdateManager beside it does the downloading. When
/// it is done, onCompleteAction runs and the screen goes.
/// </summary>
public class UpdatingView : MonoBehaviour
{
	public Action onCompleteAction;
	private Slider _slider;
	private Text _txt;

	public static UpdatingView create()
	{
		GameObject prefab = Resources.Load<GameObject>("ui/UpdatingView");
		GameObject go = Instantiate(prefab) as GameObject;
		return go.GetComponent<UpdatingView>();
	}

	void Awake()
	{
		_slider = this.GetTSlider("Panel/Slider");
		_txt = this.GetTText("Panel/Text");
		_slider.value = 0;
		_txt.text = string.Empty;

		UpdateManager pUpdateManager = GetComponent<UpdateManager>();
		pUpdateManager.onProgress = showProgress;
		pUpdateManager.onComplete = onComplete;
	}

	void showProgress(int done, int total)
	{
		_slider.value = (float)done / total;
		_txt.text = done + " / " + total;
	}

	void onComplete()
	{
		if (onCompleteAction != null)
		{
			onCompleteAction();
		}
		Destroy(gameObject);
	}
}
