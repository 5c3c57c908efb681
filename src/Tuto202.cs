/*
 * Closes all popups and highlights the home button; it never reports completion, so the sequence
 * holds here.
 */
using UnityEngine;

public class Tuto202 : ATuto {
	override protected GameObject getHighLightObject()
	{
		return GameObject.Find("BottomMenuView/bottomView/btns/homeBtn");
	}
	
	override  public bool isComplete()
	{
		return false;
	}
	
	override protected void onStart()
	{
		new DestroyAllPopupViewsCommand().excute();
	}
}
