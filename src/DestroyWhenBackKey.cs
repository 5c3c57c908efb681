/*
 * On Start, registers its GameObject with the KeyManager found by tag so the back key reaches the
 * topmost view. It destroys that GameObject when onBackKey is accepted and unregisters it on
 * destroy.
 */
using UnityEngine;

public class DestroyWhenBackKey : MonoBehaviour
{
	private KeyManager _keyM;
	
	public DestroyWhenBackKey ()
	{
	}

	void Start ()
	{
		var go = GameObject.FindGameObjectWithTag ("KeyManager");
		if (go == null) {
			DebugUtil.LogWarning ("you should add a KeyManager GameObject in the scene");
			return;
		}
		_keyM = go.GetComponent<KeyManager> ();
		_keyM.addView (this.gameObject);
	}

	/// <summary>
	/// Ignored while ClickMask is running or this component is disabled. Destroy takes effect at
	/// the end of the frame, so PreView can still be flagged after the call.
	/// </summary>
	public virtual void onBackKey ()
	{
		if (ClickMask.running)
			return;
		if (!this.enabled)
			return;
		GameObject.Destroy (this.gameObject);
		if (this.gameObject.GetComponent<PreView> () != null) {
			this.gameObject.GetComponent<PreView> ().isBack = true;
		}
	}

	void OnDestroy ()
	{
		if (_keyM != null)
			_keyM.removeView (this.gameObject);
	}
}
