/*
 * Highlights building place 30, and completes when the building choice list opens.
 */
using UnityEngine;

public class Tuto19 : ATuto {

	override protected GameObject getHighLightObject()
	{
		return getBuildingAreaByPlaceID(30);
	}
	override  public bool isComplete()
	{
		return GameObject.Find("ChooseBuildingView(Clone)") !=null;
	}
}
