/*
 * Panel for the storehouse building that shows four resource amounts for the building. Assigning
 * data forwards it to BuildingHeadView and schedules refreshView after a short delay, cancelling
 * any refresh still pending. An ON_BUILD_UPDATE listener, held from Start to OnDestroy, reloads
 * data when the update names this building's pos and inst. refreshView reads the StorshouseDataVO
 * keyed by the building's advancedVO id.
 */
using UnityEngine;
using UnityEngine.UI;
using data;

public class StorehouseView : MonoBehaviour
{
	private BuildingVO _data;
	
	public static StorehouseView create()
	{
		GameObject _res = Resources.Load<GameObject>("ui/building/StorehouseView");
		GameObject _view = Instantiate (_res) as GameObject;
		
		return _view.GetComponent<StorehouseView>();
	}
	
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
		// Matching both pos and inst limits reloads to this building; data must be set before
		// events arrive.
		if(info!=null && info.pos==this.data.baseInfo.pos && info.inst==this.data.baseInfo.inst){
			this.data = BuildingService.instance.getBuildingVOByPos(info.pos);
		}
	}
	public BuildingVO data{
		get{ return _data; }
		set{ 
			_data = value;
			transform.Find("BuildingHeadView").GetComponent<BuildingHeadView>().data = value;
			// Several assignments inside the delay collapse into one refresh with the latest
			// value.
			CancelInvoke("refreshView");
			Invoke("refreshView", 0.015f);
		}
	}
	
	private void refreshView()
	{
		// Although the lookup method name mentions a level, the key passed is advancedVO.id, the
		// build_buildid the proxy keys on; an id with no row returns null and the field reads
		// below throw.
		StorshouseDataVO _data = StorshouseDataProxy.instance.getStorshouseDataVOByLevel(this.data .advancedVO.id);
		
		transform.FindChild("StorehouseInterface/ContentListMask/ContentList/DetailTxt").GetComponent<Text>().text = BuildingDescProxy.instance.getBuildingDescVOByID(this.data .advancedVO.id).functips;
		// Labels and fields pair as ResourceName4 with food, 2 with wood, 1 with stone and 3 with
		// ore, matching the res_resN columns the proxy parses into those fields.
		transform.FindChild("StorehouseInterface/ContentListMask/ContentList/RenderList/List/OneRender/title").GetComponent<Text>().text = LM.getText("com@ResourceName4");
		transform.FindChild("StorehouseInterface/ContentListMask/ContentList/RenderList/List/OneRender/NumTxt").GetComponent<Text>().text = _data.food.ToString("N0");
		transform.FindChild("StorehouseInterface/ContentListMask/ContentList/RenderList/List/TwoRender/title").GetComponent<Text>().text = LM.getText("com@ResourceName2");
		transform.FindChild("StorehouseInterface/ContentListMask/ContentList/RenderList/List/TwoRender/NumTxt").GetComponent<Text>().text = _data.wood.ToString("N0");
		transform.FindChild("StorehouseInterface/ContentListMask/ContentList/RenderList/List/ThreeRender/title").GetComponent<Text>().text = LM.getText("com@ResourceName1");
		transform.FindChild("StorehouseInterface/ContentListMask/ContentList/RenderList/List/ThreeRender/NumTxt").GetComponent<Text>().text = _data.stone.ToString("N0");
		transform.FindChild("StorehouseInterface/ContentListMask/ContentList/RenderList/List/FourRender/title").GetComponent<Text>().text = LM.getText("com@ResourceName3");
		transform.FindChild("StorehouseInterface/ContentListMask/ContentList/RenderList/List/FourRender/NumTxt").GetComponent<Text>().text = _data.ore.ToString("N0");
		transform.Find("ViewTopUI/nameTxt").GetComponent<Text>().text = this.data .advancedVO.name;
	}
	
	public void moreInformationOnClick()
	{
		CommonInfoView.Create (this.data);
	}
}
