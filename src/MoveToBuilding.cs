/*
 * Moves the camera's object to a boundary-clamped target with a DOTween move and runs an optional
 * callback when it arrives. Each new move kills the previous tween and replaces the callback. When
 * canInterruputByUser is set, a mouse press kills the tween without running the callback.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class MoveToBuilding : MonoBehaviour {

	public RestrainBoundary restrain;

	private Camera _cam;

	private Action _callBack;

	private Tweener _tween;

	public bool canInterruputByUser;

	void Start() {
		_cam = GetComponent<Camera>();
	}

	public void moveToTarget(GameObject target, float spd = 1f, Action callBack = null) {
		moveToPos(target.transform.position, spd, callBack);
	}

	public void moveToPos(Vector3 targetPos, float spd = 1f, Action callBack = null) {
		_callBack = callBack;
		if (_tween != null) {
			// Kill(false) does not complete the old tween, so its OnComplete callback never fires.
			_tween.Kill(false);
		}
		_tween = null;
		Vector3 pos = new Vector3(targetPos.x, targetPos.y, gameObject.transform.position.z);
		pos = restrain.getRestrainedPos(_cam, pos);
		// A speed of zero or less jumps at once and runs the callback synchronously.
		if (spd <= 0f) {
			gameObject.transform.position = pos;
			onMoveComplete();
			return;
		}
		float distance = Vector3.Distance(pos, gameObject.transform.position);
		// Distance 5 at speed 1 gives 5 s, capped to 2.5 s; distance 0.1 gives 0.02 s, raised to
		// 0.2 s.
		float duration = distance / spd;
		if (duration <= 0.2f) {
			duration = 0.2f;
		}
		if (duration > 2.5f) {
			duration = 2.5f;
		}
		_tween = gameObject.transform.DOMove(pos, duration, false);
		_tween.OnComplete(onMoveComplete);
	}

	public void moveToPosByTime(Vector3 targetPos, float time = 1f, Action callBack = null) {
		Vector3 pos = new Vector3(targetPos.x, targetPos.y, gameObject.transform.position.z);
		pos = restrain.getRestrainedPos(_cam, pos);
		float distance = Vector3.Distance(pos, gameObject.transform.position);
		// Turns a wanted time into a speed, so the duration equals time inside the 0.2 to 2.5 s
		// range; moveToPos clamps the original target again.
		float spd = distance / time;
		moveToPos(targetPos, spd, callBack);
	}

	private void onMoveComplete() {
		if (_callBack != null) {
			_callBack();
		}
		_callBack = null;
		canInterruputByUser = false;
	}

	void Update() {
		if (canInterruputByUser && Input.GetMouseButtonDown(0)) {
			if (_tween != null) {
				_tween.Kill(false);
			}
			_tween = null;
			canInterruputByUser = false;
		}
	}

	void OnDestroy() {
		_callBack = null;
	}
}
