/*
 * Shows a popup for one miracle map node: icon, name, owner, alliance, kingdom, position and a
 * status line that refreshes once a second. It also shows action buttons whose visibility and
 * enabled state depend on alliance, kingdom and node status. Create it with create() and assign
 * data before Start runs, because Start, every refresh and every handler read data. When the node
 * has a union, Start requests that union's info, the union reply requests the union boss's user
 * info, and each reply sets _invalidate so Update redraws on the next frame. Most action handlers
 * open another view and then destroy this one; OnDestroy unsubscribes both service events.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using data;

public class BattleMiracleView : MonoBehaviour {
    // The calls below are written without "this.", which extension methods need.
    Text GetTText(string path) { return TExtensionMethods.GetTText(this, path); }
    Button GetTButton(string path) { return TExtensionMethods.GetTButton(this, path); }
    Image GetTImage(string path) { return TExtensionMethods.GetTImage(this, path); }

    /// <summary>
    /// Read by Start, refreshView, tick and every handler; if it is still null when Start runs,
    /// Start throws on data.position.
    /// </summary>
    public MapCenterNode data;
    Text _statusTxt;
    GameObject _loading;
    UnionSimpleInfo _unionData;
    UserSimpleInfo _userInfo;
    ReqUserSimpleInfoKit _userInfoKit;
    /// <summary>
    /// Set by the two asynchronous reply handlers and cleared by refreshView, so several replies in
    /// one frame lead to a single redraw in Update.
    /// </summary>
    private bool _invalidate;

    /// <summary>
    /// Loads the prefab from Resources and returns its component; the caller sets data in the same
    /// frame, before Unity calls Start.
    /// </summary>
    public static BattleMiracleView create() {
        GameObject prefab = Resources.Load("ui/battle/BattleMiracleView") as GameObject;
        GameObject instance = Instantiate(prefab) as GameObject;
        return instance.GetComponent<BattleMiracleView>();
    }
    void Start() {
        GetTImage("Panel/info/icon").sprite = TResources.loadSprite("icon/miracle/" + data.position.k, "png");
        if(data.union_id != 0){
            // The spinner is shown only when a union lookup starts, and is removed in
            // onGetUserInfo once the boss's user info arrives.
            _loading = ViewLoadingView.show(transform.Find("Panel/loadingHolder"));
            AllianceCreateAndJoinService.instance.addEventListener("ON_GET_ALLIANCE_SIMPLE_INFO", onGetUnionData);
            // The request carries a one-element list; the answer comes back through the
            // ON_GET_ALLIANCE_SIMPLE_INFO event, not a return value.
            AllianceCreateAndJoinService.instance.reqAllianceSimpleInfo(new List<int>(){data.union_id});
        }
        _statusTxt = GetTText("Panel/statusTxt");
        // Subscribed for every node, with or without a union, so the window can close when this
        // tile changes on the map.
        BattleService.Instance.addEventListener("ON_MAP_INFO_CHANGE", onMapInfoChange);
        refreshView();
        StartCoroutine(tick());
    }

    void onMapInfoChange(TEvent e) {
        List<string> keys = e.data as List<string>;
        string key = PositionUtil.positionToKey(data.position);
        // The event carries position keys in the format of positionToKey; if this node's key is
        // among them, the popup closes instead of showing stale values.
        if(keys.IndexOf(key) != -1) {
            onClose();
        }
    }

    void OnDestroy() {
        // Both listeners are removed so the services stop calling into a destroyed view; the kit
        // is destroyed too because it holds onGetUserInfo as its callback.
        AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_ALLIANCE_SIMPLE_INFO", onGetUnionData);
        BattleService.Instance.removeEventListener("ON_MAP_INFO_CHANGE", onMapInfoChange);
        if(_userInfoKit != null) {
            _userInfoKit.Destroy();
        }
    }
    void onGetUnionData(TEvent e) {
        List<UnionSimpleInfo> unionList = e.data as List<UnionSimpleInfo>;

        // Only the first entry is checked, and it must match this node's union_id; the event is
        // shared, so replies to other requesters are ignored.
        if(unionList.Count > 0) {
            if(unionList[0].union_id == this.data.union_id) {
                _unionData = unionList[0];
                _invalidate = true;
                if(_userInfoKit != null) {
                    _userInfoKit.Destroy();
                }
                // The owner shown is the union boss (union_boss_id), not data.user_id; any earlier
                // kit is destroyed first so only one reply feeds onGetUserInfo.
                _userInfoKit = new ReqUserSimpleInfoKit(onGetUserInfo, _unionData.union_boss_id, false);
            }
        }
    }

    void onGetUserInfo(UserSimpleInfo d) {
        _userInfo = d;
        _invalidate = true;
        if(_loading != null) {
            Destroy(_loading);
            _loading = null;
        }
    }
    void Update() {
        if(_invalidate) {
            refreshView();
        }
    }
    void refreshView() {
        // Cleared at the start so that only a later reply triggers the next redraw from Update.
        _invalidate = false;
        KingdomVO kingdomVO = KingdomProxy.instance.getKingdomVOByID(data.position.k);
        if(kingdomVO!=null)
            GetTText("Panel/info/nameTxt").text = kingdomVO.miracleName;
        // Without user info, a placeholder carrying the "com@none" text is assigned so the owner
        // widget always gets an object.
        if(_userInfo == null) {
            UserSimpleInfo info = new UserSimpleInfo();
            info.name = LM.getText("com@none");
            transform.Find("Panel/info/owner").GetComponent<UserInfoWithVIPAndRank>().data = info;
        } else {
            transform.Find("Panel/info/owner").GetComponent<UserInfoWithVIPAndRank>().data = _userInfo;
        }
        if(_unionData != null) {
            GetTText("Panel/info/allianceTxt").text = LM.getText("com@alliance:", "(" + _unionData.union_nick + ")" + _unionData.union_name);
        } else {
            GetTText("Panel/info/allianceTxt").text = LM.getText("com@alliance:", LM.getText("com@none"));
        }

        GetTText("Panel/info/kingdomTxt").text = LM.getText("com@kingdom:", KingdomProxy.instance.getKingdomNameByID(data.position.k));
        GetTText("Panel/info/posTxt").text = LM.getText("com@posNameTxt", PositionUtil.getStr(data.position));

        // True only when the player has a union, the node has one (non-zero), and the ids match;
        // e.g. player union 5, node union 0 gives false, so the common buttons show instead.
        bool isSelfAlliance = LoginService.Instance.loginInfo.union_data != null && data.union_id != 0 && data.union_id == LoginService.Instance.loginInfo.union_data.union_id;
        bool isContested = data.status == 1;
        bool hasSlaveHero = data.prison_hero.Count > 0;
        transform.Find("Panel/btnsPanel/list/selfBtn").GetComponent<SwitchVisible>().setVisible(isSelfAlliance);
        transform.Find("Panel/btnsPanel/list/comBtns").GetComponent<SwitchVisible>().setVisible(!isSelfAlliance);
        transform.Find("Panel/btnsPanel/list/troopBtn").GetComponent<SwitchVisible>().setVisible(isSelfAlliance);
        transform.Find("Panel/btnsPanel/list/slaveHero").GetComponent<SwitchVisible>().setVisible(hasSlaveHero);

        //action logic

        bool isInSameKingdom = LoginService.Instance.userPosition.k == data.position.k;

        // Support needs the player's own alliance and the same kingdom; for other alliances it is
        // always disabled.
        GetTButton("Panel/btnsPanel/list/selfBtn/supportBtn").interactable = isSelfAlliance ? isInSameKingdom : false; //support miracle
        GetTButton("Panel/btnsPanel/list/troopBtn").interactable = isSelfAlliance; //miracle troop

        // Spy needs status 1, a non-zero node user_id and the same kingdom; e.g. status 1 with
        // user_id 0 stays disabled. Mass works the same with union_id; attack checks only status
        // and kingdom.
        GetTButton("Panel/btnsPanel/list/comBtns/spyBtn").interactable = !isContested || data.user_id == 0 ? false : isInSameKingdom; //spy
        GetTButton("Panel/btnsPanel/list/comBtns/massBtn").interactable = !isContested || data.union_id == 0 ? false : isInSameKingdom; //mass
        GetTButton("Panel/btnsPanel/list/comBtns/atkBtn").interactable = !isContested ? false : isInSameKingdom; //attack

        // 俘虏内容
        if(_userInfo!=null)
            transform.Find("Panel/btnsPanel/list/slaveHero/Text").GetComponent<Text>().text = isSelfAlliance ? LM.getText("com@clickToCheckSlavedHero", _userInfo.name) : LM.getText("com@defeatToSaveHero", _userInfo.name);
        else
            transform.Find("Panel/btnsPanel/list/slaveHero/Text").GetComponent<Text>().text = "";
    }
    IEnumerator tick() {
        while(true) {
            // Seconds left, recomputed each pass from the server clock; e.g. status_end_time 1000
            // and serverTime 940 give 60, which getTimeStr formats.
            int leftTime = ((int)data.status_end_time) - LoginService.Instance.serverTime;
            if(data.status == 1) {
                _statusTxt.text = LM.getText("com@miracleFighting", DateUtil.getTimeStr(leftTime));
            } else {
                _statusTxt.text = LM.getText("com@miracleProtecting");
            }
            // When status is 1 and the countdown reaches 0 or below, the popup closes and the loop
            // ends; other statuses keep looping until the object is destroyed.
            if(data.status == 1 && leftTime <= 0) {
                onClose();
                break;
            }
            yield return new WaitForSeconds(1);
        }
    }

    #region button handles

    /// <summary>
    /// Shows the same explanation alert as onInfo.
    /// </summary>
    public void onMiracleExplian() {
        Alert.Show(null, LM.getText("com@miracleExplian"), null, "");
    }

    public void onMiracle() {
        // The kingdom check chooses which view opens; the non-survive view gets 1 as its first
        // argument.
        if(BattleService.Instance.getIsSurviveKingdom(data.position.k)) {
            KnightedEmperorView.Create().InitView(data.position.k, _userInfo, _unionData, null);
        } else {
            KnightedView.Create().InitView(1, data.position.k, _userInfo, _unionData, null);
        }
        onClose();
    }

    public void onSpy() {
        // Finds any finished tec whose tecFuc equals the "scout_effect_func" parameter; Find
        // returns null when none matches.
        TecAdvancedVO spyTec = AcademyService.instance.allFinishedTecVOS.Find((TecAdvancedVO p) => {
            return p.tecFuc == ParamConfProxy.instance.GetIntParam("scout_effect_func");
            });
        if(spyTec == null) {
            // This fixed tec id is looked up only so its name can appear in the message.
            spyTec = TecConfProxy.instance.getTecAdvancedVOByID(1990);
            Alert.Show(null, LM.getText("com@needSpyTec", spyTec.name), null, "");
            return;
        }
        // While buff 1 is active, an alert asks first and calls confirmSpy on confirm; otherwise
        // confirmSpy runs at once with null.
        if(BuffService.GetInstance.GetBuffAdvancedVOByID(1).bIsActive) //有安全效果没结束
        {
            Alert.Show(LM.getText("com@atkEndPeachBuff"), confirmSpy, null, null, "", "");
            return;
        }
        confirmSpy(null);
    }

    void confirmSpy(object parm)
    {
        BattleSpyView spy = BattleSpyView.create();
        spy.pos = data.position;
        spy.name = KingdomProxy.instance.getKingdomNameByID(data.position.k);
        onClose();
    }

    public void onInfo() {
        Alert.Show(null, LM.getText("com@miracleExplian"), null, "");
    }

    public void onAtk() {
        if(LoginService.Instance.loginInfo.union_data == null) {
            Alert.Show(null, LM.getText("com@onlyBossCanAtkMiracle"), null, "");
            return;
        }
        //攻击时，如果有安全buff需要确认
        if(BuffService.GetInstance.GetBuffAdvancedVOByID(1).bIsActive) //有安全效果没结束
        {
            Alert.Show(LM.getText("com@atkEndPeachBuff"), confirmAtk, null, null, "", "");
            return;
        }
        confirmAtk(null);
    }

    void confirmAtk(object ob)
    {
        BattleTroopView troopView = BattleTroopView.create();
        // These fields sit on a shared singleton session that the troop view reads, so they are
        // set together with targetPos before this popup closes.
        BattleTroopSession.instance.reason = SendTroopReasoinEnum.ARMY_ACTION;
        BattleTroopSession.instance.armyActionType = ArmyActionType.ATTACK; // 2 攻击
        troopView.targetPos = data.position;
        onClose();
    }

    public void onMass() {
        if(LoginService.Instance.loginInfo.union_data == null) {
            Alert.Show(null, LM.getText("com@youNeedAllianceFirst"), null, "");
            return;
        }
        // Mass needs a building of advanced type 27 whose baseInfo.status is 0 or 1; without one
        // the alert explains the requirement.
        BuildingVO cdc = BuildingService.instance.getBuildingList().Find(delegate (BuildingVO p) { return p.advancedVO.type == 27 && (p.baseInfo.status == 0 || p.baseInfo.status == 1); } );
        if(cdc == null) {
            Alert.Show(null, LM.getText("com@youNeedCDC"), null, "");
            return;
        }
        DBUnionData union = LoginService.Instance.loginInfo.union_data;
        if (union != null)
        {
            // Blocked when the player's union already has an attack entry on this node's user_id.
            if (union.union_attack_list.FindIndex(p => p.attack_user == data.user_id) >= 0)
            {
                Alert.Show(null, LM.getText("com@massRestrainInfo2"), null, "");
                return;
            }
        }
        if (union != null)
        {
            // Also blocked when the player already created an entry in the union attack list.
            if (union.union_attack_list.FindIndex(p => p.create_user == LoginService.Instance.userID) >= 0)
            {
                Alert.Show(null, LM.getText("com@massRestrainInfo3"), null, "");
                return;
            }
        }
        // Target position and user id go into MassSession, which ChooseMassTimeView is created
        // after.
        MassSession.instance.targetPos = data.position;
        MassSession.instance.targetID = data.user_id;
        ChooseMassTimeView.create();
        onClose();
    }
    public void onReinforce() {
        if(BuffService.GetInstance.GetBuffAdvancedVOByID(1).bIsActive) //有安全效果没结束
        {
            Alert.Show(LM.getText("com@atkEndPeachBuff"), confirmReinforce, null, null, "", "");
            return;
        }
        confirmReinforce(null);
    }
    void confirmReinforce(object param)
    {
        ReinforceConfirmView view = ReinforceConfirmView.create();
        view.userID = data.user_id;
        view.userPos = data.position;
        view.k = data.position.k;
        onClose();
    }
    public void onTroopForce() {
        ReinforceTroopView view = ReinforceTroopView.create();

        // Non-survive kingdoms fetch troop info by kingdom id; survive kingdoms use the call
        // without arguments.
        if(!BattleService.Instance.getIsSurviveKingdom(data.position.k)) {
            view.GetComponent<GetMiracleTroopInfo>().getMiracleInfo(data.position.k);
        } else {
            view.GetComponent<GetMiracleTroopInfo>().getMiracleInfoForSurvive();
        }
        onClose();
    }

    public void showSlavedHero() {
        // The slaved-hero view needs the owner's uin and info, so nothing opens before
        // onGetUserInfo has delivered them.
        if(_userInfo == null) {
            return;
        }
        BattleSlavedHerosView view = BattleSlavedHerosView.create();
        view.uid = _userInfo.uin;
        view.userInfo = _userInfo;
        view.heroList = data.prison_hero;
        onClose();
    }

    /// <summary>
    /// Unity destroys the object at the end of the frame, which then runs OnDestroy and stops the
    /// tick coroutine.
    /// </summary>
    public void onClose() {
        Destroy(gameObject);
    }

    #endregion
}
