/*
 * Popup for one city on the battle map: it shows the owner's details and the actions the player
 * may take on that city. Setting data shows a loading spinner and asks
 * AllianceCreateAndJoinService for the owner's simple info. The reply and other events only set
 * _invalidate, and Update redraws the text and buttons on the next frame. Each action button runs
 * its checks against the target's status list, alliance data and buffs. If buff 1 is active, the
 * player must confirm first, since that buff ends. The action then opens a follow-up view and
 * destroys this popup. OnDestroy removes all the listeners the class may have added.
 */
using System;
using System.Collections.Generic;
using data;
using UnityEngine;
using UnityEngine.UI;

public class BattleCityView : MonoBehaviour
{
	/// <summary>
	/// Only written through the data property, so every assignment also starts a fresh owner-info
	/// request.
	/// </summary>
	private MapCityNode _data;
	
	protected GameObject _loading;
	/// <summary>
	/// Dirty flag read by Update; any handler that sets it gets one full redraw on the next frame,
	/// and refreshView clears it before drawing.
	/// </summary>
	protected bool _invalidate;
	/// <summary>
	/// Owner info from the last matching reply; it stays null until that reply arrives, and the
	/// views and actions fall back to blank text or the city's own fields until then.
	/// </summary>
	protected UserSimpleInfo _userInfo;
	
	public BattleCityView ()
	{
	}
	
	/// <summary>
	/// Loads the prefab from Resources and returns its BattleCityView component; the caller must
	/// then set data.
	/// </summary>
	public static BattleCityView create ()
	{
		GameObject _asset = Resources.Load<GameObject> ("ui/battle/BattleCityView");
		GameObject _gObj = Instantiate (_asset) as GameObject;
		
		return _gObj.GetComponent<BattleCityView> ();
	}
	
	void Start ()
	{
		// The canvas is bound to the UI camera, and _invalidate is set so the first Update draws
		// the view.
		GetComponent<Canvas>().worldCamera = UICamera.Instance.camera;
		_invalidate = true;
		
		AllianceCreateAndJoinService.instance.addEventListener ("ON_CREATE_ALLIANCE", onCreateAlliance);
		BattleService.Instance.addEventListener ("ON_MAP_INFO_CHANGE", onMapInfoChange);
	}
	
	/// <summary>
	/// Assigning null destroys the popup through getUserSimpleInfo; any other value starts a new
	/// owner-info request.
	/// </summary>
	public MapCityNode data {
		get {
			return _data;
		}
		set {
			_data = value;
			
			getUserSimpleInfo ();
		}
	}
	
	/// <summary>
	/// The event carries position keys of changed map cells; if this city's key is among them, data
	/// is reloaded from the map info for the same k, x and y, which again triggers an owner-info
	/// request.
	/// </summary>
	private void onMapInfoChange (TEvent e)
	{
		List<string> _keyList = e.data as List<string>;
		string _key = PositionUtil.positionToKey (this.data.position);

		if (_keyList.IndexOf (_key) != -1) {
			this.data = BattleService.Instance.getBattleMapInfo (this.data.position.k, this.data.position.x, this.data.position.y).cityInfo;
		}
	}
	
	private void onCreateAlliance (TEvent e)
	{
		_invalidate = true;
		close();
	}
	
	/// <summary>
	/// Removes the lazily added listeners too (owner info, invite, application), so it is fine if
	/// some were never added.
	/// </summary>
	private void OnDestroy ()
	{
		AllianceCreateAndJoinService.instance.removeEventListener ("ON_GET_USER_SIMPLE_INFO", onGetUserSimpleInfo);
		AllianceCreateAndJoinService.instance.removeEventListener ("ON_CREATE_ALLIANCE", onCreateAlliance);
		AllianceCreateAndJoinService.instance.removeEventListener ("ON_ALLIANCE_INVITE_LIST_CHANGE", onInviteUser);
		AllianceCreateAndJoinService.instance.removeEventListener ("ON_USER_SENT_LIST_CHANGE", onAppChange);
		BattleService.Instance.removeEventListener ("ON_MAP_INFO_CHANGE", onMapInfoChange);
	}
	
