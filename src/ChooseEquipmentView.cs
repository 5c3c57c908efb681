/*
 * Shows one piece of equipment's details for an equipment slot and lists the owned items of the
 * same slot type, letting the player equip, unload, inlay or look at gems. create instantiates the
 * prefab, initView supplies the item and slot position, and every assignment to data schedules
 * refreshView, which fills the title, name, stat lists and button states. Session and service
 * events feed back into the view: touching another item swaps data, gem changes clear the cached
 * list so it is rebuilt, and a successful equip updates hero info and destroys the view. OnDestroy
 * removes the six listeners that Start adds.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ChooseEquipmentView : MonoBehaviour {

    /// <summary>
    /// Cached items of the current slot type shown in the left list; null means refreshView must
    /// rebuild it.
    /// </summary>
    private List<EquipmentAdvancedVO> pEquipmentList;
    /// <summary>
    /// Label color of the equip button when the item is not equipped; redC is used when it is.
    /// </summary>
    public Color greenC;
    public Color redC;

    /// <summary>
    /// Loads the prefab from Resources and returns its component; callers follow with initView.
    /// </summary>
    public static ChooseEquipmentView create() {
        GameObject prefab = Resources.Load<GameObject>("ui/heroAndEquipment/ChooseEquipmentView");
        GameObject instance = Instantiate(prefab) as GameObject;
        return instance.GetComponent<ChooseEquipmentView>();
    }
    /// <summary>
    /// The button starts disabled so it can't be pressed before refreshView applies the level rule.
    /// </summary>
    void Awake() {
        equipORtakeDownBtn = transform.Find("Panel/detailsPanel/BtnPanel/equipBtn").GetComponent<Button>();
        equipORtakeDownBtn.interactable = false;
    }

    void Start() {

        GetComponent<PreView>().isBack = true;
        topTxt = this.GetTText("ViewTopUI/nameTxt");

        // Each listener added here has a matching removal in OnDestroy, since these instances
        // outlive this view.
        GemEquipmentSession.instance.addEventListener("INLAY_SUCCESS", inlaySuccess);
        GemEquipmentSession.instance.addEventListener("TOUCH_EQUIPMENT", touchEquipment);
        HeroService.GetInstance.AddEventListener("RSP_CMD_RSP_HERO_INFO_SUCCESS", heroinfochange);
        
        HeroService.GetInstance.AddEventListener("UPDATE_TIME_LIMIT_EQUIPMENT", updateEquipmentRefreshView);
        GemEquipmentService.instance.addEventListener("EQUIP_CHANGE_SUCCESS", changeSuccess);
        GemEquipmentService.instance.addEventListener("RSP_REMOVE_GEM_SUCCESS", removeGemSuccess);
    }

    private Text topTxt;
    private SimpleVList equipmentVlist;
    private Button equipORtakeDownBtn;
    private EquipmentAdvancedVO _data;
    /// <summary>
    /// Slot position sent with equip requests and passed to updateEquipmentOnBody.
    /// </summary>
    private int _equipPos;

    /// <summary>
    /// equipPos is only stored for later requests; assigning data is what triggers the deferred
    /// refresh.
    /// </summary>
    public void initView(EquipmentAdvancedVO vo, int pos, GameObject preView = null) {
        GetComponent<PreView>().preView = preView;
        equipPos = pos;
        data = vo;
    }

    public EquipmentAdvancedVO data {
        get { return _data; }
        // Cancelling the pending call before scheduling a new one collapses several assignments in
        // quick succession into a single refreshView about 15 ms after the last one.
        set {
            _data = value;
            CancelInvoke("refreshView");
            Invoke("refreshView", 0.015f);

        }
    }
    int equipPos {
        get { return _equipPos; }
        set { _equipPos = value; }
    }


    /// <summary>
    /// Redraws everything from data and reads it without a null check, so data must be set first.
    /// </summary>
    private void refreshView() {

        // Community equipment (art_type 1) is usable at any level; otherwise the hero level must
        // reach useLevel, e.g. useLevel 10 with hero level 8 leaves the button disabled.
        if (data.pArticleInfo.art_type == 1||LoginService.Instance.loginInfo.home_user_data.hero_info.hero_level>=data.pEquipmentVO.useLevel) {//是社区装备,或者等级足够
            equipORtakeDownBtn.interactable = true;
        } else {
            equipORtakeDownBtn.interactable = false;
        }


        // showType 1 to 6 picks the localized slot title; any other value leaves the previous
        // title.
        switch (data.pEquipmentVO.showType) {
            case 1:
                LM.setText(topTxt, "com@CPU");
                break;
            case 2:
                LM.setText(topTxt, "com@defenseUnit");
                break;
            case 3:
                LM.setText(topTxt, "com@mianWeapon");
                break;
            case 4:
                LM.setText(topTxt, "com@powerUnit");
                break;
            case 5:
                LM.setText(topTxt, "com@secondWeapon");
                break;
            case 6:
                LM.setText(topTxt, "com@assistUnit");
                break;
        }


        // The list is rebuilt only while pEquipmentList is null. Handlers that change ownership or
        // gems clear pEquipmentList first so this block runs again.
        if (equipmentVlist == null || pEquipmentList == null) {
            equipmentVlist = transform.Find("Panel/mask/list").GetComponent<SimpleVList>();

            pEquipmentList = null;
            equipmentVlist.dataProvider = DataProviderUtil.getDataProvier(pEquipmentList);
            pEquipmentList = getEquipmenVOListByType(data.pEquipmentVO.showType);
            equipmentVlist.dataProvider = DataProviderUtil.getDataProvier(pEquipmentList);
        }

        // When useLevel is above zero the name gets the localized level label and useLevel
        // appended in parentheses, e.g. a requirement of 10 adds ":10" after the label.
        this.GetTUI<Text>("Panel/detailsPanel/namePanel/Text").text =(data.pEquipmentVO.useLevel<=0)?data.pEquipmentVO.strName : data.pEquipmentVO.strName + "( " + LM.getText("com@LvTxt") + ":" + data.pEquipmentVO.useLevel + " )";

        // Each getArrList call walks all buffs; an empty result hides its list instead of showing
        // an empty one.
        List<System.Array> proArr = getArrList(1);
        List<System.Array> platArr = getArrList(2);
        if (proArr.Count > 0) {
            SimpleVList proVlist = transform.Find("Panel/detailsPanel/contentMask/totalList/economyList").GetComponent<SimpleVList>();
            proVlist.dataProvider = DataProviderUtil.getDataProvier(proArr);
            transform.Find("Panel/detailsPanel/contentMask/totalList/economyList").gameObject.SetActive(true);
        } else {
            transform.Find("Panel/detailsPanel/contentMask/totalList/economyList").gameObject.SetActive(false);
        }
        if (platArr.Count > 0) {
            SimpleVList platvlist = transform.Find("Panel/detailsPanel/contentMask/totalList/battleList").GetComponent<SimpleVList>();
            platvlist.dataProvider = DataProviderUtil.getDataProvier(platArr);
            transform.Find("Panel/detailsPanel/contentMask/totalList/battleList").gameObject.SetActive(true);
        } else {
            transform.Find("Panel/detailsPanel/contentMask/totalList/battleList").gameObject.SetActive(false);
        }

        // The gem view button appears only when the item has at least one embedded gem.
        if (data.pArticleInfo.embed_gem_info.Count > 0) {
            transform.Find("Panel/detailsPanel/BtnPanel/seeGemBtn").gameObject.SetActive(true);
        } else {
            transform.Find("Panel/detailsPanel/BtnPanel/seeGemBtn").gameObject.SetActive(false);
        }
        // Equipped items show a red unload label, others a green equip label; the same request is
        // sent either way.
        if (data.isEquiped) {
            transform.Find("Panel/detailsPanel/BtnPanel/equipBtn/Text").GetComponent<Text>().color = redC;
            LM.setText(this.GetTUI<Text>("Panel/detailsPanel/BtnPanel/equipBtn/Text"), "com@unload");
        } else {
            transform.Find("Panel/detailsPanel/BtnPanel/equipBtn/Text").GetComponent<Text>().color = greenC;
            LM.setText(this.GetTUI<Text>("Panel/detailsPanel/BtnPanel/equipBtn/Text"), "ForgeEquipTypeView@Equip");
        }

    }
    /// <summary>
    /// Builds [description, value] string pairs from the item's buffs, sorting FucDescVO type 1
    /// into the economy set and every other type into the battle set, then returns the economy set
    /// for funcType 1 and the battle set otherwise. Buffs with func 0 are skipped and negative ids
    /// throw.
    /// </summary>
    List<System.Array> getArrList(int funcType) {
        List<System.Array> proArr = new List<System.Array>();
        List<System.Array> platArr = new List<System.Array>();
        foreach (global::data.BufStatusInfo buf in data.pArticleInfo.buf_status_info) {
            FucDescVO _fucDescVO = new FucDescVO();
            string[] strDesc = new string[2];
            if (buf.func == 0) {

            } else if (buf.func > 0) {
                _fucDescVO = FucDescConf.instance.getFucDescVOByID(buf.func);

                strDesc[0] = _fucDescVO.GetReplaceDesc(buf.value, buf.func_param, true);
                strDesc[1] = getPercentString(buf.value, _fucDescVO.isPercent);
                if (_fucDescVO.type == 1) {
                    proArr.Add(strDesc);
                } else {
                    platArr.Add(strDesc);
                }
            } else {
                throw new System.Exception("功能ID错误 ： " + buf.func);
            }
        }
        if (funcType == 1) {//echnomy
            return proArr;
        } else {
            return platArr;
        }
    }
    /// <summary>
    /// Percent values are stored times 100: 1250 becomes "12.5%", while with isPercent false 1250
    /// stays "1250".
    /// </summary>
    string getPercentString(int value, bool isPercent) {
        if (isPercent) {
            float floatValue = (float)value;
            return floatValue / 100 + "%";
        } else {
            return value.ToString();
        }
    }


    /// <summary>
    /// Filters owned equipment to one showType and marks an initial selection. The isselected flag
    /// goes to the first equipped item found across the whole owned list, before the type filter;
    /// if none is equipped, the first item of the filtered list is marked instead.
    /// </summary>
    List<EquipmentAdvancedVO> getEquipmenVOListByType(int showType) {
        bool noneSelected = true;//有无选中的装备，默认无
        List<EquipmentAdvancedVO> typeList = new List<EquipmentAdvancedVO>();
        foreach (EquipmentAdvancedVO vo in EquipmentProxy.GetInstance.getOwnEquipmentAdvancedVOList()) {
            if (vo.isEquiped) {
                if (noneSelected) {
                    vo.isselected = true;
                    noneSelected = false;
                }
            }
            if (vo.pEquipmentVO.showType == showType) {
                typeList.Add(vo);
            }
        }
        if (noneSelected) {//将第一个装备选中
            typeList[0].isselected = true;
        }
        return typeList;
    }

    public void infoBtn() {
        if (data == null) return;
        HeroBuffInfoView.create().initView(data, this.gameObject);
    }
    /// <summary>
    /// Shows an alert and stops when the hero level is below useLevel; otherwise asks the server to
    /// equip or unload art_tab at equipPos, and the answer arrives through changeSuccess.
    /// </summary>
    public void equipORTakeDownBtn() {
        if (data!=null && data.pEquipmentVO.useLevel > LoginService.Instance.loginInfo.home_user_data.hero_info.hero_level) {
            Alert.Show(null, LM.getText("com@heroLevelLess"));
            return;
        }
        GemEquipmentService.instance.reqEquipORTakeDown(equipPos, data.pArticleInfo.art_tab);
    }
    public void inlayBtn() {
        EquipmentInlayView.create().initView(data, this.gameObject);
    }

    public void seeGemBtn() {
        SeeGemView.create().initView(data, null);
    }

    private void touchEquipment(TEvent e) {

        // Reference comparison: touching the item already shown is ignored so no refresh is
        // scheduled.
        if (data == GemEquipmentSession.instance.equipmentAdvancedVO) {//防止 未选中状态下被重复选中
            return;
        }
        data = GemEquipmentSession.instance.equipmentAdvancedVO;
        // Core equipment skips the level check; the refreshView scheduled by the data assignment
        // later sets interactable again by its own rule.
        if (!GemEquipmentSession.instance.equipmentAdvancedVO.isCoreEquipment && GemEquipmentSession.instance.equipmentAdvancedVO.pEquipmentVO.useLevel > LoginService.Instance.loginInfo.home_user_data.hero_info.hero_level) {
            equipORtakeDownBtn.interactable = false;
        } else {
            equipORtakeDownBtn.interactable = true;
        }
    }
    /// <summary>
    /// Applies the server's equip response to the hero's worn equipment, copies the service's
    /// energy into the login hero info, publishes the updated hero info and closes the view.
    /// </summary>
    private void changeSuccess(TEvent e) {
        global::data.CmdRspEquit rsp = e.data as global::data.CmdRspEquit;
        HeroService.GetInstance.updateEquipmentOnBody(data, rsp, equipPos);
        GemEquipmentSession.instance.refreshHeroPropertyViewUserID = LoginService.Instance.userID;
        LoginService.Instance.loginInfo.home_user_data.hero_info.energy = HeroService.GetInstance.eng;
        HeroService.GetInstance.updateHeroInfo(LoginService.Instance.loginInfo.home_user_data.hero_info);
        Destroy(this.gameObject);
    }


    /// <summary>
    /// Clearing pEquipmentList makes the next refreshView rebuild the list with the new gem state;
    /// the session's updated item replaces data.
    /// </summary>
    private void inlaySuccess(TEvent e) {
        pEquipmentList = null;
        data = GemEquipmentSession.instance.inlaySuccessNewVO;
    }

    /// <summary>
    /// Refreshes at once rather than through the data setter, after dropping the cached list.
    /// </summary>
    private void heroinfochange(TEvent e) {
        pEquipmentList = null;
        refreshView();
    }

    private void updateEquipmentRefreshView(TEvent e) {
        refreshView();
    }
    void removeGemSuccess(TEvent e) {
        pEquipmentList = null;
        data = GemEquipmentSession.instance.inlaySuccessNewVO;
    }

    /// <summary>
    /// Clearing the session's equipmentAdvancedVO drops the touched item so a later view starts
    /// without one.
    /// </summary>
    private void OnDestroy() {
        GemEquipmentSession.instance.equipmentAdvancedVO = null;
        GemEquipmentSession.instance.removeEventListener("TOUCH_EQUIPMENT", touchEquipment);
        GemEquipmentService.instance.removeEventListener("EQUIP_CHANGE_SUCCESS", changeSuccess);
        GemEquipmentSession.instance.removeEventListener("INLAY_SUCCESS", inlaySuccess);
        HeroService.GetInstance.RemoveEventListener("RSP_CMD_RSP_HERO_INFO_SUCCESS", heroinfochange);
        HeroService.GetInstance.RemoveEventListener("UPDATE_TIME_LIMIT_EQUIPMENT", updateEquipmentRefreshView);
        GemEquipmentService.instance.removeEventListener("RSP_REMOVE_GEM_SUCCESS", removeGemSuccess);
    }
}
