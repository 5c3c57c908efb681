/*
 * Works like LoggingCampView but for the building tied to ResType.RESID_STEAL, and it reads the
 * source3 speed, max and recover counters of the city count. Setting data refreshes the head view
 * and schedules refreshView. Matching ON_BUILD_UPDATE events between Start and OnDestroy reload
 * the building from BuildingService, and the buttons open CommonInfoView or a quick buy for that
 * resource.
 */
using UnityEngine;
using UnityEngine.UI;
using data;

public class MineView : MonoBehaviour {
	private BuildingVO _data;

	public MineView() {
	}

	public static MineView create() {
		var obj = Resources.Load<GameObject>("ui/building/resourceBuilding/MineView");
		var viewObj = Instantiate(obj) as GameObject;

		return viewObj.GetComponent<MineView>();
	}

	private void Start() {
		BuildingService.instance.addEventListener("ON_BUILD_UPDATE", onBuildUpdate);
	}
	
	private void OnDestroy() {
		// Removing the listener here pairs with Start, so a destroyed view receives no further
		// events.
		BuildingService.instance.removeEventListener("ON_BUILD_UPDATE", onBuildUpdate);
	}

	private void onBuildUpdate(TEvent e) {
		BuildingBaseInfo buildingBaseInfo = e.data as BuildingBaseInfo;

		// Assumes data was set before any event arrives; when position and instance match, the
		// fresh building is fetched by position.
		if (buildingBaseInfo != null && buildingBaseInfo.pos == this.data.baseInfo.pos && buildingBaseInfo.inst == this.data.baseInfo.inst) {
			this.data = BuildingService.instance.getBuildingVOByPos(buildingBaseInfo.pos);
		}
	}


	public BuildingVO data {
		set {
			this._data                                              = value;
			this.transform.Find("BuildingHeadView").GetComponent<BuildingHeadView>().data = value;
			// Several assignments made within 0.015 seconds collapse into one refreshView call.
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
		// Dividing by 10000 means 10000 leaves growth unchanged. With growth 200 and 12500 the
		// product is 250.0, and adding 0.5 then truncating gives 250.
		float nGrowthAdd = cityCount.source3_speed_percent / 10000.0f;
		float nGrowthRes = nNowGrowthResource * nGrowthAdd;
		nGrowthRes += 0.5f;
		this.transform.Find("MineInterface/ContentListMask/ContentList/DetailTxt").GetComponent<Text>().text = BuildingDescProxy.instance.getBuildingDescVOByID(this.data.advancedVO.id).functips;
		this.transform.Find("MineInterface/ContentListMask/ContentList/RenderList/List/HourlyRender/title").GetComponent<Text>().text = LM.getText("Building@ResourceName1");
		// N0 adds group separators, so 12345 shows as 12,345 under comma grouping.
		this.transform.Find("MineInterface/ContentListMask/ContentList/RenderList/List/HourlyRender/NumTxt").GetComponent<Text>().text = ((int)nGrowthRes).ToString("N0");
		LM.setText(this.transform.Find("MineInterface/ContentListMask/ContentList/RenderList/List/CapacityRender/title").GetComponent<Text>()
			, "Building@ResourceName3", LM.getText("com@ResourceName3"));
		this.transform.Find("MineInterface/ContentListMask/ContentList/RenderList/List/CapacityRender/NumTxt").GetComponent<Text>().text = cityCount.source3_max.ToString("N0");
		this.transform.Find("MineInterface/ContentListMask/ContentList/RenderList/List/OverallRender/title").GetComponent<Text>().text = LM.getText("Building@ResourceName4");
		this.transform.Find("MineInterface/ContentListMask/ContentList/RenderList/List/OverallRender/NumTxt").GetComponent<Text>().text = cityCount.source3_recover.ToString("N0");

		this.transform.Find("ViewTopUI/nameTxt").GetComponent<Text>().text = this.data.advancedVO.name;
		Text buttonTxt = this.transform.Find("MineInterface/ContentListMask/ContentList/RenderList/Btn/GetBtn/Text").GetComponent<Text>();
		LM.setText(buttonTxt, "com@GetSomething", LM.getText("com@ResourceName3"));
	}

	public void moreInformationOnClick() {
        // Hands the current building to CommonInfoView, which stores it in CommonInfoSession.
        CommonInfoView.Create(this.data);
    }

	public void getResourceBtn() {
		QuickBuyData data = new QuickBuyData();
		data.nResourceID = (int)ResType.RESID_STEAL;
		data.pPreView = this.gameObject;
		QuickBuyCommand command = new QuickBuyCommand();
		command.excute(data);
	}
}
