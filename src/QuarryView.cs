/*
 * Panel for a quarry-type building that shows hourly output, capacity and overall figures for
 * resource 1. Assigning data forwards it to the child BuildingHeadView and schedules refreshView.
 * While the view exists it listens to BuildingService's ON_BUILD_UPDATE and reloads its BuildingVO
 * when the update matches its building. refreshView combines config growth from
 * ResocBuildDataProxy with the live city counts in the login data. Its buttons open CommonInfoView
 * or a quick-buy command for resource 1.
 */
using UnityEngine;
using UnityEngine.UI;
using data;

public class QuarryView : MonoBehaviour
{
	private BuildingVO _data;
	
	public static QuarryView create()
	{
		GameObject _res = Resources.Load<GameObject>("ui/building/resourceBuilding/QuarryView");
		GameObject _view = Instantiate (_res) as GameObject;

		return _view.GetComponent<QuarryView>();
	}
	
	/// <summary>
	/// Subscribing in Start and unsubscribing in OnDestroy ties the listener to this object's
	/// lifetime, so a destroyed view is not called back.
	/// </summary>
	void Start()
	{
		BuildingService.instance.addEventListener ("ON_BUILD_UPDATE", onBuildUpdate);
	}
	
	void OnDestroy()
	{
		BuildingService.instance.removeEventListener ("ON_BUILD_UPDATE", onBuildUpdate);
	}
	
	private void onBuildUpdate(TEvent e)
	{
		BuildingBaseInfo info = e.data as BuildingBaseInfo;
		// Both pos and inst must match, so updates for other buildings are ignored; data must
		// already be set before an event arrives, because its baseInfo is read here.
		if(info!=null && info.pos==this.data.baseInfo.pos && info.inst==this.data.baseInfo.inst){
			this.data = BuildingService.instance.getBuildingVOByPos(info.pos);
		}
	}

	public BuildingVO data{
		get{ return _data; }
		set{ 
			_data = value;
			// The head view gets the new value at once; only this panel's own texts wait for the
			// delayed refresh.
			transform.Find("BuildingHeadView").GetComponent<BuildingHeadView>().data = value;
			CancelInvoke("refreshView");
			Invoke("refreshView", 0.015f);
		}
	}
	
	private void refreshView()
	{
		CityCount cityCount = LoginService.Instance.loginInfo.home_user_data.city_count;
		
		int growth = ResocBuildDataProxy.instance.getRBDVOByBuildID(this.data .advancedVO.id).growth;
		
		// source1_speed_percent is scaled by 10000: a value of 12500 gives 1.25, growth 200 times
		// that is 250, plus 0.5 is 250.5, and the int cast below truncates it to 250, which rounds
		// positive values to nearest.
		float percent = cityCount.source1_speed_percent / 10000.0f;
		
		float num = growth * percent;
		num += 0.5f;

		transform.Find("QuarryInterface/ContentListMask/ContentList/DetailTxt").GetComponent<Text>().text = BuildingDescProxy.instance.getBuildingDescVOByID(this.data .advancedVO.id).functips;
		transform.Find("QuarryInterface/ContentListMask/ContentList/RenderList/List/HourlyRender/title").GetComponent<Text>().text = LM.getText("Building@ResourceName1");
		// N0 formats with group separators and no decimals in the current culture.
		transform.Find("QuarryInterface/ContentListMask/ContentList/RenderList/List/HourlyRender/NumTxt").GetComponent<Text>().text = ((int)(num)).ToString("N0");
		// The capacity title is a text template filled with the resource-1 name.
		LM.setText(transform.Find("QuarryInterface/ContentListMask/ContentList/RenderList/List/CapacityRender/title").GetComponent<Text>(), "Building@ResourceName3", LM.getText("com@ResourceName1"));
		transform.Find("QuarryInterface/ContentListMask/ContentList/RenderList/List/CapacityRender/NumTxt").GetComponent<Text>().text = cityCount.source1_max.ToString("N0");
		transform.Find("QuarryInterface/ContentListMask/ContentList/RenderList/List/OverallRender/title").GetComponent<Text>().text = LM.getText("Building@ResourceName4");
		transform.Find("QuarryInterface/ContentListMask/ContentList/RenderList/List/OverallRender/NumTxt").GetComponent<Text>().text = cityCount.source1_recover.ToString("N0");
		transform.Find("ViewTopUI/nameTxt").GetComponent<Text>().text = this.data .advancedVO.name;
		Text buttonTxt = transform.Find("QuarryInterface/ContentListMask/ContentList/RenderList/Btn/GetBtn/Text").GetComponent<Text>();
		LM.setText(buttonTxt, "com@GetSomething", LM.getText("com@ResourceName1"));
	}

	public void moreInformationOnClick()
	{
		CommonInfoView.Create (this.data);
	}
	/// <summary>
	/// Opens the quick-buy flow for resource id 1 and passes this GameObject as the view to return
	/// to.
	/// </summary>
	public void getResourceBtn()
	{
		QuickBuyData mm_parm = new QuickBuyData();
		mm_parm.nResourceID=1;
		mm_parm.pPreView = gameObject;
		new QuickBuyCommand().excute(mm_parm);
	}
}