	/// <summary>
	/// A previous spinner is destroyed before a new one is shown, so repeated data assignments
	/// leave at most one spinner from this view.
	/// </summary>
	protected virtual void getUserSimpleInfo ()
	{
		if (data == null) {
			Destroy (gameObject);
			return;
		}
		
		if(_loading != null){
			Destroy(_loading);
		}
		
		_loading = ViewLoadingView.show (transform.Find ("Panel/loadingHolder"));
		
		AllianceCreateAndJoinService.instance.addEventListener ("ON_GET_USER_SIMPLE_INFO", onGetUserSimpleInfo);
		AllianceCreateAndJoinService.instance.reqUserSimpleInfo (new List<int> () { this.data.id });
	}
	
	void Update ()
	{
		// Redraw happens at most once per frame however many events set the flag.
		if (_invalidate) {
			refreshView ();
		}
	}
	
	private void onGetUserSimpleInfo (TEvent e)
	{
		List<UserSimpleInfo> _userList = e.data as List<UserSimpleInfo>;
		
		// Only the first entry is checked, and only when its uin equals this city's id; replies
		// for other users are ignored and the spinner stays.
		if (_userList.Count > 0 && _userList [0].uin == data.id) {
			_userInfo = _userList [0];
			_invalidate = true;
			
			if(_loading != null){
				Destroy(_loading);
			}
		}
	}
	
	/// <summary>
	/// Fills the info panel. Position, kingdom and alliance come from the city node; power, kills,
	/// avatar and city name come from the owner info, and are blanked while that info is missing.
	/// </summary>
	protected virtual void refresBaseInfo ()
	{
		transform.Find ("Panel/info/posTxt").GetComponent<Text> ().text = LM.getText ("com@posNameTxt", PositionUtil.getStr (data.position));
		transform.Find ("Panel/info/kingdomTxt").GetComponent<Text> ().text = LM.getText("com@kingdom:", KingdomProxy.instance.getKingdomNameByID(data.base_k));
			
		// A union_id of 0 means no alliance, and the text shows the com@none label.
		if(data.union_id != 0){
			transform.Find ("Panel/info/allianceTxt").GetComponent<Text> ().text = LM.getText ("com@alliance:", data.unionname);
		} 
		else{
			transform.Find ("Panel/info/allianceTxt").GetComponent<Text> ().text = LM.getText("com@alliance:", LM.getText("com@none"));
		}
			
		if (_userInfo != null) {
			transform.Find ("Panel/info/owner").GetComponent<UserInfoWithVIPAndRank> ().data = _userInfo;
			
			transform.Find ("Panel/info/powerTxt").GetComponent<Text> ().text = LM.getText ("com@power:", _userInfo.score.ToString ());
				
			transform.Find ("Panel/info/killTxt").GetComponent<Text> ().text = LM.getText ("com@kill:", _userInfo.kill.ToString ());
			transform.Find ("Panel/info/icon").GetComponent<Image> ().sprite = TResources.loadSprite ("icon/head/" + _userInfo.user_pic, "png");
			transform.Find ("Panel/info/icon").GetComponent<Image> ().enabled = true;

			transform.Find ("Panel/info/cityTxt").GetComponent<Text> ().text = LM.getText ("com@city:", _userInfo.city_name.ToString ());
		} 
		else {
			transform.Find ("Panel/info/owner").GetComponent<UserInfoWithVIPAndRank> ().data = null;
				
			transform.Find ("Panel/info/powerTxt").GetComponent<Text> ().text = string.Empty;
				
			transform.Find ("Panel/info/killTxt").GetComponent<Text> ().text = string.Empty;
			transform.Find ("Panel/info/icon").GetComponent<Image> ().sprite = null;
			transform.Find ("Panel/info/icon").GetComponent<Image> ().enabled = false;

			transform.Find ("Panel/info/cityTxt").GetComponent<Text> ().text = LM.getText ("com@city:", string.Empty);
		}
			
		// The slaved-hero row is shown whenever the city holds any prison_hero entry.
		bool _hasPrisonHero = data.prison_hero.Count > 0;
		transform.Find ("Panel/btnsPanel/list/slaveHero").GetComponent<SwitchVisible> ().setVisible (_hasPrisonHero);
			
		if (_userInfo != null) {
			// For alliance mates the row invites checking the heroes, for others it says to defeat
			// the owner to save them; both messages use the owner's name.
			transform.Find ("Panel/btnsPanel/list/slaveHero/Text").GetComponent<Text> ().text = !isAlliance ? LM.getText ("com@defeatToSaveHero", _userInfo.name) : LM.getText ("com@clickToCheckSlavedHero", _userInfo.name);
		} 
		else {
			transform.Find ("Panel/btnsPanel/list/slaveHero/Text").GetComponent<Text> ().text = string.Empty;
		}
	}
	
