/*
 * Blocks a Button for time seconds. Start makes it non-interactable and parents a loading prefab
 * to it, and Update re-enables it once the time has passed. Removing the component also removes
 * the loading object, and without a Button the component removes itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisableButton : MonoBehaviour
{
	private float _startTime;
	[HideInInspector]
	public float time = 2f;
	private GameObject _loading;
	
	public DisableButton ()
	{
	}

	void Start ()
	{
		this._startTime = Time.time;
		if (this.GetComponent<Button> () != null) {
			this.GetComponent<Button> ().interactable = false;
			GameObject prefab = Resources.Load<GameObject> ("ui/ButtonLoading");
			GameObject go = GameObject.Instantiate (prefab) as GameObject;
			go.transform.SetParent (this.GetComponent<Button> ().transform, false);
			_loading = go;
		} else {
			GameObject.Destroy (this);
		}
	}

	void Update ()
	{
		if ((Time.time - _startTime) >= this.time) {
			onEnd ();
		}
	}
	
	private void onEnd ()
	{
		if (this.GetComponent<Button> () != null) {
			this.GetComponent<Button> ().interactable = true;
		}
		GameObject.Destroy (this);
	}
	
	/// <summary>
	/// Ends the block at once, the same as when time runs out.
	/// </summary>
	public void forceClose ()
	{
		this.onEnd ();
	}
	
	void OnDestroy ()
	{
		if (_loading != null) {
			GameObject.Destroy (_loading);
		}
	}
}
