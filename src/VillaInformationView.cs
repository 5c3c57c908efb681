/*
 * Resource building info popup created from its prefab; setting data schedules one refreshView
 * 0.015 seconds later. refreshView shows the production table for the building's resource type,
 * the privilege list, and the header and description texts.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class VillaInformationView : MonoBehaviour
{
    private BuildingVO _data;

	public static VillaInformationView create() {
		GameObject tObj = Resources.Load<GameObject>("ui/building/information/VillaInformationView");
		GameObject go = Instantiate(tObj) as GameObject;
		return go.GetComponent<VillaInformationView> ();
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
            this.Invoke("refreshView", 0.015f);
        }
    }
    
    private void refreshView()
    {
        SimpleVList IdList = transform.Find("MoreInformation/mask/TotalList/list").GetComponent<SimpleVList>();
        // Looks up the building's own ResocBuildDataVO by its advanced id only to get its type,
        // then lists every entry of that type; the lookup result is used without a null check, so
        // the id must exist in that data.
        List<ResocBuildDataVO> rbdvolist = ResocBuildDataProxy.instance.getRBDVOListByBuildType(ResocBuildDataProxy.instance.getRBDVOByBuildID(this.data.advancedVO.id).type);
        IdList.dataProvider = DataProviderUtil.getDataProvier(rbdvolist);

        SimpleVList IdList1 = transform.Find("MoreInformation/mask/TotalList/AdditionalList").GetComponent<SimpleVList>();
        List<BuildPrivilegeVO> bpvolist = BuildPrivilegeProxy.instance.getBPVOListByBuildVO(this.data);
        IdList1.dataProvider = DataProviderUtil.getDataProvier(bpvolist);

        this.transform.FindChild("MoreInformation/Head/Text").GetComponent<Text>().text = this.data.advancedVO.name;
        this.transform.FindChild("MoreInformation/mask/TotalList/list/head/DescriptionTxt").GetComponent<Text>().text = BuildingDescProxy.instance.getBuildingDescVOByID(this.data.advancedVO.id).funcdesc;
        // The details title is the building name followed by the localized Details text.
        this.transform.FindChild("MoreInformation/mask/TotalList/list/head/Details/DetailsTxt").GetComponent<Text>().text = this.data.advancedVO.name + LM.getText("com@Details");
    }

    public void closeBtnOnClick()
    {
        Destroy(transform.gameObject);
    }
}
