/*
 * Test component that builds a private dispatcher with a logging listener for event "1". It
 * exposes methods to fire that event or remove listeners, and it logs pointer-down events.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TestWorldUI : MonoBehaviour,IEventSystemHandler,IPointerDownHandler
{
	public GameObject _img;
	private TEventDispatcher _evt;
	// Use this for initialization
	void Start ()
	{
		TEventDispatcher evt = new TEventDispatcher ();
		evt.addEventListener ("1", OnEvt);
		_evt = evt;
		_img = transform.parent.Find ("Image").gameObject;
	}

	void OnEvt(TEvent e)
	{
		DebugUtil.Log ("GAGA");
	}

	public void RemoveEvent()
	{
		_evt.removeAllEventListeners (this);
	}

	public void triggerEvent()
	{
		_evt.dispatchEvent ("1");
		DebugUtil.Log (_img);
	}

	public void OnPointerDown( PointerEventData eventData )
	{
		DebugUtil.Log ("Pointer down");
	}
}
