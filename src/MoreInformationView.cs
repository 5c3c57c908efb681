/*
 * Popup that lists every config row sharing one resource building's type. create instantiates the
 * prefab, and assigning data schedules refreshView after a short delay. refreshView looks up the
 * building's ResocBuildDataVO by advancedVO.id, puts all rows of that type into the SimpleVList,
 * fills the header texts and picks one of four sprite fields by type. The sprite fields are public
 * and set on the component, not in this code.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoreInformationView:MonoBehaviour
{
	public Sprite spriteS1;
	public Sprite spriteS2;
	public Sprite spriteS3;
	public Sprite spriteS4;
	
	public static MoreInformationView create()
	{
		GameObject _res = Resources.Load<GameObject>("ui/building/resourceBuilding/MoreInformationView");
		GameObject _view = Instantiate (_res) as GameObject;
		
		return _view.GetComponent<MoreInformationView>();
	}
	
	private BuildingVO _data;
	
	public BuildingVO data{
		get{ return _data; }
		set{ 
			_data = value;
			// Cancelling first makes several assignments within the delay produce a single refresh
			// that uses the last value.
			CancelInvoke("refreshView");
			Invoke("refreshView", 0.015f);
		}
	}
	
	private void refreshView()
	{
		SimpleVList list = transform.Find ("MoreInformation/mask/list").GetComponent<SimpleVList> ();
		
		// The building's row is found by advancedVO.id only to read its type; an id with no row
		// returns null here and the .type access throws.
		System.Collections.Generic.List<ResocBuildDataVO> voList = getRBDVOListByType (ResocBuildDataProxy.instance.getRBDVOByBuildID (this.data .advancedVO.id).type);
		list.dataProvider = DataProviderUtil.getDataProvier (voList);
		
		transform.FindChild ("MoreInformation/Head/Text").GetComponent<Text> ().text = this.data .advancedVO.name;
		transform.FindChild ("MoreInformation/mask/list/head/DescriptionTxt").GetComponent<Text> ().text = BuildingDescProxy.instance.getBuildingDescVOByID(this.data .advancedVO.id).funcdesc;
		transform.FindChild ("MoreInformation/mask/list/head/Details/DetailsTxt").GetComponent<Text> ().text = this.data .advancedVO.name + LM.getText("com@Details");

		// Types 1 to 4 choose spriteS1 to spriteS4 for both the per-hour and the capacity icon;
		// any other type leaves both icons as they were.
		switch(ResocBuildDataProxy.instance.getRBDVOByBuildID(this.data .advancedVO.id).type)
		{
		case 1:
			transform.FindChild ("MoreInformation/mask/list/head/InformationRenderHead/PerHour/InformationRenderImg").GetComponent<Image> ().sprite=spriteS1;
			transform.FindChild ("MoreInformation/mask/list/head/InformationRenderHead/Capacity/InformationRenderImg").GetComponent<Image> ().sprite=spriteS1;
			break;
		case 2:
			transform.FindChild ("MoreInformation/mask/list/head/InformationRenderHead/PerHour/InformationRenderImg").GetComponent<Image> ().sprite=spriteS2;
			transform.FindChild ("MoreInformation/mask/list/head/InformationRenderHead/Capacity/InformationRenderImg").GetComponent<Image> ().sprite=spriteS2;
			break;
		case 3:
			transform.FindChild ("MoreInformation/mask/list/head/InformationRenderHead/PerHour/InformationRenderImg").GetComponent<Image> ().sprite=spriteS3;
			transform.FindChild ("MoreInformation/mask/list/head/InformationRenderHead/Capacity/InformationRenderImg").GetComponent<Image> ().sprite=spriteS3;
			break;
		case 4:
			transform.FindChild ("MoreInformation/mask/list/head/InformationRenderHead/PerHour/InformationRenderImg").GetComponent<Image> ().sprite=spriteS4;
			transform.FindChild ("MoreInformation/mask/list/head/InformationRenderHead/Capacity/InformationRenderImg").GetComponent<Image> ().sprite=spriteS4;
			break;
		}
	}
	
	/// <summary>
	/// Delegates to the proxy, which returns rows whose type equals the argument, or an empty list
	/// when none match.
	/// </summary>
	public System.Collections.Generic.List<ResocBuildDataVO> getRBDVOListByType(int type)
	{
		System.Collections.Generic.List<ResocBuildDataVO> list = new System.Collections.Generic.List<ResocBuildDataVO> ();
		list = ResocBuildDataProxy.instance.getRBDVOListByBuildType(type);
		return list;
	}
	
	/// <summary>
	/// Bound to the close button; the whole popup GameObject is destroyed, so a new one must come
	/// from create.
	/// </summary>
	public void closeBtnOnClick()
	{
		Destroy (this.gameObject);
	}
}
