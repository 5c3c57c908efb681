/*
 * Closes all popups, then highlights the accBtn of the generic progress render. It completes only
 * when building 29 exists and has status 0; Tuto21 accepts any status.
 */
using UnityEngine;

public class Tuto22 : ATuto {
	
	override protected void onStart()
	{
		new DestroyAllPopupViewsCommand().excute();
	}
	override protected GameObject getHighLightObject()
	{
		
		GameObject progressObj = GameObject.Find ("SCProgressView/mask/list/SCGenericRender(Clone)/accBtn");//UnityEngine.GameObject
		if (progressObj==null) {
			return null;
		}
		return progressObj;
	}
	
	override  public bool isComplete()
	{
		data.BuildingBaseInfo vo=BuildingService.instance.getBuildingBaseInfoByID(29);//data.BuildingBaseInfo
		if (vo != null && vo.status==0)
		{
			return true;
		}
		return false;
	}
}
