/*
 * Info-only step that completes when the info view is clicked. On start it moves the main camera
 * toward building place 14, and the user cannot interrupt that move.
 */
using UnityEngine;

public class Tuto23 : ATuto {
	
	override protected GameObject getHighLightObject()
	{
		return null;
	}
	
	override  public bool isComplete()
	{
		return _infoViewClicked;
	}
	protected override void onStart ()
	{
		//自动滚动
		GameObject cameragameObj = Camera.main.gameObject;
		//获取组件
		MoveToBuilding mb = cameragameObj.GetComponent<MoveToBuilding> ();
		//移动到目标建筑
		mb.moveToTarget (getBuildingAreaByPlaceID (14), 6);
		mb.canInterruputByUser = false;
	}
}
