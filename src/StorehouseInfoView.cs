/*
 * Storehouse info popup built from its prefab by create. Setting data schedules refreshView 0.015
 * seconds later and cancels a pending one, so several sets in a row refresh only once. refreshView
 * fills two lists, the header name, the description and the details title.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class StorehouseInfoView : MonoBehaviour
{
    private BuildingVO _data;

	public static StorehouseInfoView create() {
		GameObject tObj = Resources.Load<GameObject>("ui/building/information/StorehouseInfoView");
		GameObject go = Instantiate(tObj) as GameObject;
		return go.GetComponent<StorehouseInfoView> ();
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
        // The level table comes whole from StorshouseDataProxy and does not depend on data; only
        // the privilege list and the texts use the selected building.
        List<StorshouseDataVO> shdvolist = StorshouseDataProxy.instance.getSHDVOList();
        IdList.dataProvider = DataProviderUtil.getDataProvier(shdvolist);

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
