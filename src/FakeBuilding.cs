/*
 * Shows a placeholder building in its parent BuildingArea until a real building stands at that
 * area's placeID. Start looks up the config data by buildingID, finds the name text and unlock
 * image under the Canvas view, and subscribes to building-update and technology-change events.
 * Each event only sets _invalidate, and LateUpdate then runs refreshView once, so several events
 * in one frame cost a single refresh. A click flashes the sprites and opens a BuildingDetailView
 * 0.3 seconds later.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using data;

public class FakeBuilding : MonoBehaviour
{
	public BuildingArea buildingArea = null;
	public int buildingID;
	
	private Text _nameTxt;
	
	public BuildAdvancedVO data = null;
	
	private Image _unlock;
	/// <summary>
	/// Player level below which a real building at this position is hidden and the placeholder
	/// shown.
	/// </summary>
	public int unlockLevel = 0;
	
	public FakeBuilding ()
	{
	}
	
	private bool _invalidate = false;

	void Start ()
	{
		this.buildingArea = transform.parent.GetComponent<BuildingArea> ();
		// Without a BuildingArea parent, no listeners are added and _invalidate is never set, so
		// the view never refreshes.
		if (buildingArea == null)
			return;
		this.buildingArea.haveFakeBuilding = true;

		this._nameTxt = transform.Find ("Canvas").GetComponent<GlobalCanvasDelegate> ().view.transform.Find ("namePanel/nameTxt").GetComponent<Text> ();

		this._unlock = transform.Find ("Canvas").GetComponent<GlobalCanvasDelegate> ().view.transform.Find ("unlock").GetComponent<Image> ();
		data = BuildConfProxy.instance.getBuildAdvancedVOByID (this.buildingID);
		this._nameTxt.text = data.shortName;
		Destroy (GetComponent<SpriteRenderer> ());
		BuildingService.instance.addEventListener (TEventType.ON_BUILD_UPDATE.ToString (), onBuildUpdate);
		AcademyService.instance.addEventListener (TEventType.ON_TEC_CHANGE.ToString (), onTecChange);
		_invalidate = true;
		
	}
	
	private void onTecChange (TEvent e)
	{
		_invalidate = true;
	}
	
	private void onBuildUpdate (TEvent e)
	{
		_invalidate = true;
	}

	private void refreshView ()
	{
		_invalidate = false;
		// The flag is already cleared here, so without login data the view waits for the next
		// event.
		if (LoginService.Instance.loginInfo == null) {
			return;
		}
		// The unlock image shows only when both prerequisite flags on the data are true.
		bool unlock = data.fillPreBuild && data.fillPreTec;
		_unlock.gameObject.SetActive (unlock);
		List<BuildingBaseInfo> baseBuildings = BuildingService.instance.getBaseBuildings ();
		bool isBuilding = false;
		for (int i = 0, max = baseBuildings.Count; i < max; i++) {
			BuildingBaseInfo baseInfo = baseBuildings [i];
			if (baseInfo.pos == this.buildingArea.placeID) {
				isBuilding = true;
				break;
			}
		}
		
		// Below unlockLevel the position counts as empty and the real building is hidden; at or
		// above it, a hidden real building is shown again. For example, with unlockLevel 5 and
		// player level 3, the placeholder stays visible even if a building occupies the spot.
		if (LoginService.Instance.loginInfo.home_user_data.base_info.level < unlockLevel) {
			isBuilding = false;
			if (buildingArea.building != null) {
				
				buildingArea.building.gameObject.SetActive (false);
			}
		} else {
			if (buildingArea.building != null && buildingArea.building.gameObject.activeSelf == false) {
				
				buildingArea.building.gameObject.SetActive (true);
			}
		}
		
		if (isBuilding) {
			if (gameObject.activeSelf)
				gameObject.gameObject.SetActive (false);
		} else {
			if (!gameObject.activeSelf)
				gameObject.gameObject.SetActive (true);
		}
		
		this.refreshShowName ();
		
	}
	
	void LateUpdate ()
	{
		if (_invalidate) {
			this.refreshView ();
		}
	}

	public void onClick ()
	{
		// The click is ignored when a building with this data's id already exists and unlockLevel
		// is 0 or less.
		if (BuildingService.instance.getBuildingBaseInfoByID (this.data.id) != null) {
			if (unlockLevel <= 0) {
				return;
			}
		}
		DelayCall.call ((pa) => {
			this.createBuildingView ();
		}
		, 0.3f);
		this.showClickEffect ();
	}
	
	public BuildingDetailView createBuildingView ()
	{
		// The selection is stored in BuildingSession before the view is created, with a BuildingVO
		// built from the config data alone.
		BuildingSession.instance.selectedBuildingArea = buildingArea;
		BuildingSession.instance.selectedBuildingVO = new BuildingVO (null, this.data);
		BuildingDetailView view = BuildingDetailView.create ();
		view.data = BuildingSession.instance.selectedBuildingVO;
		return view;
	}

	void showClickEffect ()
	{
		// Input is blocked for the same 0.3 seconds as the flash. Each sprite without a
		// TutoIndicator gets a FlashEffect that is removed after 0.3 seconds, and resetColor runs
		// just afterwards.
		BlockCanvas.instance.show (0.3f);
		SpriteRenderer[] srArr = transform.Find ("building").GetComponentsInChildren<SpriteRenderer> ();
		for (int i = 0; i < srArr.Length; i++) {
			if (srArr [i].GetComponent<TutoIndicator> () == null) {
				FlashEffect flashEffect = srArr [i].gameObject.AddComponent<FlashEffect> ();
				flashEffect.spdRatio = 3f;
				flashEffect.destColor = Color.gray;
				Destroy (flashEffect, 0.3f);
				Invoke ("resetColor", 0.31f);
			}
		}
	}

	void resetColor ()
	{
		SpriteRenderer[] srArr = transform.Find ("building").GetComponentsInChildren<SpriteRenderer> ();
		for (int i = 0; i < srArr.Length; i++) {
			if (srArr [i].GetComponent<TutoIndicator> () == null) {
				// Sprites are restored to white after the flash.
				srArr [i].color = Color.white;
			}
		}
	}

	void OnDisable ()
	{
		if (this.buildingArea != null) {
			this.buildingArea.haveFakeBuilding = false;
		}
	}

	/// <summary>
	/// OnEnable also runs before Start, while buildingArea is still null, so Start sets the flag
	/// itself.
	/// </summary>
	void OnEnable ()
	{
		if (this.buildingArea != null) {
			this.buildingArea.haveFakeBuilding = true;
		}
	}

	void OnDestroy ()
	{
		if (BuildingService.hasInstance ()) {
			BuildingService.instance.removeEventListener (TEventType.ON_BUILD_UPDATE.ToString (), onBuildUpdate);
		}
		if (AcademyService.hasInsatnce ()) {
			AcademyService.instance.removeEventListener (TEventType.ON_TEC_CHANGE.ToString (), onTecChange);
		}
	}
	
	public void refreshShowName ()
	{
		bool show;
		// Names show unless the key exists and holds 0; a missing key counts as shown.
		if (PlayerPrefs.HasKey ("showBuildingName") && PlayerPrefs.GetInt ("showBuildingName") == 0) {
			show = false;
		} else {
			show = true;
		}
		
		this._nameTxt.transform.parent.gameObject.SetActive (show);
	}
	
}
