/*
 * Panel for a resource building that shows hourly production, capacity and recovery for resource 5
 * and offers a quick buy. Setting data passes it to the head view and schedules refreshView 0.015
 * s later, cancelling any pending call, so repeated sets lead to one refresh. A building update
 * that matches this building's position and instance reloads data from BuildingService.
 */
using UnityEngine;
using UnityEngine.UI;
using data;

public class VillaView : MonoBehaviour {

	private BuildingVO _data;

	public static VillaView create() {
		GameObject prefab = Resources.Load<GameObject>("ui/building/resourceBuilding/VillaView");
		GameObject o = Instantiate(prefab) as GameObject;
		return o.GetComponent<VillaView>();
	}

	void Start() {
		BuildingService.instance.addEventListener("ON_BUILD_UPDATE", onBuildUpdate);
	}

	void OnDestroy() {
		BuildingService.instance.removeEventListener("ON_BUILD_UPDATE", onBuildUpdate);
	}

	private void onBuildUpdate(TEvent e) {
		BuildingBaseInfo info = e.data as BuildingBaseInfo;
		// Both position and instance must match, so updates for other buildings are ignored.
		if (info != null && info.pos == data.baseInfo.pos && info.inst == data.baseInfo.inst) {
			data = BuildingService.instance.getBuildingVOByPos(info.pos);
		}
	}

	public BuildingVO data {
		get { return _data; }
		set {
			_data = value;
			transform.Find("BuildingHeadView").GetComponent<BuildingHeadView>().data = value;
			CancelInvoke("refreshView");
			Invoke("refreshView", 0.015f);
		}
	}

	private void refreshView() {
		CityCount cityCount = LoginService.Instance.loginInfo.home_user_data.city_count;
		int growth = ResocBuildDataProxy.instance.getRBDVOByBuildID(data.advancedVO.id).growth;
		// The percent is divided by 10000; growth 1000 at 12000 gives 1.2, so hourly is 1200, plus
		// 0.5 makes 1200.5, shown as 1200.
		float speedPercent = cityCount.source5_speed_percent / 10000f;
		float hourly = growth * speedPercent;
		// Adding 0.5 before the int cast rounds non-negative values to the nearest whole number.
		hourly += 0.5f;
		transform.Find("VillaInterface/ContentListMask/ContentList/DetailTxt").GetComponent<Text>().text = BuildingDescProxy.instance.getBuildingDescVOByID(data.advancedVO.id).functips;
		transform.Find("VillaInterface/ContentListMask/ContentList/RenderList/List/HourlyRender/title").GetComponent<Text>().text = LM.getText("Building@ResourceName1");
		transform.Find("VillaInterface/ContentListMask/ContentList/RenderList/List/HourlyRender/NumTxt").GetComponent<Text>().text = ((int)hourly).ToString("N0");
		LM.setText(transform.Find("VillaInterface/ContentListMask/ContentList/RenderList/List/CapacityRender/title").GetComponent<Text>(), "Building@ResourceName3", LM.getText("com@ResourceName5"));
		transform.Find("VillaInterface/ContentListMask/ContentList/RenderList/List/CapacityRender/NumTxt").GetComponent<Text>().text = cityCount.source5_max.ToString("N0");
		transform.Find("VillaInterface/ContentListMask/ContentList/RenderList/List/OverallRender/title").GetComponent<Text>().text = LM.getText("Building@ResourceName4");
		transform.Find("VillaInterface/ContentListMask/ContentList/RenderList/List/OverallRender/NumTxt").GetComponent<Text>().text = cityCount.source5_recover.ToString("N0");
		transform.Find("ViewTopUI/nameTxt").GetComponent<Text>().text = data.advancedVO.name;
		Text getBtnTxt = transform.Find("VillaInterface/ContentListMask/ContentList/RenderList/Btn/GetBtn/Text").GetComponent<Text>();
		LM.setText(getBtnTxt, "com@GetSomething", LM.getText("com@ResourceName5"));
	}

	public void moreInformationOnClick() {
		CommonInfoView.Create(data);
	}

	public void getResourceBtn() {
		// Opens quick buy for resource 5, with this panel as the previous view.
		QuickBuyData quickBuyData = new QuickBuyData();
		quickBuyData.nResourceID = 5;
		quickBuyData.pPreView = gameObject;
		new QuickBuyCommand().excute(quickBuyData);
	}
}
