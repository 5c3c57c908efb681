/*
 * Turns left-mouse input on the building map into camera panning, flick inertia and building
 * clicks. A press records the start, and each drag frame moves the camera by the world-space
 * cursor delta and then clamps it. A release without a drag raycasts and clicks a building area,
 * building or fake building. A fast release after a drag hands a speed to WorldMoveDamp. Presses
 * over UI or the click mask are ignored, zooming cancels the press, and a press that stops a
 * running glide never counts as a click.
 */
using UnityEngine;

public class MouseListenerForBuilding : MonoBehaviour {

	private bool _isDown;

	private Vector3 _lastMousePos;

	private Vector3 _posDelta;

	private bool _isDrag;

	private ZoomControler _zoomControler;

	private Vector3 _startMousePos;

	private float _startTime;

	/// <summary>
	/// True when this press stopped an inertial glide; that release is then not a click.
	/// </summary>
	private bool _isMovingStop;

	private Camera _cam;

	private RestrainBoundary _boundaryRestrain;

	private bool _isZoom;

	public bool dragable {
		// Only camera movement depends on this; clicks are still detected while a ClickMask runs.
		get { return !ClickMask.running; }
	}

	void Start() {
		GetComponent<WorldMoveDamp>().cam = Camera.main;
		_cam = Camera.main;
		_boundaryRestrain = GetComponent<RestrainBoundary>();
		_zoomControler = GetComponent<ZoomControler>();
	}

	void Update() {
		if (Input.GetMouseButtonDown(0)) {
			if (isHitBlock) {
				return;
			}
			if (_zoomControler != null && _zoomControler.isZooming) {
				_isZoom = true;
				return;
			}
			_isMovingStop = false;
			if (GetComponent<WorldMoveDamp>().enabled) {
				_isMovingStop = true;
			}
			_isDown = true;
			_startMousePos = _lastMousePos = Input.mousePosition;
			_startTime = Time.time;
			_isDrag = false;
			_isZoom = false;
			GetComponent<WorldMoveDamp>().enabled = false;
		} else if (Input.GetMouseButtonUp(0)) {
			if (_isZoom) {
				_isDown = false;
				return;
			}
			// A click needs no drag, no block, a press that started here and a press that did not
			// stop a glide.
			if (!_isDrag && !isHitBlock && _isDown && !_isMovingStop) {
				Ray ray = _cam.ScreenPointToRay(Input.mousePosition);
				RaycastHit2D hit = Physics2D.GetRayIntersection(ray, 100f);
				if (hit.collider != null) {
					if (hit.collider.CompareTag("buildingArea")) {
						hit.collider.GetComponent<BuildingArea>().onClick();
					} else if (hit.collider.GetComponentInParent<BaseBuilding>() != null) {
						hit.collider.GetComponentInParent<BaseBuilding>().onClick();
					} else if (hit.collider.GetComponentInParent<FakeBuilding>() != null) {
						hit.collider.GetComponentInParent<FakeBuilding>().onClick();
					}
				}
			} else if (_isDown) {
				// The start point and time reset whenever the pointer pauses, so only the last
				// continuous stroke counts; 600 px in 0.5 s gives 1200 px/s, a damp speed of -1.2
				// before zoom scaling and halving.
				Vector3 mouseSpd = (Input.mousePosition - _startMousePos) / (Time.time - _startTime);
				Vector3 dampSpd = -mouseSpd / 1000f;
				if (_zoomControler != null) {
					dampSpd *= _zoomControler.getZoomRatio();
				}
				// Inertia needs at least 300 px/s, a non-negligible last world delta and dragging
				// allowed.
				if (mouseSpd.magnitude >= 300f && _posDelta.magnitude >= 0.001f && dragable) {
					GetComponent<WorldMoveDamp>().enabled = true;
					GetComponent<WorldMoveDamp>().spd = dampSpd / 2f;
				}
			}
			_isDown = false;
		}
		if (_isDown) {
			if (_zoomControler != null && _zoomControler.isZooming) {
				_isDown = false;
				_isZoom = true;
				return;
			}
			Vector3 delta = Input.mousePosition - _lastMousePos;
			// _lastMousePos is kept here, so small moves add up until the pointer is more than 5
			// px from the last drag point.
			if (delta.magnitude <= 5f) {
				_startMousePos = Input.mousePosition;
				_startTime = Time.time;
				return;
			}
			_isDrag = true;
			// Moving the camera opposite to the world delta keeps the grabbed point under the
			// cursor.
			_posDelta = _cam.ScreenToWorldPoint(Input.mousePosition) - _cam.ScreenToWorldPoint(_lastMousePos);
			if (dragable) {
				_cam.transform.position -= _posDelta;
				_boundaryRestrain.restrianBoundary();
			}
			_lastMousePos = Input.mousePosition;
		}
	}

	private bool isHitBlock {
		get {
			if (UICamera.Instance.isHitUI) {
				return true;
			}
			if (ClickMask.instance != null && ClickMask.instance.isHitMask) {
				return true;
			}
			// A click mask that exists without a follow target also blocks input.
			if (ClickMask.instance != null && ClickMask.followTarget == null) {
				return true;
			}
			return false;
		}
	}
}
