/*
 * At Start, turns off the ScrollRect on this object when a ClickMask instance exists; it stays off
 * afterwards.
 */
using UnityEngine;

public class DisableScrollWhenTuto : MonoBehaviour
{
	
	public DisableScrollWhenTuto ()
	{
	}

	void Start ()
	{
		if (ClickMask.hasInstance ())
			this.GetComponent<UnityEngine.UI.ScrollRect> ().enabled = false;
	}
}
