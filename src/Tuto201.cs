/*
 * Info-only step: no highlight, and it completes when the info view is clicked.
 */
using UnityEngine;

public class Tuto201 : ATuto {
	override protected GameObject getHighLightObject()
	{
		return null;
	}
	
	override  public bool isComplete()
	{
		return _infoViewClicked;
	}
}