	/// <summary>
	/// Decides which action buttons are visible and clickable from who the target is (self,
	/// alliance mate, other) and what the player's own alliance, rank and kingdom allow.
	/// </summary>
	protected virtual void refreshBtns ()
	{
		bool _isTargetInAlliance = this.data.union_id != 0;
		
		bool _isSelf = LoginService.Instance.userID == this.data.id;
		DBUnionData _unionData = LoginService.Instance.loginInfo.union_data;
		// The player counts as in an alliance only when union_data exists and its union_id is not
		// 0.
		bool _isSelfInAlliance = _unionData == null ? false : _unionData.union_id != 0;
		
		int _rank = 0;
		
		// Rank stays 0 unless own simple info is cached, so the rank-gated invite button stays
		// hidden until then.
		if(_unionData != null){
			UserSimpleInfo _selfInfo = AllianceCreateAndJoinService.instance.getUserSimpleInfoByID(LoginService.Instance.userID, true);
			
			if(_selfInfo != null){			
				_rank = _selfInfo.rank;
			}
		}
		
		Position _currKingdomPos = LoginService.Instance.userPosition;
		bool _isTheSameKingdom = _currKingdomPos.k == this.data.position.k;
		
		// Title-for-user needs the right, a different user, and the same kingdom as the player.
		transform.Find ("Panel/btnsPanel/list/assignBtn1").GetComponent<SwitchVisible> ().setVisible (LoginService.Instance.canAssignTitleForUser && this.data.position.k == LoginService.Instance.userPosition.k && !_isSelf && _isTheSameKingdom);
		transform.Find ("Panel/btnsPanel/list/assignBtn2").GetComponent<SwitchVisible> ().setVisible (LoginService.Instance.canAssignTitleForKingdom && !_isSelf);
		
		transform.Find ("Panel/btnsPanel/list/enterCityBtn").GetComponent<SwitchVisible> ().setVisible (_isSelf);
		
		transform.Find ("Panel/btnsPanel/list/helpSourceBtn").GetComponent<SwitchVisible> ().setVisible (isAlliance);
		transform.Find ("Panel/btnsPanel/list/unionBtns").GetComponent<SwitchVisible> ().setVisible (isAlliance);
		transform.Find ("Panel/btnsPanel/list/comBtns").GetComponent<SwitchVisible> ().setVisible (!_isSelf && !isAlliance);
		
		
		// Example: the player is in an alliance with rank 4 and the target is in none, so the
		// invite button is shown; with rank 3 it is hidden.
		transform.Find ("Panel/btnsPanel/list/inviteBtn").GetComponent<SwitchVisible> ().setVisible (!_isTargetInAlliance && !_isSelf && _isSelfInAlliance && _rank >= 4);
		transform.Find ("Panel/btnsPanel/list/applicantBtn").GetComponent<SwitchVisible> ().setVisible (!_isSelf && !isAlliance && _isTargetInAlliance && !_isSelfInAlliance);
			
		transform.Find ("Panel/btnsPanel/list/nukeBtn").GetComponent<SwitchVisible> ().setVisible (!_isSelf && !isAlliance && SWService.instance.haveNuke);
			
		transform.Find ("Panel/btnsPanel/list/atkBtn").GetComponent<SwitchVisible> ().setVisible (!_isSelf && !isAlliance);
			
		// Already invited means the target id is in the player's alliance invite list; the button
		// then stays visible but disabled with a sent label.
		bool _isInvited = _unionData != null && LoginService.Instance.loginInfo.union_data.invite_id_list.FindIndex (p => p == data.id) != -1;
		if (_isInvited) {
			transform.Find ("Panel/btnsPanel/list/inviteBtn").GetComponent<Button> ().interactable = false;
			transform.Find ("Panel/btnsPanel/list/inviteBtn/Text").GetComponent<Text> ().text = LM.getText ("com@haveSendInvite");
		} 
		else {
			transform.Find ("Panel/btnsPanel/list/inviteBtn").GetComponent<Button> ().interactable = true;
			transform.Find ("Panel/btnsPanel/list/inviteBtn/Text").GetComponent<Text> ().text = LM.getText ("com@inviteToAlliance");
		}
			
		// Only checked when the player has no union_data: the target's union_id in the player's
		// pending join list disables the application button.
		bool _isJoined = _unionData == null && LoginService.Instance.loginInfo.home_user_data.union_user_info.join_union.FindIndex (p => p == data.union_id) != -1;
		if (_isJoined) {
			transform.Find ("Panel/btnsPanel/list/applicantBtn").GetComponent<Button> ().interactable = false;
			transform.Find ("Panel/btnsPanel/list/applicantBtn/Text").GetComponent<Text> ().text = LM.getText ("com@haveSendApplicant");
		} 
		else {
			transform.Find ("Panel/btnsPanel/list/applicantBtn").GetComponent<Button> ().interactable = true;
			transform.Find ("Panel/btnsPanel/list/applicantBtn/Text").GetComponent<Text> ().text = LM.getText ("com@appToJoinAlliance");
		}
		
		
		// A button left disabled by a pending invite or application stays disabled; an enabled one
		// is then enabled only in the same kingdom.
		if (transform.Find ("Panel/btnsPanel/list/inviteBtn").GetComponent<Button> ().interactable) {
			transform.Find ("Panel/btnsPanel/list/inviteBtn").GetComponent<Button> ().interactable = _isTheSameKingdom;
		}
		if (transform.Find ("Panel/btnsPanel/list/applicantBtn").GetComponent<Button> ().interactable) {
			transform.Find ("Panel/btnsPanel/list/applicantBtn").GetComponent<Button> ().interactable = _isTheSameKingdom;
		}
			
		// The atk, spy, mass, nuke, missile and help buttons can only be clicked in the player's
		// own kingdom, whatever their visibility.
		transform.Find ("Panel/btnsPanel/list/atkBtn").GetComponent<Button> ().interactable = _isTheSameKingdom;
			
		transform.Find ("Panel/btnsPanel/list/comBtns/spyBtn").GetComponent<Button> ().interactable = _isTheSameKingdom;
		transform.Find ("Panel/btnsPanel/list/comBtns/massBtn").GetComponent<Button> ().interactable = _isTheSameKingdom;
			
		transform.Find ("Panel/btnsPanel/list/nukeBtn").GetComponent<Button> ().interactable = _isTheSameKingdom;
		transform.Find ("Panel/btnsPanel/list/comBtns/missileBtn").GetComponent<Button> ().interactable = _isTheSameKingdom;
		transform.Find ("Panel/btnsPanel/list/unionBtns/helpBtn").GetComponent<Button> ().interactable = _isTheSameKingdom;

		transform.Find ("Panel/PosBtn").GetComponent<PosBtn>().pos = this.data.position;
	}
	
