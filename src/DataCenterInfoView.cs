/*
 * Popup that lists one row per DataCenterVO entry with its troop and march speed bonuses. create
 * instantiates the prefab from Resources, and initView records the previous view in PreView and
 * sets data. The data setter schedules refreshView 0.015 seconds later, cancelling any refresh
 * still pending. refreshView fills the description and feeds the string rows to a SimpleVList.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class DataCenterInfoView : MonoBehaviour
{
    private Text descriptionTxt;
    private BuildingVO _data;

    public static DataCenterInfoView create() {
        GameObject tObj = Resources.Load<GameObject>("ui/building/information/DataCenterInfoView");
        GameObject go = Instantiate(tObj) as GameObject;
        return go.GetComponent<DataCenterInfoView>();
    }

    public void initView(BuildingVO d, GameObject preView = null) {
        GetComponent<PreView>().preView = preView;
        data = d;
    }

    void Start () {
        this.descriptionTxt = this.transform.Find("MoreInformation/Description/Text").GetComponent<Text>();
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
            // The delay merges repeated sets into one refresh and leaves time for Start to cache
            // descriptionTxt, which refreshView uses.
            this.Invoke("refreshView", 0.015f);
        }
    }
    
    private void refreshView()
    {
        this.descriptionTxt.text = BuildingDescProxy.instance.getBuildingDescVOByID(this.data.advancedVO.id).funcdesc;
        SimpleVList IdList = transform.Find("MoreInformation/Mask/list").GetComponent<SimpleVList>();
        IdList.dataProvider = DataProviderUtil.getDataProvier(getStringList());
    }

    private List<Array> getStringList()
    {
        List<Array> list1 = new List<Array>();
        List<DataCenterVO> list2 = new List<DataCenterVO>();
        list2 = DataCenterProxy.instance.getDataCenterVOList();
        foreach (DataCenterVO dataCenterVO in list2)
        {
            string str1 = BuildConfProxy.instance.getBuildAdvancedVOByID(dataCenterVO.buildID).level.ToString();
            string str2 = string.Concat(new object[2]
      {
        (object) (dataCenterVO.marchSpeedAdd / 100),
        (object) "%"
      });
            // Each row holds the level of the entry's building, addArmyNum, marchSpeedAdd divided
            // by 100 with a percent sign, and the current building level, repeated in every row.
            list1.Add(new string[4]
      {
        str1,
        dataCenterVO.addArmyNum.ToString(),
        str2,
        this.data.advancedVO.level.ToString()
      });
        }
        return list1;
    }
    
    public void closeBtn()
    {
        // Sets isBack on PreView before the popup is destroyed.
        GetComponent<PreView>().isBack = true;
        Destroy(this.transform.gameObject);
    }
    
}
