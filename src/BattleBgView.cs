/*
 * Popup for an empty map tile. It shows the tile's name, kingdom and position, and enables the
 * teleport and occupy buttons by rules on the player's kingdom, the player's level and the kingdom
 * being fought. Teleport runs a chain of checks before asking the player to use an item; the count
 * is 3 when a player at level 5 or below moves to another kingdom and 1 otherwise. Occupy opens
 * the troop view with action type 5 aimed at the tile. Both actions close the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using data;

public class BattleBgView : MonoBehaviour
{
	public ISOBgVO data;
	
	public static BattleBgView create() {
		GameObject res = Resources.Load<GameObject>("ui/battle/BattleBgView");
		GameObject obj = Instantiate(res) as GameObject;
		return obj.GetComponent<BattleBgView>();
	}
	
	void Start(){
		this.GetTText("Panel/nameTxt").text = data.bgName;
		this.GetTText("Panel/kingdomTxt").text = LM.getText("com@kingdom:", KingdomProxy.instance.getKingdomNameByID(data.k));
		this.GetTText("Panel/posTxt").text = LM.getText("com@pos:", PositionUtil.getStr(data));	
		this.GetTButton("Panel/btns/occupyBtn").interactable = data.canOccupy;
		transform.Find("Panel/hintTxt").gameObject.SetActive(data.willSentAwayWhenLose&&data.canBuildOn);
		transform.Find("Panel/btns").gameObject.SetActive(data.canBuildOn);
		transform.Find("Panel/okBtn").gameObject.SetActive(!data.canBuildOn);
	    bool isSelfKingdom = LoginService.Instance.userPosition.k == data.k;
	    var isNewBee = LoginService.Instance.loginInfo.home_user_data.base_info.level <= 5;
		var isSurvive = BattleService.Instance.getIsSurviveKingdom(data.k);
		var isFighting = BattleService.Instance.fightingK == data.k;
	    var hasTelportItem = PackService.GetInstance.GetUserItemCountByID(3) > 0;

		// At level 5 or below, teleporting to another kingdom needs at least one item with ID 3.
		// Above that level, teleporting off the home kingdom works only into the kingdom currently
		// being fought.
		if (isNewBee) {
            if (!isSelfKingdom && !hasTelportItem) {
                this.GetTButton("Panel/btns/telportBtn").interactable = false;
            }
		} else if (!isSelfKingdom && !isFighting) {
			this.GetTButton("Panel/btns/telportBtn").interactable = false;
		}
		// Occupying outside the home kingdom is allowed only in the kingdom being fought, on top
		// of data.canOccupy.
		if (!isSelfKingdom && !isFighting) {
			this.GetTButton("Panel/btns/occupyBtn").interactable = false;
		}
		
		
		Position pos = new Position();
		pos.k = data.k;
		pos.x = data.x;
		pos.y = data.y;
		this.GetTUI<PosBtn>("Panel/PosBtn").pos = pos;
	}
	
	public void onClose(){
		Destroy(gameObject);
	}
	
	public void onTelport(){
	    var isNewBee = LoginService.Instance.loginInfo.home_user_data.base_info.level <= 5;
		// A survival kingdom rejects teleport for players below level 21.
		if (BattleService.Instance.getIsSurviveKingdom(data.k) && LoginService.Instance.loginInfo.home_user_data.base_info.level<21) {
			Alert.Show(null, LM.getText("com@surviveLevelRestrain"));
			return;
		}
		// A player with any army out cannot move, and the popup closes with the alert.
		if (LoginService.Instance.loginInfo.home_user_data.army_info.out_army.Count != 0) {
			Alert.Show(null, LM.getText("com@noMoveWhenHaveOutArmy"));
			onClose();
			return;
		}
		// If other players' armies are heading to the player's current position, a warning appears
		// first and its confirm opens the single-item prompt.
		var otherArmys = BattleService.Instance.armyInfoList.FindAll(p=>PositionUtil.isPositionTheSame(p.target, LoginService.Instance.userPosition)&&p.id!=LoginService.Instance.userID);
		if(otherArmys.Count>0){
		    Alert.Show(o =>
		    {
		        UseSingleItemView.show(1, LM.getText("com@telport"), confirmTelport);
		    }, LM.getText("com@fastComeWhenMoveCity"));
		} else if (isNewBee && LoginService.Instance.userPosition.k != data.k) {
            if (LoginService.Instance.loginInfo.union_data != null) {
                Alert.Show(null, LM.getText("com@quitUnionBeforeTelport"));
            } else {
                confirmTelportNewBee();
            }
        }else{
            UseSingleItemView.show(1, LM.getText("com@telport"), confirmTelport);
		}
		onClose();
	}

    private void confirmTelportNewBee()
    {
        UseSingleItemView.show(3, LM.getText("com@telportForNewBee"), confirmTelport);
    }
	
	private void confirmTelport(){
		var isNewBee = LoginService.Instance.loginInfo.home_user_data.base_info.level <= 5;
		// This uses the same rule as onTelport, so the count sent matches the prompt: 3 for a
		// low-level player changing kingdom, else 1.
		var time = isNewBee && LoginService.Instance.userPosition.k != data.k ? 3 : 1;
		Position nextPos = new Position();
		nextPos.k = data.k;
		nextPos.x = data.x;
		nextPos.y = data.y;
		BattleService.Instance.reqMoveCity(LoginService.Instance.userPosition, nextPos, time);
	}
	
	public void onOccupy(){
		Position pos = new Position();
		pos.k = data.k;
		pos.x = data.x;
		pos.y = data.y;
		BattleTroopView view = BattleTroopView.create();
		BattleTroopSession.instance.reason = SendTroopReasoinEnum.ARMY_ACTION;
		BattleTroopSession.instance.armyActionType = 5;
		view.targetPos = pos;
		onClose();
	}
}
