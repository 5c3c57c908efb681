/*
 * Farm resource panel. Start looks up the text fields and an upkeep help icon, shows the icon only
 * once the tutorial is complete, and subscribes to building updates. Setting data pushes it to the
 * head view and schedules refreshView after a short delay. An update event for this building
 * reloads data through that setter, which schedules the refresh again. refreshView fills the
 * hourly production, upkeep, capacity and overall figures from the city counters in the login
 * data.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using data;

//农场UI界面
public class FarmView : MonoBehaviour
{
    //Desc描述文本 HourlyRender详情标题 HourlyRenderNumTxt详情数值
    //UpkeepRender_title详情标题 UpkeepRender_NumTxt详情数值
    //CapacityRender_title详情标题 CapacityRender_NumTxt详情数值
    //OverallRender_title详情标题 OverallRender_NumTxt详情数值
    //GetBtn_Text获取按钮文本 titie_Text标题
    private Text DetailTxt, HourlyRender_title, HourlyRender_NumTxt,
        UpkeepRender_title, UpkeepRender_NumTxt, CapacityRender_title, CapacityRender_NumTxt,
        OverallRender_title, OverallRender_NumTxt, GetBtn_Text, titie_Text;
    /// <summary>
    /// Help icon beside the upkeep row. Start shows it only when the tutorial is complete.
    /// </summary>
    private GameObject gob;

    //创建农场UI
    public static FarmView create()
    {
        GameObject go = Resources.Load<GameObject>("ui/building/resourceBuilding/FarmView");
        GameObject root = (GameObject)Instantiate(go);
        return root.GetComponent<FarmView>();
    }

    void Start()
    {
        gob = transform.Find("FarmInterface/ContentListMask/ContentList/RenderList/List/UpkeepRender/HelpImg").gameObject;
        if (TutoConfigProxy.instance.isCompleteTuto)
        {
            gob.SetActive(true);
        }
        else
        {
            gob.SetActive(false);
        }
        BuildingService.instance.addEventListener("ON_BUILD_UPDATE", onBuildUpdate);
        DetailTxt = transform.Find("FarmInterface/ContentListMask/ContentList/DetailTxt").GetComponent<Text>();
        HourlyRender_title = transform.Find("FarmInterface/ContentListMask/ContentList/RenderList/List/HourlyRender/title").GetComponent<Text>();
        HourlyRender_NumTxt = transform.Find("FarmInterface/ContentListMask/ContentList/RenderList/List/HourlyRender/NumTxt").GetComponent<Text>();
        UpkeepRender_title = transform.Find("FarmInterface/ContentListMask/ContentList/RenderList/List/UpkeepRender/title").GetComponent<Text>();
        UpkeepRender_NumTxt = transform.Find("FarmInterface/ContentListMask/ContentList/RenderList/List/UpkeepRender/NumTxt").GetComponent<Text>();
        CapacityRender_title = transform.Find("FarmInterface/ContentListMask/ContentList/RenderList/List/CapacityRender/title").GetComponent<Text>();
        CapacityRender_NumTxt = transform.Find("FarmInterface/ContentListMask/ContentList/RenderList/List/CapacityRender/NumTxt").GetComponent<Text>();
        OverallRender_title = transform.Find("FarmInterface/ContentListMask/ContentList/RenderList/List/OverallRender/title").GetComponent<Text>();
        OverallRender_NumTxt = transform.Find("FarmInterface/ContentListMask/ContentList/RenderList/List/OverallRender/NumTxt").GetComponent<Text>();
        GetBtn_Text = transform.Find("FarmInterface/ContentListMask/ContentList/RenderList/Btn/GetBtn/Text").GetComponent<Text>();
        titie_Text = transform.Find("ViewTopUI/nameTxt").GetComponent<Text>();
    }

    void OnDestroy()
    {
        BuildingService.instance.removeEventListener("ON_BUILD_UPDATE", onBuildUpdate);
    }

    private void onBuildUpdate(TEvent e)
    {
        BuildingBaseInfo info = e.data as BuildingBaseInfo;
        // The event must match both pos and inst, so updates for any other building are ignored.
        if (info != null && info.pos == data.baseInfo.pos && info.inst == data.baseInfo.inst)
        {
            // Assigning through the property refreshes the head view and schedules refreshView
            // again.
            data = BuildingService.instance.getBuildingVOByPos(info.pos);
        }
    }

    private BuildingVO _data;
    public BuildingVO data
    {
        get
        {
            return _data;
        }
        set
        {
            _data = value;
            transform.Find("BuildingHeadView").GetComponent<BuildingHeadView>().data = value;
            // Cancelling first merges repeated assignments, so only the last one within 0.015 s
            // triggers a refresh. The delay also gives Start time to fetch the text fields when
            // data is set straight after create.
            CancelInvoke("refreshView");
            Invoke("refreshView", 0.015f);
        }
    }

    // update info
    private void refreshView()
    {
        CityCount city_count = LoginService.Instance.loginInfo.home_user_data.city_count;
        // get a per hour resourece seed
        var vo = ResocBuildDataProxy.instance.getRBDVOByBuildID(data.advancedVO.id);
        
        int growth = vo.growth;
        // The percent value is scaled by 10000, so 12500 is a 1.25 multiplier. With growth 400
        // that gives 500 per hour.
        float speed = city_count.source4_speed_percent / 10000.0f;
        float curSpeed = growth * speed;
        // Adding 0.5 before the int cast rounds to the nearest value instead of truncating, so
        // 499.99 shows as 500 rather than 499.
        curSpeed += 0.5f; //防止浮点运算误差

        DetailTxt.text = BuildingDescProxy.instance.getBuildingDescVOByID(data.advancedVO.id).functips;
        HourlyRender_title.text = LM.getText("Building@ResourceName1");
        HourlyRender_NumTxt.text = ((int)curSpeed).ToString("N0");
        UpkeepRender_title.text = LM.getText("Building@ResourceName2");
        // Upkeep is shown with a minus sign and the current culture's group separators, so 1200
        // may read -1,200.
        UpkeepRender_NumTxt.text = "-" + city_count.upkeep.ToString("N0");
        LM.setText(CapacityRender_title, "Building@ResourceName3", LM.getText("com@ResourceName4"));
        CapacityRender_NumTxt.text = city_count.source4_max.ToString("N0");
        OverallRender_title.text = LM.getText("Building@ResourceName4");
        OverallRender_NumTxt.text = city_count.source4_recover.ToString("N0");
        titie_Text.text = data.advancedVO.name;
        GetBtn_Text.text = LM.getText("com@get") + LM.getText("com@ResourceName4");
        LM.setText(GetBtn_Text, "com@GetSomething", LM.getText("com@ResourceName4"));
    }

    //农场维护费帮助按钮
    public void upkeepHelpBtn()
    {
        Alert.Show(null, LM.getText("com@farmUpkeepHelp"), null, string.Empty);
    }

    //更多信息按钮
    public void moreInformationOnClick()
    {
        CommonInfoView.Create(data);
    }

    public void getResourceBtn()
    {
        QuickBuyData qd = new QuickBuyData();
        // Uses resource ID 4, the same index as the source4 counters and the ResourceName4 label
        // shown in this panel.
        qd.nResourceID = 4;
        qd.pPreView = this.gameObject;

        QuickBuyCommand qbc = new QuickBuyCommand();
        qbc.excute(qd);
    }
}
