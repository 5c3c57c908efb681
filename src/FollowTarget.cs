/*
 * Moves this object to the target's position each frame, keeping its own starting z and clamping
 * through the RestrainBoundary of the GlobalWorld object for the main camera. Only one instance is
 * kept, and a newer one destroys the older component. The component removes itself on a mouse
 * press or when the target is null or inactive. The target's BattleObjectArmy followedByCam flag
 * stays set while it follows.
 */
using UnityEngine;

public class FollowTarget : MonoBehaviour
{
	public GameObject target = null;
	Vector3 _initPos;
	Camera _cam;
	RestrainBoundary _restrain;
	Vector3 _pos;
	private int _fixedTimes = 0;
	private static FollowTarget _instance;
	
	public FollowTarget ()
	{
	}

	void Start ()
	{
		if (_instance != null)
			GameObject.Destroy (_instance);
		_restrain = GameObject.FindGameObjectWithTag ("GlobalWorld").GetComponent<RestrainBoundary> ();
		_cam = Camera.main.camera;
		_instance = this;
		_initPos = transform.position;
		if (target.GetComponent<BattleObjectArmy> () != null) {
			target.GetComponent<BattleObjectArmy> ().followedByCam = true;
		}
	}

	void FixedUpdate ()
	{
		this._fixedTimes++;
		// Only the first FixedUpdate follows; after the second, following happens in Update.
		if (_fixedTimes <= 1)
			this.follow ();
	}

	void Update ()
	{
		if (_fixedTimes > 1)
			this.follow ();
	}

	private void follow ()
	{
		if (Input.GetMouseButtonDown (0)) {
			GameObject.Destroy (this);
			return;
		}
		if (target == null || !target.activeSelf) {
			GameObject.Destroy (this);
			return;
		}
		
		_pos = target.transform.position;
		_pos.z = _initPos.z;
		_pos = _restrain.getRestrainedPos (_cam, _pos);
		transform.position = _pos;
	}

	void OnDestroy ()
	{
		if (target != null && target.GetComponent<BattleObjectArmy> () != null) {
			target.GetComponent<BattleObjectArmy> ().followedByCam = false;
		}
		// Clears the static only when it still points here, because an older instance destroyed by
		// a newer one is removed after _instance has already been replaced.
		if (_instance == this)
			_instance = null;
		target = null;
		_cam = null;
		_restrain = null;
	}

}
