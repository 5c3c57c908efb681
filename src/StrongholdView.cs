/*
 * Stronghold detail panel. create() loads it from a prefab, Start caches its Text and Image
 * children, and assigning data triggers a deferred refresh. The refresh fills those children from
 * the login data, the troop service and buff calculations, and splits the buildings into inside
 * and outside lists. A coroutine re-reads the five resource amounts every second. Listeners on the
 * building and name-change services keep the panel current, and OnDestroy removes them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using data;

public class StrongholdView : MonoBehaviour
{
	/// <summary>
	/// res1Txt to res5Txt are the "currently owns" labels of the five resource rows. Both the
	/// one-second coroutine and refreshView write them, so they always show the latest polled
	/// amount.
	/// </summary>
	private Text res1Txt;
    private Text res2Txt;
    private Text res3Txt;
    private Text res4Txt;
    private Text res5Txt;
    private Text cityNameTxt;
    private Text KingNameTxt;
    private Text posNameTxt;
    private Text battleTxt;
    private Text troopsNumTxt;
    private Text marchesTxt;
    private Text preMarchesTxt;
    private Text loadTxt;
    private Text res4factoryTxt;
    private Text res4totalIncomeTxt;
    private Text upKeepTxt;
    private Text res4currentlyOwnsTxt;
    private Text res4capacityTxt;
    private Text res5factoryTxt;
    private Text res5totalIncomeTxt;
    private Text res5currentlyOwnsTxt;
    private Text res5capacityTxt;
    private Text res2factoryTxt;
    private Text res2totalIncomeTxt;
    private Text res2currentlyOwnsTxt;
    private Text res2capacityTxt;
    private Text res1factoryTxt;
    private Text res1totalIncomeTxt;
    private Text res1currentlyOwnsTxt;
    private Text res1capacityTxt;
    private Text res3factoryTxt;
    private Text res3totalIncomeTxt;
    private Text res3currentlyOwnsTxt;
    private Text res3capacityTxt;
    private Image cityImg;

    /// <summary>
    /// Backing field for data. It is set only through the property so that every assignment
    /// schedules a refresh.
    /// </summary>
    private BuildingVO _data;

	/// <summary>
	/// The caller must assign data on the returned view before its Start runs, because Start reads
	/// data.advancedVO.name.
	/// </summary>
	public static StrongholdView create()
	{
		GameObject obj = Resources.Load<GameObject>("ui/building/StrongholdView");
		GameObject go = GameObject.Instantiate(obj) as GameObject;
		return go.GetComponent<StrongholdView>();
	}
		
	// Use this for initialization
	void Start ()
	{
		// If data is still null here, this throws and the rest of Start is skipped, so no fields
		// get cached and the coroutine never starts.
		transform.Find("ViewTopUI/nameTxt").GetComponent<Text>().text = data.advancedVO.name;
		
		// Each listener added here has a matching removal in OnDestroy. Keep the two in step when
		// adding events.
		ChangeNameService.instance.addEventListener("ON_BUY_ITEM_SUCCESS", cityNameChange);
        BuildingService.instance.addEventListener("ON_BUILD_UPDATE", onBuildUpdate);

        // Row numbers 1 to 5 in these paths match the index passed to LoginService.getSourceNum
        // and the sourceN fields of CityCount.
        res1Txt = transform.FindChild("StrongholdInterface/mask0/list/res1factoryInfo/res1factoryText/currentlyOwnsTxt").GetComponent<Text>();
        res2Txt = transform.FindChild("StrongholdInterface/mask0/list/res2factoryInfo/res2factoryText/currentlyOwnsTxt").GetComponent<Text>();
        res3Txt = transform.FindChild("StrongholdInterface/mask0/list/res3factoryInfo/res3factoryText/currentlyOwnsTxt").GetComponent<Text>();
        res4Txt = transform.FindChild("StrongholdInterface/mask0/list/res4factoryInfo/res4factoryText/currentlyOwnsTxt").GetComponent<Text>();
        res5Txt = transform.FindChild("StrongholdInterface/mask0/list/res5factoryInfo/res5factoryText/currentlyOwnsTxt").GetComponent<Text>();

        cityNameTxt = transform.FindChild("StrongholdInterface/mask0/list/nameInfo/nameTxt/cityNameTxt").GetComponent<Text>();
        KingNameTxt = transform.FindChild("StrongholdInterface/mask0/list/nameInfo/nameTxt/KingNameTxt").GetComponent<Text>();
        posNameTxt = transform.FindChild("StrongholdInterface/mask0/list/nameInfo/nameTxt/posNameTxt").GetComponent<Text>();

        battleTxt = transform.FindChild("StrongholdInterface/mask0/list/battleInfo/battleText/battleTxt").GetComponent<Text>();
        troopsNumTxt = transform.FindChild("StrongholdInterface/mask0/list/battleInfo/battleText/troopsNumTxt").GetComponent<Text>();
        marchesTxt = transform.FindChild("StrongholdInterface/mask0/list/battleInfo/battleText/marchesTxt").GetComponent<Text>();
        preMarchesTxt = transform.FindChild("StrongholdInterface/mask0/list/battleInfo/battleText/preMarchesTxt").GetComponent<Text>();
        loadTxt = transform.FindChild("StrongholdInterface/mask0/list/battleInfo/battleText/loadTxt").GetComponent<Text>();

        res4factoryTxt = transform.FindChild("StrongholdInterface/mask0/list/res4factoryInfo/res4factoryText/res4factoryTxt").GetComponent<Text>();
        res4totalIncomeTxt = transform.FindChild("StrongholdInterface/mask0/list/res4factoryInfo/res4factoryText/totalIncomeTxt").GetComponent<Text>();
        upKeepTxt = transform.FindChild("StrongholdInterface/mask0/list/res4factoryInfo/res4factoryText/upKeepTxt").GetComponent<Text>();
        res4capacityTxt = transform.FindChild("StrongholdInterface/mask0/list/res4factoryInfo/res4factoryText/capacityTxt").GetComponent<Text>();

        res5factoryTxt = transform.FindChild("StrongholdInterface/mask0/list/res5factoryInfo/res5factoryText/res5factoryTxt").GetComponent<Text>();
        res5totalIncomeTxt = transform.FindChild("StrongholdInterface/mask0/list/res5factoryInfo/res5factoryText/totalIncomeTxt").GetComponent<Text>();
        res5capacityTxt = transform.FindChild("StrongholdInterface/mask0/list/res5factoryInfo/res5factoryText/capacityTxt").GetComponent<Text>();

        res2factoryTxt = transform.FindChild("StrongholdInterface/mask0/list/res2factoryInfo/res2factoryText/res2factoryTxt").GetComponent<Text>();
        res2totalIncomeTxt = transform.FindChild("StrongholdInterface/mask0/list/res2factoryInfo/res2factoryText/totalIncomeTxt").GetComponent<Text>();
        res2capacityTxt = transform.FindChild("StrongholdInterface/mask0/list/res2factoryInfo/res2factoryText/capacityTxt").GetComponent<Text>();

        res1factoryTxt = transform.FindChild("StrongholdInterface/mask0/list/res1factoryInfo/res1factoryText/res1factoryTxt").GetComponent<Text>();
        res1totalIncomeTxt = transform.FindChild("StrongholdInterface/mask0/list/res1factoryInfo/res1factoryText/totalIncomeTxt").GetComponent<Text>();
        res1capacityTxt = transform.FindChild("StrongholdInterface/mask0/list/res1factoryInfo/res1factoryText/capacityTxt").GetComponent<Text>();

        res3factoryTxt = transform.FindChild("StrongholdInterface/mask0/list/res3factoryInfo/res3factoryText/res3factoryTxt").GetComponent<Text>();
        res3totalIncomeTxt = transform.FindChild("StrongholdInterface/mask0/list/res3factoryInfo/res3factoryText/totalIncomeTxt").GetComponent<Text>();
        res3capacityTxt = transform.FindChild("StrongholdInterface/mask0/list/res3factoryInfo/res3factoryText/capacityTxt").GetComponent<Text>();
        
        // cityImg is looked up with Find rather than FindChild, but the path is relative to this
        // panel all the same.
        cityImg = transform.Find("StrongholdInterface/mask0/list/nameInfo/headImg").GetComponent<Image>();

        // The coroutine runs until the panel is destroyed or its GameObject is deactivated.
        StartCoroutine(updateProgress());
    }

    /// <summary>
    /// Never exits. Once per second it writes the five owned amounts using the "N0" format, which
    /// adds group separators and drops decimals; in an en-US culture, 1234567 becomes "1,234,567".
    /// It only reads LoginService, so it stays correct even when no refresh is pending.
    /// </summary>
    IEnumerator updateProgress()
    {
        while (true)
        {
            LoginService s = LoginService.Instance;
            res4Txt.text = LM.getText("com@currentlyOwnsTxt") + s.getSourceNum(4).ToString("N0");
            res5Txt.text = LM.getText("com@currentlyOwnsTxt") + s.getSourceNum(5).ToString("N0");
            res2Txt.text = LM.getText("com@currentlyOwnsTxt") + s.getSourceNum(2).ToString("N0");
            res1Txt.text = LM.getText("com@currentlyOwnsTxt") + s.getSourceNum(1).ToString("N0");
            res3Txt.text = LM.getText("com@currentlyOwnsTxt") + s.getSourceNum(3).ToString("N0");
            yield return new WaitForSeconds(1.0f);
        }
    }

    /// <summary>
    /// Events whose data is not a BuildingBaseInfo are ignored. A building counts as this
    /// stronghold only if both pos and inst match. The fresh VO is fetched by position and assigned
    /// through the data setter, which updates the head view and schedules a refresh.
    /// </summary>
    private void onBuildUpdate(TEvent e)
    {
        BuildingBaseInfo info = e.data as BuildingBaseInfo;
        if (info != null)
        {
            if (info.pos == this.data.baseInfo.pos && info.inst == this.data.baseInfo.inst)
            {
                data = BuildingService.instance.getBuildingVOByPos(info.pos);
            }
        }
    }
		
	/// <summary>
	/// The setter passes the value to the child BuildingHeadView at once. It cancels any pending
	/// refreshView and schedules a new one 15 ms later, so several assignments in a row produce a
	/// single refresh. The delay also keeps the refresh from touching the cached Text fields before
	/// Start has filled them when data is assigned right after create().
	/// </summary>
	public BuildingVO data
	{
		get{
			return _data;
		}
		set{
			_data = value;
			transform.Find("BuildingHeadView").GetComponent<BuildingHeadView>().data = value;

			CancelInvoke("refreshView");
			Invoke("refreshView",0.015f);
		}
	}
		
	/// <summary>
	/// Redraws every label and both building lists from shared services rather than from _data.
	/// Only the header name in Start and the head view depend on the assigned BuildingVO.
	/// </summary>
	private void refreshView()
	{
        LoginService loginProxy = LoginService.Instance;

        //city image
        if (loginProxy.loginInfo.home_user_data.base_info.level < 10)
        {
            cityImg.sprite = TResources.loadSprite("icon/other/city_1");
        }
        else if (loginProxy.loginInfo.home_user_data.base_info.level < 15)
        {
            cityImg.sprite = TResources.loadSprite("icon/other/city_2");
        }
        else
        {
            cityImg.sprite = TResources.loadSprite("icon/other/city_3");
        }

        CityCount cityResource = LoginService.Instance.loginInfo.home_user_data.city_count;
        cityNameTxt.text = LM.getText("com@cityNameTxt") + loginProxy.loginInfo.home_user_data.base_info.city_name;//name
        KingNameTxt.text = LM.getText("com@KingNameTxt") + KingdomProxy.instance.getKingdomNameByID(loginProxy.loginInfo.home_user_data.base_info.base_k);
        // Unlike the neighbouring labels, the position is passed into the localized string as a
        // format argument instead of being appended.
        posNameTxt.text = LM.getText("com@posNameTxt", PositionUtil.getStr(loginProxy.userPosition));

        battleTxt.text = LM.getText("com@battleTxt");
        // Troop figures come from four separate calculations. Each is formatted with "N0" the same
        // way as the resource numbers.
        troopsNumTxt.text = LM.getText("com@troopsNumTxt") + MilitaryTroopService.GetInstance.GetALLUnitCount().ToString("N0");
        marchesTxt.text = LM.getText("com@marchesTxt") + CalBuffUtil.getMaxCorpsNum().ToString("N0");
        preMarchesTxt.text = LM.getText("com@preMarchesTxt") + CalBuffUtil.getTroopNumByTecAndStrongHold().ToString("N0");
        loadTxt.text = LM.getText("com@soldierLimitTxt") + CalBuffUtil.getArmyNumPerTroopByTecAndStrongHoldAndVIPAndDataCenter().ToString("N0");

        res4factoryTxt.text = LM.getText("com@ResourceName4");
        res4totalIncomeTxt.text = LM.getText("com@totalIncomeTxt") + cityResource.source4_recover.ToString("N0");
        // Upkeep is stored as a positive number and shown as a deduction by adding a minus sign in
        // front, so an upkeep of 500 reads "-500".
        upKeepTxt.text = LM.getText("com@upKeepTxt") + "-" + cityResource.upkeep.ToString("N0");
        // The owned amount is written here as well, so it is correct the moment the panel
        // refreshes rather than at the next coroutine tick.
        ulong res4currentlyOwns = loginProxy.getSourceNum(4);
        res4Txt.text = LM.getText("com@currentlyOwnsTxt") + res4currentlyOwns.ToString("N0");
        res4capacityTxt.text = LM.getText("com@capacityTxt") + cityResource.source4_max.ToString("N0");

        res5factoryTxt.text = LM.getText("com@ResourceName5");
        res5totalIncomeTxt.text = LM.getText("com@totalIncomeTxt") + cityResource.source5_recover.ToString("N0");
        ulong res5currentlyOwns = loginProxy.getSourceNum(5);
        res5Txt.text = LM.getText("com@currentlyOwnsTxt") + res5currentlyOwns.ToString("N0");
        res5capacityTxt.text = LM.getText("com@capacityTxt") + cityResource.source5_max.ToString("N0");

        res2factoryTxt.text = LM.getText("com@ResourceName2");
        res2totalIncomeTxt.text = LM.getText("com@totalIncomeTxt") + cityResource.source2_recover.ToString("N0");
        ulong res2currentlyOwns = loginProxy.getSourceNum(2);
        res2Txt.text = LM.getText("com@currentlyOwnsTxt") + res2currentlyOwns.ToString("N0");
        res2capacityTxt.text = LM.getText("com@capacityTxt") + cityResource.source2_max.ToString("N0");

        res1factoryTxt.text = LM.getText("com@ResourceName1");
        res1totalIncomeTxt.text = LM.getText("com@totalIncomeTxt") + cityResource.source1_recover.ToString("N0");
        ulong res1currentlyOwns = loginProxy.getSourceNum(1);
        res1Txt.text = LM.getText("com@currentlyOwnsTxt") + res1currentlyOwns.ToString("N0");
        res1capacityTxt.text = LM.getText("com@capacityTxt") + cityResource.source1_max.ToString("N0");

        res3factoryTxt.text = LM.getText("com@ResourceName3");
        res3totalIncomeTxt.text = LM.getText("com@totalIncomeTxt") + cityResource.source3_recover.ToString("N0");
        ulong res3currentlyOwns = loginProxy.getSourceNum(3);
        res3Txt.text = LM.getText("com@currentlyOwnsTxt") + res3currentlyOwns.ToString("N0");
        res3capacityTxt.text = LM.getText("com@capacityTxt") + cityResource.source3_max.ToString("N0");

        // inList receives the buildings that are not outside and outList the outside ones. Each
        // call to getBuildListIsoutside walks the full building list again.
        SimpleVList inList = transform.Find("StrongholdInterface/mask1/totalList/inList").GetComponent<SimpleVList>();
        List<BuildingVO> dp = getBuildListIsoutside(false);
        inList.dataProvider = DataProviderUtil.getDataProvier(dp);

        SimpleVList outLst = transform.Find("StrongholdInterface/mask1/totalList/outList").GetComponent<SimpleVList>();
        List<BuildingVO> outLstm = getBuildListIsoutside(true);
        outLst.dataProvider = DataProviderUtil.getDataProvier(outLstm);
    }

    /// <summary>
    /// Splits BuildingService's building list by advancedVO.isOutside, keeping the service's order.
    /// It returns the outside group when flag is true and the inside group when it is false. An
    /// empty building list yields an empty list.
    /// </summary>
    public List<BuildingVO> getBuildListIsoutside(bool flag)
    {
        List<BuildingVO> _dp = new List<BuildingVO>();
        List<BuildingVO> _dp1 = new List<BuildingVO>();
        List<BuildingVO> buildlist = BuildingService.instance.getBuildingList();
        foreach (BuildingVO _s in buildlist)
        {
            if (_s.advancedVO.isOutside)
            {
                _dp1.Add(_s);
            }
            else
            {
                _dp.Add(_s);
            }
        }
        if (flag)
        {
            return _dp1;
        }
        else
        {
            return _dp;
        }
    }

    /// <summary>
    /// Opens the shared info view for the building currently held in data.
    /// </summary>
    public void moreInformationOnClick()
	{
		CommonInfoView.Create(data);
	}
	
    //改变名字
	public void changeName()
    {
        // The city name label changes only later, in cityNameChange, when the name service raises
        // ON_BUY_ITEM_SUCCESS.
        ChangeCityNameView v = ChangeCityNameView.create();    
        v.initView(6, null);
    }
	
	/// <summary>
	/// The event data is cast to CmdRspChangeCityName. Only the city name label is rewritten;
	/// nothing else on the panel is refreshed.
	/// </summary>
	private void cityNameChange(TEvent e)
	{
		cityNameTxt.text = LM.getText("com@cityNameTxt") + (e.data as CmdRspChangeCityName).new_name;
	}
	
	/// <summary>
	/// Removing both listeners stops the services from calling into this panel after it is
	/// destroyed.
	/// </summary>
	void OnDestroy()
	{
        BuildingService.instance.removeEventListener("ON_BUILD_UPDATE", onBuildUpdate);
        ChangeNameService.instance.removeEventListener("ON_BUY_ITEM_SUCCESS", cityNameChange);
	}
}
