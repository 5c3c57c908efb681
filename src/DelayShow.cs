/*
 * Keeps the Canvas disabled for time seconds after Start and then enables it; with time of zero or
 * less it removes only this component and leaves the Canvas as it was.
 */
using UnityEngine;

[RequireComponent(typeof(CanvasGroup), typeof(Canvas))]
public class DelayShow : MonoBehaviour
{
	public float time = 0.0f;
	private Coroutine _cor;
	
	public DelayShow ()
	{
	}

	void Start ()
	{
		if (this.time <= 0) {
			GameObject.Destroy (this);
			return;	
		}
		GetComponent<Canvas> ().enabled = false;
		this.Invoke ("show", this.time);
	}

	private void show ()
	{
		GetComponent<Canvas> ().enabled = true;
	}
	
}
