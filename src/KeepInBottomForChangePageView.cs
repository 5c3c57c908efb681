/*
 * Every frame, in the editor as well, copies the world position of the root's Panel/anchor onto
 * this object; Start calls Update once so the first position is set at once.
 */
using UnityEngine;

[ExecuteInEditMode]
public class KeepInBottomForChangePageView : MonoBehaviour
{
	private Transform _t;
	public KeepInBottomForChangePageView ()
	{
	}
	
	void Start ()
	{
		_t = this.transform.root.Find ("Panel/anchor").transform;
		Update ();
	}
	
	void Update ()
	{
		if (_t != null)
			transform.position = _t.position;
	}
}
