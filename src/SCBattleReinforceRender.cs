/*
 * Row for one of the player's out-of-base armies: shows the target tile, total soldiers, the hero,
 * and a label and owner chosen by army type, and offers recall, troop details and moving the map
 * to the target.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using data;

public class SCBattleReinforceRender : ARender
{
    void Start()
    {
        refreshView();
		_needRefreshView = false;
    }

    override protected void refreshView()
    {
		// Position text is k_x_y; for example k 12, x 300, y 450 gives "12_300_450".
		transform.Find ("Panel/txts/posTxt").GetComponent<Text> ().text = LM.getText ("com@targetpos:",sourceInfo.army_info.show_info.target.k + "_" + sourceInfo.army_info.show_info.target.x + "_" + sourceInfo.army_info.show_info.target.y);
		int totalNum = 0;
		sourceInfo.army_info.army_desc.ForEach ((ArmyDesc p) => {
			totalNum += p.soldier_num;		
		});

		transform.Find ("troopTxt").GetComponent<Text> ().text = LM.getText ("com@troop:", totalNum.ToString ());

		// Type 4 is a reinforcement and type 5 an outside camp; other types leave both texts as
		// they were.
		if (sourceInfo.army_info.show_info.type == 4) {
			refreshReinforce();
		} else if (sourceInfo.army_info.show_info.type == 5) {
			refreshOccupy();
		}

		// The hero icon is hidden when hero_id is 0, though a sprite is still loaded.
		transform.Find ("Panel/heroIcon").gameObject.SetActive (sourceInfo.army_info.hero_id!=0);
		transform.Find ("Panel/heroIcon").GetComponent<Image> ().sprite = TResources.loadSprite ("icon/hero/head/" + sourceInfo.army_info.hero_id, "png");
    }

	private void refreshReinforce()
	{
		// A nonzero param is the reinforced user's id; 0 means the target is a miracle.
		int owner = sourceInfo.param;
		if (owner != 0) {
			UserSimpleInfo info = AllianceCreateAndJoinService.instance.getUserSimpleInfoByID (owner);
			if (info != null) {
				this.GetTText ("Panel/txts/ownerTxt").text = LM.getText ("com@city:", info.city_name);
			}else {
				this.GetTText ("Panel/txts/ownerTxt").text = string.Empty;
			}
			this.GetTText ("Panel/txts/reinforceLabel").text = LM.getText ("AllianceReinforceView@reinforceBtn");
		}else {
			// The label depends on whether the target's kingdom is a survival kingdom.
			if(BattleService.Instance.getIsSurviveKingdom(sourceInfo.army_info.show_info.target.k)){
				this.GetTText ("Panel/txts/reinforceLabel").text = LM.getText ("com@reinforceSurviveMiracle");
			}else {
				this.GetTText ("Panel/txts/reinforceLabel").text = LM.getText ("com@reinforceMiracle");
			}
			// With no union, the owner text is left unchanged; the union name is passed through
			// LM.getText.
			if(LoginService.Instance.loginInfo.union_data != null){
				this.GetTText ("Panel/txts/ownerTxt").text = LM.getText (LoginService.Instance.loginInfo.union_data.union_name);
			}
		}
	}

	private void refreshOccupy()
	{
		this.GetTText ("Panel/txts/reinforceLabel").text = LM.getText ("com@outCamp");
		this.GetTText ("Panel/txts/ownerTxt").text = LoginService.Instance.loginInfo.home_user_data.base_info.user_name;
	}

    public void callBack()
	{
		BattleService.Instance.reqCallBack(sourceInfo.army_info.show_info.inst_id);
    }
	
	public OutArmySourceInfo sourceInfo{
		get{
			return data as OutArmySourceInfo;	
		}
	}
	
	public void troop(){
		ReinforceTroopView view = ReinforceTroopView.create ();
		// Hero name is not passed, so the popup's hero row shows only the icon.
		view.list = sourceInfo.army_info.army_desc;
		view.heroID = sourceInfo.army_info.hero_id;
		view.GetComponent<PreView> ().preView = this.transform.root.gameObject;
	}
	
	public void go(){
		new MoveToTileCommand ().excute (sourceInfo.army_info.show_info.target);
		// Destroys the whole UI root this row belongs to once the move command is issued.
		GameObject.Destroy (this.transform.root.gameObject);
	}
}
