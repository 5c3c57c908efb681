/*
 * Highlights the build button in the building detail view. It completes as soon as the building
 * service holds base info for building 29, whatever its status.
 */
using UnityEngine;

public class Tuto21 : ATuto {

	override protected GameObject getHighLightObject()
	{
		GameObject detailObj = GameObject.Find ("BuildingDetailView(Clone)/topPanel/buildBtn2");//UnityEngine.GameObject
		if (detailObj==null) {
			return null;
		}
		return detailObj;
		
	}
	
	override  public bool isComplete()
	{
		data.BuildingBaseInfo vo=BuildingService.instance.getBuildingBaseInfoByID(29);//data.BuildingBaseInfo
		if (vo != null)
		{
			return true;
		}
		return false;
	}
}