	private void refreshView ()
	{
		// Cleared first, so a handler that sets the flag again during the draw still gets a later
		// redraw.
		_invalidate = false;
		if (data == null) {
			Destroy (gameObject);
			return;
		}
		
		refresBaseInfo ();
		refreshBtns ();
	}
	
	/// <summary>
	/// True only for another user whose city has a union_id and whom the alliance service reports
	/// as a member of the player's alliance.
	/// </summary>
	private bool isAlliance {
		get {
			if (this.data == null) {
				return false;
			}
			if (this.data.union_id == 0) {
				return false;
			}
			if (AllianceCreateAndJoinService.instance.getIsAllianceMember (this.data.id) && LoginService.Instance.userID != this.data.id) {
				return true;
			}
			return false;
		}
	}
	
	public void check ()
	{	
		// Before the owner info has arrived, -1 lets the details view look the server up itself.
		PlayerDetailsView.create().initView(data.id, _userInfo != null ? _userInfo.server : -1, null);
		// The details view takes over, so the popup closes right away.
		close();
	}
	
	public void attack ()
	{
		// A status entry of type 5 whose end_time has not passed server time blocks the attack
		// with a message.
		if (this.data.status.Find (p => p.type == 5 && LoginService.Instance.serverTime <= p.end_time) != null) {
			Alert.Show (null, LM.getText("com@cantAttackPeaceUser"), null, string.Empty);
			return;
		}
		
		// While buff 1 is active, the attack goes through a confirm alert whose callback is
		// confirmAtk; otherwise it proceeds directly.
		if (BuffService.GetInstance.GetBuffAdvancedVOByID (1).bIsActive) {
			Alert.Show (LM.getText ("com@atkEndPeachBuff"), confirmAtk, null);
		}
		else {
			confirmAtk (null);
		}
	}
		
