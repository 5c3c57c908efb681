/*
 * Switches the home button's label and sprite between the building-move state and the scene it
 * will lead to, and ends moving or choosing mode when a click both starts and ends on UI. It
 * refreshes on the session's two mode-toggle events and shortly after each scene load.
 */
using UnityEngine;
using UnityEngine.UI;

public class HomeBtnControler : MonoBehaviour {

	private GameObject _homeBtn;
	private bool _isDown = false;

	// Use this for initialization
	void Start () {
		_homeBtn = gameObject;
		BuildingSession.instance.addEventListener("ON_MOVING_BUILDING_TOGGLE",onMovingBuildingToogle);
		BuildingSession.instance.addEventListener("ON_CHOOSING_BUILDING_TOGGLE",onMovingBuildingToogle);
		onSceneChange();
	}


	void OnDestroy()
	{
		BuildingSession.instance.removeEventListener("ON_MOVING_BUILDING_TOGGLE",onMovingBuildingToogle);
		BuildingSession.instance.removeEventListener("ON_CHOOSING_BUILDING_TOGGLE",onMovingBuildingToogle);
	}

	private void onMovingBuildingToogle(TEvent e)
	{
		refreshStatus();
	}

	void onSceneChange()
	{
		refreshStatus();
	}

	private void refreshStatus()
	{
		if(BuildingSession.instance.isMovingBuilding || BuildingSession.instance.isChooseingBuilding) {
			_homeBtn.transform.Find("Text").GetComponent<Text>().text = LM.getText("com@Quit");
			// Moving and choosing share one sprite and the quit label. Otherwise, in the building
			// scene the button gets the BATTLE sprite and the map label, and on any other scene it
			// gets the BUILDING sprite and the home label.
			_homeBtn.GetComponent<HomeBtnImages>().setStatus(HomeBtnStatus.MOVING);//moving building
		} else {
			if(Application.loadedLevelName != "BuildingScene") {
				_homeBtn.GetComponent<HomeBtnImages>().setStatus(HomeBtnStatus.BUILDING);//building scene
			} else {
				_homeBtn.GetComponent<HomeBtnImages>().setStatus(HomeBtnStatus.BATTLE);//battle scene
			}
			_homeBtn.transform.Find("Text").GetComponent<Text>().text = getName();
		}
	}

	private string getName()
	{
		if(Application.loadedLevelName == "BuildingScene") {
			return LM.getText("com@map");
		} 
		return LM.getText("BottomMenuView@homeBtn");
	}

	void OnLevelWasLoaded(int level)
	{
		// The refresh is delayed 0.03 s after the load, and CancelInvoke drops any refresh still
		// pending. Any moving or choosing mode is ended right away.
		CancelInvoke();
		Invoke("onSceneChange",0.03f);

		stopMovingBuilding();
	}

	void Update()
	{
		if(BuildingSession.instance.isMovingBuilding || BuildingSession.instance.isChooseingBuilding) {
			// _isDown records that the press began over UI. The mode is ended only when the press
			// began over UI and is also released over UI.
			if(Input.GetMouseButtonDown(0) && UICamera.hasInstnace() && UICamera.Instance.isHitUI) {
				_isDown = true;
			} else if(Input.GetMouseButtonUp(0)) {
				if(UICamera.hasInstnace() && UICamera.Instance.isHitUI && _isDown) {
					stopMovingBuilding();
				}
				_isDown = false;
			}
		}
	}

	/**
	 * 停止移动建筑
	 **/ 
	private void stopMovingBuilding() {
		// Only one flag is cleared per call, and moving takes priority over choosing.
		if(BuildingSession.instance.isMovingBuilding)
		{
			BuildingSession.instance.isMovingBuilding = false;
		}
		else if(BuildingSession.instance.isChooseingBuilding)
		{
			BuildingSession.instance.isChooseingBuilding = false;
		}
	}
}
