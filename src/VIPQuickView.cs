/*
 * Shows the quick-buy item list for one shop function id. For the VIP point item it also shows a
 * slider of how far the player's points are between two VIP levels. initView sets funcID, which
 * schedules refreshView, and then sets data, which looks up the current, previous and next level
 * VIPVOs and schedules refreshSliderView. Both refreshes run 0.015 s later, after initView has
 * returned, so data is already set when they read it. VIP info events replace data, while pack
 * changes rebuild only the item list.
 */
using UnityEngine;
using UnityEngine.UI;
using data;

public class VIPQuickView : MonoBehaviour
{
    private int _funcID;
    private DBVipInfo _data;
    private VIPVO currentLevelVO;
    private VIPVO _preLevelVO;
    private VIPVO _nextLevelVO;

    public VIPQuickView()
    {

    }


    public static VIPQuickView create()
    {
        GameObject pfb = Resources.Load<GameObject>("ui/vip/VIPQuickView");
        GameObject pPV = Instantiate(pfb) as GameObject;
        return pPV.GetComponent<VIPQuickView>();
    }

    public void initView(int fc, GameObject preView = null)
    {
        GetComponent<PreView>().preView = preView;
        funcID = fc;
        data = LoginService.Instance.loginInfo.home_user_data.vip_info;
        // Only the VIP point item shows the slider panel and the block behind it; any other
        // function id shows the item list alone.
        if (fc == ParamConfProxy.instance.GetIntParam("vip_point_item"))
        {
            transform.Find("Panel/Panel_1").gameObject.SetActive(true);
            transform.Find("Panel/block").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("Panel/Panel_1").gameObject.SetActive(false);
            transform.Find("Panel/block").gameObject.SetActive(false);
        }
    }


    private int funcID
    {
        get { return _funcID; }
        set
        {
            _funcID = value;
            CancelInvoke("refreshView");
            Invoke("refreshView", 0.015f);
        }
    }

    public DBVipInfo data
    {
        get { return _data; }
        set
        {
            _data = value;
            currentLevelVO = VIPProxy.instance.getVIPVOByLevel(_data.vip_level);

            // Level 1 or lower has no previous level, so preLevelVO is cleared and its getter
            // falls back to an empty VIPVO.
            if (_data.vip_level - 1 > 0)
                preLevelVO = VIPProxy.instance.getVIPVOByLevel(_data.vip_level - 1);
            else
                preLevelVO = null;

            // At the top level this lookup returns null, and nextLevelVO then yields an empty
            // VIPVO with rankPoint 0.
            nextLevelVO = VIPProxy.instance.getVIPVOByLevel(_data.vip_level + 1);
            CancelInvoke("refreshSliderView");
            Invoke("refreshSliderView", 0.015f);
        }
    }

    /// <summary>
    /// Never returns null: a missing level reads as a fresh VIPVO, so the slider labels show
    /// rankPoint 0 for it.
    /// </summary>
    private VIPVO preLevelVO
    {
        get
        {
            if (_preLevelVO == null)
                return new VIPVO();
            return _preLevelVO;
        }
        set { _preLevelVO = value; }
    }

    private VIPVO nextLevelVO
    {
        get
        {
            if (_nextLevelVO == null)
                return new VIPVO();
            return _nextLevelVO;
        }
        set { _nextLevelVO = value; }
    }

    void Start()
    {
        LM.setText(this.GetTText("ViewTopUI/nameTxt"), LM.getText("com@VIP"));
        VIPService.GetInstance.AddEventListener(VIPService.RSP_VIP_INFO_SUCCESS, addVIPSuccess);
        PackService.GetInstance.AddEventListener("ON_USER_PACK_CHANGE", changeToRefreshList);
    }


    private void refreshView()
    {
        SimpleVList slist = transform.Find("Panel/mask/list").GetComponent<SimpleVList>();
        slist.dataProvider = DataProviderUtil.getDataProvier(ShopConfProxy.GetInstance.GetALLQuickBuyItemVOByFuncID(funcID));
        refreshSliderView();
    }


    private void addVIPSuccess(TEvent e)
    {
        data = e.data as DBVipInfo;
    }

    private void refreshSliderView()
    {
        // Below level 10 the slider spans the current level to the next; e.g. thresholds 1000 and
        // 3000 with 2000 points give (2000-1000)/(3000-1000) = 0.5.
        if (data.vip_level < 10)
        {
            this.GetTUI<Text>("Panel/Panel_1/TxtPanel_2/Text_LEFT_1").text = LM.getText("com@VIP") + " " + data.vip_level;
            this.GetTUI<Text>("Panel/Panel_1/TxtPanel_2/Text_LEFT_2").text = "(" + currentLevelVO.rankPoint.ToString("N0") + ")";
            this.GetTUI<Text>("Panel/Panel_1/TxtPanel_2/Text_RIGHT_1").text = LM.getText("com@VIP") + " " + (data.vip_level + 1);
            this.GetTUI<Text>("Panel/Panel_1/TxtPanel_2/Text_RIGHT_2").text = "(" + nextLevelVO.rankPoint.ToString("N0") + ")";
            float f = (float)((int)data.points - currentLevelVO.rankPoint) / (float)(nextLevelVO.rankPoint - currentLevelVO.rankPoint);
            transform.Find("Panel/Panel_1/Panel_3/Slider").GetComponent<Slider>().value = f;
        }
        else
        {
            // From level 10 up, the labels show the previous and current level instead, and the
            // slider stays full.
            this.GetTUI<Text>("Panel/Panel_1/TxtPanel_2/Text_LEFT_1").text = LM.getText("com@VIP") + " " + (data.vip_level - 1);
            this.GetTUI<Text>("Panel/Panel_1/TxtPanel_2/Text_LEFT_2").text = "(" + preLevelVO.rankPoint.ToString("N0") + ")";
            this.GetTUI<Text>("Panel/Panel_1/TxtPanel_2/Text_RIGHT_1").text = LM.getText("com@VIP") + " " + data.vip_level;
            this.GetTUI<Text>("Panel/Panel_1/TxtPanel_2/Text_RIGHT_2").text = "(" + currentLevelVO.rankPoint.ToString("N0") + ")";
            transform.Find("Panel/Panel_1/Panel_3/Slider").GetComponent<Slider>().value = 1;
        }
        // The handle label shows the raw point total with group separators, e.g. 12345 as 12,345
        // in an English culture.
        this.GetTUI<Text>("Panel/Panel_1/Panel_3/Slider/Handle Slide Area/Handle/Text").text = "(" + data.points.ToString("N0") + ")";
    }

    private void changeToRefreshList(TEvent obj)
    {
        SimpleVList slist = transform.Find("Panel/mask/list").GetComponent<SimpleVList>();
        slist.dataProvider = DataProviderUtil.getDataProvier(ShopConfProxy.GetInstance.GetALLQuickBuyItemVOByFuncID(funcID));
    }


    void OnDestroy()
    {
        // Marks the PreView as going back before the view goes away, then removes both listeners
        // so no later event reaches a destroyed object.
        this.GetComponent<PreView>().isBack = true;
        VIPService.GetInstance.RemoveEventListener(VIPService.RSP_VIP_INFO_SUCCESS, addVIPSuccess);
        PackService.GetInstance.RemoveEventListener("ON_USER_PACK_CHANGE", changeToRefreshList);
    }

}
