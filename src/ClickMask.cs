/*
 * Keeps a single click-mask overlay whose own camera mirrors the camera showing the FollowRect
 * target: the UI camera for UI elements and the main camera otherwise. It also reports whether the
 * pointer is over a clickMask-layer collider. A blocker object is created lazily and stays active
 * unless the target is a UI element.
 */
using UnityEngine;

/// <summary>
/// 点击mask后响应的cs，可在各类ui下响应
/// </summary>
public class ClickMask : MonoBehaviour {
	private static ClickMask _instance;
	public Transform targetCamTransfrom;
	private Transform myCamTransfrom;
	private Camera _targetCamera;
	private Camera _myCamera;
	private FollowRect _follow;
	public GameObject _blockAllUIPrefab;
	private GameObject _blockObj;

	void Awake(){
		// A newer mask replaces the older one and destroys its object.
		if(_instance != null){
			Destroy(_instance.gameObject);
		}
		_instance = this;
		myCamTransfrom = transform.Find ("Camera");
		_myCamera = myCamTransfrom.GetComponent<Camera> ();
		_follow = GetComponent<FollowRect>();
	}

	public static ClickMask instance{
		get{
			return _instance;
		}
	}

	public bool isHitMask{
		get{
			if(_myCamera == null){
				return false;
			}
			Ray ray = _myCamera.ScreenPointToRay(Input.mousePosition);
			// Every hit along the ray is checked, so the mask layer counts even behind other
			// colliders.
			RaycastHit2D[] allHit = Physics2D.GetRayIntersectionAll(ray);
			int hitCount = allHit.Length;
			for(int i=0; i<hitCount; i++){
				RaycastHit2D hit = allHit[i];
				if(hit.collider != null){
					string layName = LayerMask.LayerToName(hit.collider.gameObject.layer);
					if(layName == "clickMask"){
						return true;
					}
				}
			}
			return false;
		}
	}
	void Update(){
		//target 是否有canvasRenderer属性。有则在ui显示，否则在mutiMap显示
		if(_blockObj == null){
			_blockObj = GameObject.Instantiate(_blockAllUIPrefab) as GameObject;
		}

		if(_follow.target == null){
			_blockObj.SetActive(true);
			return;
		}
		if(_follow.target.GetComponent<CanvasRenderer>() != null){
			targetCamTransfrom = UICamera.Instance.transform;
			//动态启用来点击下屏蔽层
			//主界面逻辑修改
			if(_blockObj != null && _blockObj.activeSelf){
				_blockObj.SetActive(false);
			}
		}else{
			targetCamTransfrom = Camera.main.transform;
			//动态启用来点击下屏蔽层
			if(_blockObj != null && !_blockObj.activeSelf){
				_blockObj.SetActive(true);
			}
		}

		_targetCamera = targetCamTransfrom.GetComponent<Camera> ();

		//更新遮罩摄像头
		Vector3 ownPoi =  targetCamTransfrom.position;
		// Setting z to -1 and copying the orthographic size keep the mask camera framing the same
		// area as the target camera.
		ownPoi.z = -1;
		myCamTransfrom.position = ownPoi;
		_myCamera.orthographicSize = _targetCamera.orthographicSize;
	}

	public static bool hasInstance(){
		return _instance != null;
	}

	public static bool running{
		get{
			return hasInstance() && _instance._follow.target != null;
		}
	}


	public static GameObject followTarget{
		get{
			if(_instance == null){
				return null;
			}
			if(_instance._follow == null){
				return null;
			}
			return _instance._follow.target;
		}
	}

	public Rect getRect(){
		return _follow.getLastRect();
	}

	void OnDestroy(){
		// Cleared only while this is still the current instance, so a replaced mask does not clear
		// its successor.
		if(_instance == this){
			_instance = null;
		}
		if(_blockObj != null){
			Destroy(_blockObj);
		}
	}
}
