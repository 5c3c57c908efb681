/*
 * Stronghold info popup created from its prefab; setting data schedules a single refreshView 0.015
 * seconds later. refreshView writes the building name, details title and description, then fills
 * the privilege list for this building.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class StrongholdInfoView : MonoBehaviour
{
    private BuildingVO _data;

	public static StrongholdInfoView create() {
		GameObject tObj = Resources.Load<GameObject>("ui/building/information/StrongholdInfoView");
		GameObject go = Instantiate(tObj) as GameObject;
		return go.GetComponent<StrongholdInfoView> ();
	}

    public BuildingVO data
    {
        get
        {
            return this._data;
        }
        set
        {
            this._data = value;
            this.CancelInvoke("refreshView");
            // CancelInvoke first, so only the latest set's refresh stays pending.
            this.Invoke("refreshView", 0.015f);
        }
    }
    
    private void refreshView()
    {
        this.transform.FindChild("MoreInformation/Head/Text").GetComponent<Text>().text = this.data.advancedVO.name;

        this.transform.FindChild("MoreInformation/mask/AdditionalList/Details/DetailsTxt").GetComponent<Text>().text = this.data.advancedVO.name + LM.getText("com@Details");
        // The description and details title sit inside the AdditionalList object, which also holds
        // the SimpleVList filled below.
        this.transform.FindChild("MoreInformation/mask/AdditionalList/DescriptionTxt").GetComponent<Text>().text = BuildingDescProxy.instance.getBuildingDescVOByID(this.data.advancedVO.id).funcdesc;

        
        SimpleVList IdList = transform.Find("MoreInformation/mask/AdditionalList").GetComponent<SimpleVList>();
        List<BuildPrivilegeVO> bpvolist = BuildPrivilegeProxy.instance.getBPVOListByBuildVO(this.data);
        // getBPVOListByBuildVO receives the whole BuildingVO, not only its id.
        IdList.dataProvider = DataProviderUtil.getDataProvier(bpvolist);
    }

    public void closeBtnOnClick()
    {
        Destroy(transform.gameObject);
    }
}
