/*
 * Shows the panel for a building tied to ResType.RESID_WOOD, with the source2 speed, max and
 * recover counters of the city count, a more-information button and a quick-buy button. Assigning
 * data updates the head view and schedules refreshView shortly after. An ON_BUILD_UPDATE event for
 * the same position and instance, listened for from Start until OnDestroy, reloads the building
 * from BuildingService and assigns it again.
 */
using UnityEngine;
using UnityEngine.UI;
using data;

public class LoggingCampView : MonoBehaviour {
	private BuildingVO _data;

	public LoggingCampView() {
	}

	public static LoggingCampView create() {
		var obj = Resources.Load<GameObject>("ui/building/resourceBuilding/LoggingCampView");
		var viewObj = Instantiate(obj) as GameObject;

		return viewObj.GetComponent<LoggingCampView>();
	}

	private void Start() {
		BuildingService.instance.addEventListener("ON_BUILD_UPDATE", onBuildUpdate);
	}
	
	private void OnDestroy() {
		BuildingService.instance.removeEventListener("ON_BUILD_UPDATE", onBuildUpdate);
	}

	private void onBuildUpdate(TEvent e) {
		BuildingBaseInfo buildingBaseInfo = e.data as BuildingBaseInfo;

		// Both position and instance must match, and data must already be assigned when the first
		// event arrives.
		if (buildingBaseInfo != null && buildingBaseInfo.pos == this.data.baseInfo.pos && buildingBaseInfo.inst == this.data.baseInfo.inst) {
			this.data = BuildingService.instance.getBuildingVOByPos(buildingBaseInfo.pos);
		}
	}


	public BuildingVO data {
		set {
			this._data                                              = value;
			this.transform.Find("BuildingHeadView").GetComponent<BuildingHeadView>().data = value;
			// Cancelling before invoking merges several assignments made within 0.015 seconds into
			// a single refresh.
			CancelInvoke("refreshView");
			Invoke("refreshView", 0.015f);

		}
		get {
			return this._data;
		}
	}

	private void refreshView() {
		data.CityCount cityCount = LoginService.Instance.loginInfo.home_user_data.city_count;
		int nNowGrowthResource = ResocBuildDataProxy.instance.getRBDVOByBuildID(this.data.advancedVO.id).growth;
		// The percentage is stored in units of 1/10000, so 15000 means 1.5.
		float nGrowthAdd = cityCount.source2_speed_percent / 10000.0f;
		float nGrowthRes = nNowGrowthResource * nGrowthAdd;
		// Adding 0.5 before the int cast rounds half up: growth 333 at 15000 gives 499.5, then
		// 500.0, which is shown as 500.
		nGrowthRes += 0.5f;
		this.transform.Find("LoggingCampInterface/ContentListMask/ContentList/DetailTxt").GetComponent<Text>().text = BuildingDescProxy.instance.getBuildingDescVOByID(this.data.advancedVO.id).functips;
		this.transform.Find("LoggingCampInterface/ContentListMask/ContentList/RenderList/List/HourlyRender/title").GetComponent<Text>().text = LM.getText("Building@ResourceName1");
		this.transform.Find("LoggingCampInterface/ContentListMask/ContentList/RenderList/List/HourlyRender/NumTxt").GetComponent<Text>().text = ((int)nGrowthRes).ToString("N0");
		LM.setText(this.transform.Find("LoggingCampInterface/ContentListMask/ContentList/RenderList/List/CapacityRender/title").GetComponent<Text>()
			, "Building@ResourceName3", LM.getText("com@ResourceName2"));
		this.transform.Find("LoggingCampInterface/ContentListMask/ContentList/RenderList/List/CapacityRender/NumTxt").GetComponent<Text>().text = cityCount.source2_max.ToString("N0");
		this.transform.Find("LoggingCampInterface/ContentListMask/ContentList/RenderList/List/OverallRender/title").GetComponent<Text>().text = LM.getText("Building@ResourceName4");
		this.transform.Find("LoggingCampInterface/ContentListMask/ContentList/RenderList/List/OverallRender/NumTxt").GetComponent<Text>().text = cityCount.source2_recover.ToString("N0");

		this.transform.Find("ViewTopUI/nameTxt").GetComponent<Text>().text = this.data.advancedVO.name;
		Text buttonTxt = this.transform.Find("LoggingCampInterface/ContentListMask/ContentList/RenderList/Btn/GetBtn/Text").GetComponent<Text>();
		LM.setText(buttonTxt, "com@GetSomething", LM.getText("com@ResourceName2"));
	}

	public void moreInformationOnClick() {
        CommonInfoView.Create(this.data);
    }

	public void getResourceBtn() {
		// This local hides the data property; it only carries the wood resource id and this view's
		// object to QuickBuyCommand.
		QuickBuyData data = new QuickBuyData();
		data.nResourceID = (int)ResType.RESID_WOOD;
		data.pPreView = this.gameObject;
		QuickBuyCommand command = new QuickBuyCommand();
		command.excute(data);
	}
}