	/// <summary>
	/// Sets the session reason and action type to attack and the target position, so the troop view
	/// knows what to send.
	/// </summary>
	private void confirmAtk (object p)
	{
		BattleTroopView _view = BattleTroopView.create();
		BattleTroopSession.instance.reason = SendTroopReasoinEnum.ARMY_ACTION;
		BattleTroopSession.instance.armyActionType = ArmyActionType.ATTACK;
		_view.targetPos = data.position;
		
		close();
	}
	
	public void spy ()
	{
		// Spying needs a finished tech whose function equals the scout_effect_func parameter.
		TecAdvancedVO _spyTecVO = AcademyService.instance.allFinishedTecVOS.Find (p => p.tecFuc == ParamConfProxy.instance.GetIntParam ("scout_effect_func"));
		
		if (_spyTecVO == null) {
			// Tech 1990 is only read for its name in the alert.
			_spyTecVO = TecConfProxy.instance.getTecAdvancedVOByID (1990);
			Alert.Show (null, LM.getText("com@needSpyTec", _spyTecVO.name), null, string.Empty);
			return;
		}

		// Checks run in order, and the first running status of type 5, 8 or 6 picks the message
		// and stops.
		if (this.data.status.Find (p => p.type == 5 && LoginService.Instance.serverTime <= p.end_time) != null) {
			Alert.Show (null, LM.getText("com@cantAttackPeaceUser"), null, string.Empty);
			return;
		}
		
		if (this.data.status.Find (p => p.type == 8 && LoginService.Instance.serverTime <= p.end_time) != null) {
			Alert.Show (null, LM.getText("com@cantSpyIronUser"), null, string.Empty);
			return;
		}
		
		if (this.data.status.Find (p => p.type == 6 && LoginService.Instance.serverTime <= p.end_time) != null) {
			Alert.Show (null, LM.getText("com@cantSpyNoSpyBuff"), null, string.Empty);
			return;
		}
		
		if (BuffService.GetInstance.GetBuffAdvancedVOByID (1).bIsActive) {
			Alert.Show (LM.getText ("com@spyEndPeachBuff"), confirmSpy, null);
		} 
		else {
			confirmSpy (null);
		}
	}
	
	private void confirmSpy (object p)
	{
		BattleSpyView _view = BattleSpyView.create ();
		// The spy view gets the owner's name once it has loaded, otherwise the name stored on the
		// city node.
		if (_userInfo != null) {
			_view.name = _userInfo.name;
		} else {
			_view.name = data.name;
		}
		_view.pos = data.position;
		_view.uid = this.data.id;
		
		close();
		
	}
		
