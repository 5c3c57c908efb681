/*
 * On the back key, hides the ChatOptionView instead of destroying the object, and skips the base
 * class's ClickMask and enabled checks.
 */
using UnityEngine;

public class HideWhenBackKey : DestroyWhenBackKey
{
	
	public HideWhenBackKey ()
	{
	}

	public override void onBackKey ()
	{
		this.GetComponent<ChatOptionView> ().hide ();
	}
}
