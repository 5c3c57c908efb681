/*
 * Info-only step that first closes every popup view, then completes when the info view is clicked.
 */
using UnityEngine;
using data;
public class Tuto101 : ATuto {
	override protected GameObject getHighLightObject()
	{
		return null;
	}
	
	override public bool isComplete()
	{
		return _infoViewClicked;
	}
	
	override protected void onStart()
	{
		new DestroyAllPopupViewsCommand().excute();
	}

}