	public void mass ()
	{
		// Mass checks stop at the first failure: the player's alliance, then a type 27 building
		// with status 0 or 1, then a mass already aimed at this user, then a mass the player
		// already created.
		if (LoginService.Instance.loginInfo.union_data == null) {
			Alert.Show (null, LM.getText("com@youNeedAllianceFirst"), null, string.Empty);
			return;
		}
		
		if (BuildingService.instance.getBuildingList ().Find (p => p.advancedVO.type == 27 && (p.baseInfo.status == 0 || p.baseInfo.status == 1)) == null) {
			Alert.Show (null, LM.getText ("com@youNeedCDC"), null, string.Empty);
			return;
		}
		
		DBUnionData _unionData = LoginService.Instance.loginInfo.union_data;
		if (_unionData != null && _unionData.union_attack_list.FindIndex (p => p.attack_user == this.data.id) >= 0) {
			Alert.Show (null, LM.getText ("com@massRestrainInfo2"), null, string.Empty);
			return;
		}
		if (_unionData != null) {
			if (_unionData.union_attack_list.FindIndex (p => p.create_user == LoginService.Instance.userID) >= 0) {
				Alert.Show (null, LM.getText ("com@massRestrainInfo3"), null, string.Empty);
				return;
			}
		}
		// Cities of level 14 or below that are not in an alliance cannot be mass-attacked; a level
		// 15 city passes this check.
		if (this.data.level <= 14 && this.data.union_id == 0) {
			Alert.Show (null, LM.getText ("com@massRestrainInfo"), null, string.Empty);
			return;
		}
		// The same running-status checks as spying follow, for types 5 and 8.
		if (this.data.status.Find (p => p.type == 5 && LoginService.Instance.serverTime <= p.end_time) != null) {
			Alert.Show (null, LM.getText("com@cantAttackPeaceUser"), null, string.Empty);
			return;
		}

		if (this.data.status.Find (p => p.type == 8 && LoginService.Instance.serverTime <= p.end_time) != null) {
			Alert.Show (null, LM.getText("com@cantSpyIronUser"), null, string.Empty);
			return;
		}

		if (BuffService.GetInstance.GetBuffAdvancedVOByID (1).bIsActive) {
			Alert.Show (LM.getText ("com@massEndPeachBuff"), confirmMass, null);
		} 
		else {
			confirmMass (null);
		}
	}
	
	private void confirmMass (object p)
	{
        // The target is stored in MassSession before the time chooser opens.
        MassSession.instance.targetPos = this.data.position;
        MassSession.instance.targetID = this.data.id;
        ChooseMassTimeView.create();
		close();
	}
	
	public void goCity ()
	{
		LoadLevelView.show ("BuildingScene");
	}
	
	public void helpSource ()
	{
		// Without union data the popup stays open and nothing happens.
		if (LoginService.Instance.loginInfo.union_data == null) {
			return;
		}
		// The resource help view opens only if the target is in the player's alliance user list;
		// the popup closes either way.
		DBUnionUser _unionUser = LoginService.Instance.loginInfo.union_data.user_list.Find (p => p.user_id == this.data.id);
		
		if (_unionUser != null) {
            AllianceResourceHelpSelectView.Create().InitView(_unionUser);
        }
        
		close ();
	}
		
	public void inviteToAlliance ()
	{
		if (LoginService.Instance.loginInfo.union_data == null) {
			Alert.Show (null, LM.getText("com@youNeedAllianceFirst"), null, string.Empty);
			return;
		}

		// The listener is added per request, and the button is disabled at once so a second click
		// cannot send again before the reply.
		AllianceCreateAndJoinService.instance.addEventListener ("ON_ALLIANCE_INVITE_LIST_CHANGE", onInviteUser);
		AllianceCreateAndJoinService.instance.reqInviteUser (this.data.id);
		transform.Find ("Panel/btnsPanel/list/inviteBtn").GetComponent<Button> ().interactable = false;
	}
	
	private void onInviteUser (TEvent e)
	{
		// The event carries the invited user id; only a match with this city triggers the redraw
		// that shows the sent label.
		int _uid = (int) e.data;
		
		if (_uid == this.data.id) {
			_invalidate = true;
		}
	}

    public void joinAlliance ()
	{
		// Applying is ignored until the owner info has loaded.
		if (_userInfo != null) {
			AllianceCreateAndJoinService.instance.addEventListener ("ON_USER_SENT_LIST_CHANGE", onAppChange);
			AllianceCreateAndJoinService.instance.reqJoinAlliance (this.data.union_id);
			transform.Find ("Panel/btnsPanel/list/applicantBtn").GetComponent<Button> ().interactable = false;
		}
	}
	
	private void onAppChange (TEvent e)
	{
		// The event carries a union id; a match with the target's alliance redraws to show the
		// pending label.
		int _unionID = (int) e.data;
		
		if (_unionID == this.data.union_id) {
			_invalidate = true;
		}
	}
	
