/*
 * Moves the child "Panel" under the global canvas, then keeps it over this object and shows, hides
 * and destroys it together with this object. Update copies this object's position every frame
 * while moveable is true, and otherwise only once after Start or OnEnable sets _invalidate.
 */
using UnityEngine;

public class GlobalCanvasDelegate : MonoBehaviour
{
	private GameObject _view;
	
	private bool _invalidate;
	
	public bool moveable = true;
	
	void Awake()
	{
		_view = this.transform.Find("Panel").gameObject;
	}
	
	void Start()
	{
		if (GlobalCanvas.instance != null)
		{
			// Passing true keeps the panel's current world placement when it is re-parented.
			_view.GetComponent<RectTransform>().SetParent(GlobalCanvas.instance.transform, true);
			_invalidate = true;
		}
	}
	
	public GameObject view
	{
		get
		{
			if (_view == null)
			{
				_view = this.transform.Find("Panel").gameObject;
			}
			return _view;
		}
	}
		
	void Update()
	{
		if (moveable || _invalidate)
		{
			if (_view != null)
			{
				_view.transform.position = this.transform.position;
			}
			_invalidate = false;
		}
	}
	
	void OnDisable()
	{
		if (_view != null)
		{
			_view.SetActive(false);
		}
	}
	
	void OnEnable()
	{
		if (_view != null)
		{
			_invalidate = true;
			_view.SetActive(true);
		}
	}
	
	void OnDestroy()
	{
		if (_view != null)
		{
			UnityEngine.Object.Destroy(_view);
		}
		_view = null;
	}
}
