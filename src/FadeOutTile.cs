/*
 * Fades the Image alpha to 0 over 0.45 seconds with a DOTween tween, started from Start with a
 * 0.15 second delay, and deactivates the GameObject when the tween completes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class FadeOutTile : MonoBehaviour
{
	public FadeOutTile ()
	{
	}

	void Start ()
	{
		this.startFadeOut (0.15f);
	}

	public void startFadeOut (float delay = 0)
	{
		Tweener tw = GetComponent<Image> ().DOFade (0, 0.45f);
		tw.SetDelay (delay);
		tw.OnComplete (this.OnComplete);

	}

	void OnComplete ()
	{
		gameObject.SetActive (false);
	}
}