	/// <summary>
	/// Only one reinforcement per target is allowed: a reinforce order to this position in either
	/// out_army or source_army blocks another.
	/// </summary>
	public void reinforce ()
	{
		ArmyInfo _war_army_info = LoginService.Instance.loginInfo.home_user_data.army_info.out_army.Find (p => p.show_info.type == ArmyActionType.REINFORCE && PositionUtil.isPositionTheSame (p.show_info.target, this.data.position) == true);

		if (_war_army_info != null) {
			Alert.Show (null, LM.getText("com@canOnlySendOneReinforce"), null, string.Empty);
			return;
		}
		
		OutArmySourceInfo _source_army_info = LoginService.Instance.loginInfo.home_user_data.army_info.source_army.Find (p => p.army_info.show_info.type == ArmyActionType.REINFORCE && PositionUtil.isPositionTheSame (p.army_info.show_info.target, this.data.position) == true);

		if (_source_army_info != null) {
			Alert.Show (null, LM.getText("com@canOnlySendOneReinforce"), null, string.Empty);
			return;
		}

		if (BuffService.GetInstance.GetBuffAdvancedVOByID (1).bIsActive) {
			Alert.Show (LM.getText ("com@atkEndPeachBuff"), confirmReinforce, null);
		}
		else {
			confirmReinforce (null);
		}
	}
	
	private void confirmReinforce (object param)
	{
		// The view gets a k of -1 plus the target's id and position.
		ReinforceConfirmView _view = ReinforceConfirmView.create ();
		_view.k = -1;
		_view.userID = data.id;
		_view.userPos = data.position;
		
		close ();
	}

	public void useNuke ()
	{
		// Nukes and missiles use the same type 5 status check and buff 1 confirm as attacks.
		if (this.data.status.Find (p => p.type == 5 && LoginService.Instance.serverTime <= p.end_time) != null) {
			Alert.Show (null, LM.getText("com@cantAttackPeaceUser"), null, string.Empty);
			return;
		}
		
		if (BuffService.GetInstance.GetBuffAdvancedVOByID (1).bIsActive) {
			Alert.Show (LM.getText ("com@atkEndPeachBuff"), confirmUseNuke, null);
		}
		else {
			confirmUseNuke (null);
		}
	}
	
	private void confirmUseNuke (object p)
	{
		ConfirmUseNukeView _view = ConfirmUseNukeView.create ();
		_view.data = data;
		_view.userInfo = _userInfo;
		
		close();
	}

    public void useMissile()
    {
        if (this.data.status.Find(p => p.type == 5 && LoginService.Instance.serverTime <= p.end_time) != null)
        {
            Alert.Show(null, LM.getText("com@cantAttackPeaceUser"), null, string.Empty);
            return;
        }

        if (BuffService.GetInstance.GetBuffAdvancedVOByID(1).bIsActive)
        {
            Alert.Show(LM.getText("com@atkEndPeachBuff"), confirmUseMissile, null);
        }
        else
        {
            confirmUseMissile(null);
        }
    }

    private void confirmUseMissile(object p)
    {
        LanuchMissileView _view = LanuchMissileView.create();
        _view.data = data;
        
        close();
    }

    public void showSlavedHero ()
	{
        // The slaved-hero view gets the city's prison_hero list and whatever owner info has
        // loaded, which may be null.
        BattleSlavedHerosView _view = BattleSlavedHerosView.create ();
		_view.uid = data.id;
		_view.userInfo = _userInfo;
		_view.heroList = data.prison_hero;
		
		close ();
	}
		
	public void onAssign1 ()
	{
		// The user-title assign passes 1 and the city's kingdom; onAssign2 passes 3 with no
		// kingdom.
		KnightedSelectView.Create ().InitView (data.id, 1, data.position.k);
		close ();
	}
		
	public void onAssign2 ()
	{
		KnightedSelectView.Create ().InitView (data.id, 3);
		close ();
	}
	
	public void close ()
	{
		// Destroying the object runs OnDestroy, which removes every listener this view added.
		Destroy (gameObject);
	}
}
