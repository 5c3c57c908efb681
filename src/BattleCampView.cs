/*
 * Info popup for a player's city node on the map. Setting data requests the owner's user info and
 * shows a loading spinner. The reply sets _invalidate, and Update then redraws once. Alliance
 * creation also sets _invalidate, while a map update at this position assigns fresh data and so
 * refetches. Owner details such as power, kills and hero head appear only once the reply has
 * arrived. Separate button groups show for other players' nodes and for the player's own node, and
 * most actions close the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using data;

public class BattleCampView : MonoBehaviour
{
	/// <summary>
	/// While true, Update calls refreshView, which clears the flag first, so each change causes one
	/// redraw.
	/// </summary>
	protected bool _invalidate;
	protected GameObject _loading;
	private uint _transDex;
	private UserSimpleInfo _userInfo;
	
	public static BattleCampView create() {
		GameObject res = Resources.Load<GameObject>("ui/battle/BattleCampView");
		GameObject obj = Instantiate(res) as GameObject;
		return obj.GetComponent<BattleCampView>();
	}
	
	private MapCampNode _data;
	public MapCampNode data {
		get {
			return _data;
		}
		set {
			_data = value;
			// Every assignment, including null, requests owner info again. A null value makes
			// getUserSimpleInfo destroy the popup.
			getUserSimpleInfo();
		}
	}
	
	void Start(){
		GetComponent<Canvas>().worldCamera = UICamera.Instance.camera;
		_invalidate = true;
		// The icon stays fully transparent until owner info supplies a hero head.
		this.GetTImage("Panel/info/icon").color = new Color(0, 0, 0, 0);
		AllianceCreateAndJoinService.instance.addEventListener("ON_CREATE_ALLIANCE", onCreateAlliance);
		BattleService.Instance.addEventListener("ON_MAP_INFO_CHANGE", onMapInfoChange);
	}
	
	private void onMapInfoChange(TEvent e){
		List<string> keys = e.data as List<string>;
		string posKey = PositionUtil.positionToKey(data.position);
		// Reacts only when the changed keys include this node's position key. The camp info at
		// that tile then replaces data.
		if (keys.IndexOf(posKey) != -1) {
			data = BattleService.Instance.getBattleMapInfo(data.position.k, data.position.x, data.position.y).campInfo;
		}
	}
	
	void OnDestroy(){
		if (AllianceCreateAndJoinService.hasIntance()) {
			// Removes the user-info listener that getUserSimpleInfo attaches, which stays attached
			// until this point.
			AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO", onGetUserSimpleInfo);
		}
		if (AllianceCreateAndJoinService.hasIntance()) {
			AllianceCreateAndJoinService.instance.removeEventListener("ON_CREATE_ALLIANCE", onCreateAlliance);
		}
		if (BattleService.hasInstance()) {
			BattleService.Instance.removeEventListener("ON_MAP_INFO_CHANGE", onMapInfoChange);
		}
		
	}
	
	private void onCreateAlliance(TEvent e){
		_invalidate = true;
	}
	
	void Update(){
		if (_invalidate) {
			refreshView();
		}
	}
	
	private void refreshView(){
		_invalidate = false;
		if (this.data == null) {
			Destroy(gameObject);
			return;
		}
		
		this.GetTText("Panel/info/cityTxt").text = this.data.name;

		this.GetTText("Panel/info/posTxt").text = LM.getText("com@posNameTxt", PositionUtil.getStr(data.position));
		
		this.GetTText("Panel/info/kingdomTxt").text = LM.getText("com@kingdom:", data.position.k + "");

		
		// Null and empty union names both show the none text.
		if (this.data.unionname != string.Empty && this.data.unionname != null) {
			this.GetTText("Panel/info/allianceTxt").text = LM.getText("com@alliance:", this.data.unionname);
		} else {
			this.GetTText("Panel/info/allianceTxt").text = LM.getText("com@alliance:", LM.getText("com@none"));
		}
		
		// Without owner info, every owner field is blanked and the icon is made transparent again.
		if (_userInfo != null) {
			transform.Find("Panel/info/owner").GetComponent<UserInfoWithVIPAndRank>().data = _userInfo;
			this.GetTText("Panel/info/powerTxt").text = LM.getText("com@power:", this._userInfo.score + "");	

			this.GetTText("Panel/info/killTxt").text = LM.getText("com@kill:", this._userInfo.kill+"");

            this.GetTImage("Panel/info/icon").sprite = TResources.loadSprite("icon/hero/head/" + this._userInfo.hero_id, "png");
			this.GetTImage("Panel/info/icon").color = new Color(1, 1, 1, 1);
		} else {
		    transform.Find("Panel/info/owner").GetComponent<UserInfoWithVIPAndRank>().data = null;
			this.GetTText("Panel/info/powerTxt").text = string.Empty;
			this.GetTText("Panel/info/killTxt").text = string.Empty;
			this.GetTImage("Panel/info/icon").sprite = null;
			this.GetTImage("Panel/info/icon").color = new Color(0, 0, 0, 0);
		}
		
		// The prison hero entry shows when the node holds any captured hero. Its label differs for
		// allies and non-allies once owner info is known.
		bool hasPrision = this.data.prison_hero.Count > 0;
		transform.Find("Panel/btnsPanel/list/slaveHero").GetComponent<SwitchVisible>().setVisible(hasPrision);
		if (_userInfo != null) {
			transform.Find("Panel/btnsPanel/list/slaveHero/Text").GetComponent<Text>().text = !isAlliance?LM.getText("com@defeatToSaveHero", _userInfo.name):LM.getText("com@clickToCheckSlavedHero", _userInfo.name);
		} else {
			transform.Find("Panel/btnsPanel/list/slaveHero/Text").GetComponent<Text>().text = string.Empty;
		}

		PosBtn posBtn = this.GetTUI<PosBtn>("Panel/PosBtn");
		posBtn.pos = data.position;

		// Exactly one button set is visible: selfBtns for the player's own node, comBtns and
		// atkBtn for anyone else.
		bool isSelf = data.id == LoginService.Instance.userID;
		transform.Find("Panel/btnsPanel/list/comBtns").GetComponent<SwitchVisible>().setVisible(!isSelf);
		transform.Find("Panel/btnsPanel/list/atkBtn").GetComponent<SwitchVisible>().setVisible(!isSelf);
		transform.Find("Panel/btnsPanel/list/selfBtns").GetComponent<SwitchVisible>().setVisible(isSelf);
	}
	
	private bool isAlliance {
		get {
			if (this.data == null) {
				return false;
			}
			// True only for a fellow alliance member who is not the player.
			if (AllianceCreateAndJoinService.instance.getIsAllianceMember(data.id) && LoginService.Instance.userID != data.id) {
				return true;
			}
			return false;
		}
	}
	
	protected void getUserSimpleInfo(){
		if (this.data == null) {
			Destroy(gameObject);
			return;
		}
		if (_loading != null) {
			// Removes any earlier spinner so that repeated data assignments leave only one.
			Destroy(_loading);
		}
		_loading = ViewLoadingView.show(transform.Find("Panel/loadingHolder"));
		AllianceCreateAndJoinService.instance.addEventListener("ON_GET_USER_SIMPLE_INFO", onGetUserSimpleInfo);
		_transDex = AllianceCreateAndJoinService.instance.reqUserSimpleInfo(new List<int>(){data.id});
	}
	
	private void onGetUserSimpleInfo(TEvent e){
		List<UserSimpleInfo> userArr = e.data as List<UserSimpleInfo>;
		// Takes only a reply whose first entry matches this node's id, ignoring replies about
		// other users. The spinner is cleared on that match.
		if (userArr.Count > 0 && userArr[0].uin == data.id) {
			_userInfo = userArr[0];
			_invalidate = true;
			if (_loading != null) {
				Destroy(_loading);
			}
		}
	}
	
	public void spy(){
		if (isAlliance) {
			Alert.Show(null, LM.getText("com@cannotspyalliance"));
			return;
		}
		// While buff 1 is active, an alert asks first and its confirm runs confirmSpy. Otherwise
		// confirmSpy runs at once with null.
		if (BuffService.GetInstance.GetBuffAdvancedVOByID(1).bIsActive)
		{
			Alert.Show(LM.getText("com@atkEndPeachBuff"), confirmSpy);
			return;
		}
		confirmSpy (null);
	}
	
	private void confirmSpy(object param){
		BattleSpyView view = BattleSpyView.create();
		// Falls back to the node's own name when owner info has not arrived yet.
		if (_userInfo != null) {
			view.name = _userInfo.name;
		}
		else
		{
			view.name = this.data.name;
		}
		view.pos = this.data.position;
		
		view.uid = this.data.id;
		close();
	}
	
	public void attack(){
		// Uses the same buff 1 confirmation as spy before opening the troop view.
		if (BuffService.GetInstance.GetBuffAdvancedVOByID(1).bIsActive)
		{
			Alert.Show(LM.getText("com@atkEndPeachBuff"), confirmAtk);
			return;
		}
		confirmAtk (null);
	}
	private void confirmAtk(object param)
	{
		BattleTroopView view = BattleTroopView.create();
		BattleTroopSession.instance.reason = SendTroopReasoinEnum.ARMY_ACTION;
		BattleTroopSession.instance.armyActionType = ArmyActionType.ATTACK;
		view.targetPos = data.position;
		close();
	}
	
	public void check(){
		// Before the owner's info has arrived, -1 lets the details view look the server up itself.
		PlayerDetailsView.create().initView(data.id, _userInfo != null ? _userInfo.server : -1, null);
		close();
	}
	
	public void callBack() {
		// Recalls the army stationed at this node by its armyinst.
		BattleService.Instance.reqCallBack(this.data.armyinst);
		close();
	}

	public void checkTroop(){
		OutArmySourceInfo outArmy = BattleService.Instance.getOutArmySourceByArmyInst(data.armyinst);
		if (outArmy != null) {
			ReinforceTroopView view = ReinforceTroopView.create();
			view.GetComponent<ReinforceTroopView>().list = outArmy.army_info.army_desc;
			view.GetComponent<ReinforceTroopView>().heroID = outArmy.army_info.hero_id;
		    close();
		} else {
		    // If no matching source is found, the popup stays open and only a warning is logged.
		    DebugUtil.LogWarning("无法找到相关的OutArmySourceInfo");
		}
		
	}

    public void showSlavedHero() {
        var view = BattleSlavedHerosView.create();
        view.uid = data.id;
        view.userInfo = _userInfo;
        // The details view receives the owner info, which may still be null, and the node's
        // captured hero list.
        view.heroList = data.prison_hero;
        close();
    }
	
	public void close() {
		Destroy(gameObject);
    }
}
