/*
 * Dims the area around a target by placing four black mask sprites at the edges of the target's
 * world rectangle and fading them toward alpha 0.6. Each frame, getRect measures the target,
 * rectOffset is added, and the result is stored for getLastRect before the masks move. Changing
 * the target restarts the fade from zero.
 */
using UnityEngine;

/// <summary>
/// 通用寻亮效果脚本
/// </summary>
public class FollowRect : MonoBehaviour {
	public GameObject target;
	public Rect rectOffset = new Rect();
	public Camera cam;
	private Rect _rect = new Rect();
	
	private GameObject topMc;
	private GameObject downMc;
	private GameObject leftMc;
	private GameObject rightMc;
	
	void Start () {
		topMc = transform.Find("mask_top").gameObject;
		downMc = transform.Find("mask_down").gameObject;
		leftMc = transform.Find("mask_left").gameObject;
		rightMc = transform.Find("mask_right").gameObject;

		if(cam == null)
			cam = UICamera.Instance.camera;
			
	}

	private float _alpha;
	private GameObject _lastTarget;
	void Update(){
		// Execution continues past this block. With no camera or target, _alpha is zeroed every
		// frame, so the masks stay transparent, and a missing target measures as a zero rectangle.
		if(cam == null || target == null){
			topMc.GetComponent<SpriteRenderer>().color = new Color(0,0,0,0);
			downMc.GetComponent<SpriteRenderer>().color = new Color(0,0,0,0);
			leftMc.GetComponent<SpriteRenderer>().color = new Color(0,0,0,0);
			rightMc.GetComponent<SpriteRenderer>().color = new Color(0,0,0,0);

			_alpha = 0;
		}
		if(_lastTarget != target){
			_lastTarget = target;
			_alpha = 0f;
		}
		
		float maskSize = 20f;
		
		Rect tmpRect = getRect();
		tmpRect.x += rectOffset.x;
		tmpRect.y += rectOffset.y;
		tmpRect.width += rectOffset.width;
		tmpRect.height += rectOffset.height;
			
		
		_rect = tmpRect;

		float z = 10f;
		
		topMc.transform.localScale = new Vector3(tmpRect.width, maskSize, 1);
		// The top strip sits on the top edge. The bottom strip sits one strip height below the
		// bottom edge, and the 20-by-40 side pieces sit just outside the left and right edges.
		topMc.transform.position = new Vector3(tmpRect.x, tmpRect.y + tmpRect.height, z);
				
		downMc.transform.localScale = new Vector3(tmpRect.width, maskSize, 1);
		downMc.transform.position = new Vector3(tmpRect.x, tmpRect.y - downMc.transform.localScale.y, z);
		
		leftMc.transform.localScale = new Vector3(maskSize, maskSize * 2, 1);
		leftMc.transform.position = new Vector3(tmpRect.x - leftMc.transform.localScale.x, tmpRect.y - maskSize, z);
				
		rightMc.transform.localScale = new Vector3(maskSize, maskSize * 2, 1);
		rightMc.transform.position = new Vector3(tmpRect.x + tmpRect.width, tmpRect.y - maskSize, z);


		if(_alpha > 0.6f){
			_alpha = 0.6f;
		}

		topMc.GetComponent<SpriteRenderer>().color = new Color(0,0,0,_alpha);
		downMc.GetComponent<SpriteRenderer>().color = new Color(0,0,0,_alpha);
		leftMc.GetComponent<SpriteRenderer>().color = new Color(0,0,0,_alpha);
		rightMc.GetComponent<SpriteRenderer>().color = new Color(0,0,0,_alpha);


		// At 60 fps the blend factor is 0.05, so alpha goes 0, 0.03, about 0.059, and so on,
		// capped at 0.6 above.
		_alpha = Mathf.Lerp(_alpha, 0.6f, Time.deltaTime * 3);


	}


	/// <summary>
	/// Runs Update at once, so getLastRect reflects a newly set target without waiting a frame.
	/// </summary>
	public void refreshNow(){
		Update();
	}
	
 
	public Rect getLastRect(){
		return _rect;
	}
	private Rect getRect(){
		if(target == null || !target.activeSelf){
			return new Rect(0,0,0,0);
		}
	
		// Sprite bounds take priority: all child sprites, including any on the target itself, are
		// merged into one box.
		SpriteRenderer[] arrRender = target.GetComponentsInChildren<SpriteRenderer>();
		int l  = arrRender.Length;
		if(l> 0)
		{
			Bounds bounds = arrRender[0].bounds;
			for(int i=1; i<l; i++){
				Bounds tmp =  arrRender[i].bounds;
				bounds.Encapsulate(tmp);
			}
			return new Rect(bounds.min.x, bounds.min.y, bounds.max.x - bounds.min.x, bounds.max.y - bounds.min.y);
		}else if(target.GetComponent<RectTransform> () != null)
		{
			Vector3[] corners = new Vector3[4];
			target.GetComponent<RectTransform> ().GetWorldCorners (corners);
			// Corners run bottom-left, top-left, top-right, bottom-right, so corner 3 minus corner
			// 0 gives the width and corner 1 minus corner 0 gives the height.
			return new Rect(corners[0].x, corners[0].y,corners[3].x - corners[0].x, corners[1].y - corners[0].y);
		}
		else if(target.GetComponent<MeshRenderer>() != null){
			Bounds bounds = target.GetComponent<MeshRenderer>().bounds;
			MeshRenderer[] mrs = target.GetComponentsInChildren<MeshRenderer>();
			foreach(MeshRenderer one in mrs){
				bounds.Encapsulate(one.bounds);
			}
			return new Rect(bounds.min.x, bounds.min.y, bounds.max.x - bounds.min.x, bounds.max.y - bounds.min.y);
		}
		
		return new Rect(0,0,100,100);
		
	}
}
