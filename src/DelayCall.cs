/*
 * Runs a callback after a delay in seconds. call invokes it at once for a delay of zero or less;
 * otherwise it creates a temporary DelayCall GameObject whose Update polls Time.time until the
 * delay has passed, then destroys that object and invokes the callback once with its parameter.
 */
using UnityEngine;
using System;

public class DelayCall : MonoBehaviour
{
	private float _startTime;
	private float _delay;
	
	private Action<object> _callback;
	private object _param;
	
	public DelayCall ()
	{
	}

	public static void call (Action<object> callBack, float delay, object param = null)
	{
		if (delay <= 0) {
			callBack (param);
		} else {
			GameObject go = new GameObject ("DelayCall");
			DelayCall dc = go.AddComponent<DelayCall> ();
			dc.addCall (callBack, delay, param);
		}

	}

	public void addCall (Action<object> callBack, float delay, object param = null)
	{
		this._delay = delay;
		this._startTime = Time.time;
		this._callback = callBack;
		_param = param;
	}

	/// <summary>
	/// Destroy only takes effect at the end of the frame, so the callback below still runs after
	/// it.
	/// </summary>
	private void onComplete ()
	{
		
		GameObject.Destroy (this.gameObject);
		
		if (_callback != null) {
			_callback (_param);
			_callback = null;
			_param = null;
		}
	}

	void Update ()
	{
 
		if ((Time.time - _startTime) >= this._delay) {
			this.onComplete ();
		}
	}
}
