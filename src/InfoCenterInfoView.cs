/*
 * Detail popup for the info-center building. create instantiates the prefab, initView sets the
 * view to return to and the building, and the data setter schedules refreshView 0.015 s later.
 * refreshView shows the function description for the building's advanced id and hands every level
 * from InfoCenterProxy to a SimpleVList.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoCenterInfoView : MonoBehaviour
{
    public static InfoCenterInfoView create()
    {
        GameObject prefab = (GameObject)Resources.Load<GameObject>("ui/building/InfoCenterInfoView");
        GameObject go = GameObject.Instantiate(prefab) as GameObject;
        return go.GetComponent<InfoCenterInfoView>();
    }

	BuildingVO _data;

    // Use this for initialization
    public void initView(BuildingVO dvo, GameObject preView = null)
    {
        GetComponent<PreView>().preView = preView;
        data = dvo;   
    }

    public BuildingVO data
    {
        get
        {
            return _data;
        }
        set
        {
            _data = value;
            
            // Cancelling first turns repeated assignments into one refresh.
            CancelInvoke("refreshView");
            Invoke("refreshView", 0.015f);
        }
    }

    void Start()
    {
    }

    void refreshView()
    {
        this.GetTUI<Text>("MoreInformation/mask/totalList/prisonDetailList/DescriptionTxt").text = BuildingDescProxy.instance.getBuildingDescVOByID(data.advancedVO.id).funcdesc;

        SimpleVList list = transform.Find("MoreInformation/mask/totalList/prisonDetailList").GetComponent<SimpleVList>();
        list.dataProvider = DataProviderUtil.getDataProvier(InfoCenterProxy.instance.getInfoCenterVOList());
    }

    public void closeBtn()
    {
        Destroy(gameObject);
    }

    void OnDestroy()
    {

    }
}
