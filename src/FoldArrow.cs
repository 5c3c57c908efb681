/*
 * Rotates this arrow to match a CanvasGroup's visibility: 0° when the group is fully transparent
 * and -90° when fully opaque, each over a 0.2 s tween.
 */
using UnityEngine;
using DG.Tweening;

public class FoldArrow : MonoBehaviour
{
	private bool _isFold;

	public CanvasGroup target;

	public FoldArrow ()
	{
	}

	void Start() {
		if (target != null) {
			_isFold = target.alpha == 0;
		}
	}

	void Update() {
		if (target == null) {
			return;
		}

		// The _isFold flag makes a tween start only when the state changes. Alpha values between 0
		// and 1 leave the arrow where it is.
		if (target.alpha == 0 && !_isFold) {
			gameObject.transform.DORotate(new Vector3(0, 0, 0), 0.2f);
			_isFold = true;
		}
		else if (target.alpha == 1 && _isFold) {
			gameObject.transform.DORotate(new Vector3(0, 0, -90), 0.2f);
			_isFold = false;
		}
	}
}
