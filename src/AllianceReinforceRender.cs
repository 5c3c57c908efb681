/*
 * Draws one alliance member row in the reinforce list and starts sending reinforcements to that
 * member. refreshView shows the cached name, or empty text, plus the score and a level icon.
 * onReinforce requests the member's map position. onGetUserPos accepts only the reply for this
 * row's member. It refuses when an outgoing or source army of show type 4 already targets that
 * position. It asks for confirmation when buff 1 is active. confirmGo then opens
 * ReinforceConfirmView.
 */
using UnityEngine;
using UnityEngine.UI;

public class AllianceReinforceRender : ARender {
    
	protected override void refreshView () {
		data.DBUnionUser user = this.data as data.DBUnionUser;
		// Reads the cached name only; when the cache has no entry, the name text is cleared.
		data.UserSimpleInfo userInfo = AllianceCreateAndJoinService.instance.getUserSimpleInfoByID(user.user_id,true);
		if (userInfo != null) {
			transform.Find("name/Text").GetComponent<Text>().text = userInfo.name;
		}else{
			transform.Find("name/Text").GetComponent<Text>().text = string.Empty;
		}
		transform.Find("power/Text").GetComponent<Text>().text = user.score.ToString();
		this.GetTImage("name").sprite = TResources.loadSprite("icon/alliance/allianceLevel/"+user.user_level);
	}


	//调兵
	public void onReinforce() {
		data.DBUnionUser user = this.data as data.DBUnionUser;
		if(user == null){
			return;
		}
		// The returned request index ties a loading indicator to this row's button.
		AllianceCreateAndJoinService.instance.addEventListener("ON_GET_ALLIANCE_POS",onGetUserPos);
		uint dex = AllianceCreateAndJoinService.instance.reqAlliancePosByID(user.user_id);
		ButtonLoading.show(dex,this.GetTButton("Button"));
	}
	
	void OnDestroy () {
		AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_ALLIANCE_POS",onGetUserPos);
	}
	
	void onGetUserPos (TEvent e) {
		data.DBUnionUser user = this.data as data.DBUnionUser;
		data.MapCityNode node = e.data as data.MapCityNode;
		// Every row listens on the same event, so a row keeps waiting until the reply for its own
		// member arrives.
		if(node.id != user.user_id){
			return;
		}
		AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_ALLIANCE_POS",onGetUserPos);
		//检测自己在在其他队是否再次发起了同行同目标的部队
        data.ArmyInfo armyInfo = LoginService.Instance.loginInfo.home_user_data.army_info.out_army.Find((data.ArmyInfo p) => {
			bool bo = true;
			return p.show_info.type == 4 && PositionUtil.isPositionTheSame(p.show_info.target,node.position) == bo;
		});
		// A second reinforcement to the same position is refused whether it is among outgoing
		// armies or source armies.
		if(armyInfo != null){
			Alert.Show(null,LM.getText("com@canOnlySendOneReinforce"));
			return;
		}
		data.OutArmySourceInfo armyInfo1 =  LoginService.Instance.loginInfo.home_user_data.army_info.source_army.Find((data.OutArmySourceInfo p) => {
			bool bo = true;
			return p.army_info.show_info.type == 4 && PositionUtil.isPositionTheSame(p.army_info.show_info.target,node.position) == bo;
		});
		if(armyInfo1 != null){
			Alert.Show(null,LM.getText("com@canOnlySendOneReinforce"));
			return;
		}
		// When the buff is active, the confirmation alert carries the node and calls confirmGo
		// only if the player confirms.
		if(TInstanceWithEventDispatcher<BuffService>.GetInstance.GetBuffAdvancedVOByID(1).bIsActive){
			Alert.Show(LM.getText("com@atkEndPeachBuff"),confirmGo,null,node);
			return;
		}
		confirmGo(node);
	}
	void confirmGo (object pa) {
		// The position comes from the reply rather than the row, so the confirm view uses the
		// position reported by the server.
		data.MapCityNode node = pa as data.MapCityNode;
		ReinforceConfirmView view = ReinforceConfirmView.create();
		view.userID = node.id;
		view.userPos = node.position;
		view.k = -1;
		view.GetComponent<PreView>().preView = transform.root.gameObject;
	}
}
