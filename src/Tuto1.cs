/*
 * Info-only step: nothing is highlighted, it completes when the info view is clicked, and onStart
 * does nothing.
 */
using UnityEngine;

public class Tuto1 : ATuto {

	override protected GameObject getHighLightObject()
	{
		return null;
	}

	override  public bool isComplete()
	{
		return _infoViewClicked;
	}
	
	override protected void onStart()
	{
	}
}
