/*
 * Draws one selectable unit type for troop assembly: its name, icon, type icon and the count still
 * free. It also lights two rows of five markers for the types it counters and the types that
 * counter it. Clicking adds one of that unit to the troop session unless the troop is full.
 */
using UnityEngine;
using UnityEngine.UI;
using data;

public class BattleArmyRender : ARender {

	void Start () 
	{
		refreshView();
		_needRefreshView = false;
    }

	protected override void refreshView(){
		BattleUnitVO vo = data as BattleUnitVO;
		if (vo == null) {
			return;
		}
		if (!gameObject.activeInHierarchy) {
			return;
		}
		transform.Find("nameTxt").GetComponent<Text>().text = vo.name;
		transform.Find("frame/icon").GetComponent<Image>().sprite = Resources.Load<Sprite>(vo.icon)  ;
		transform.Find("frame/icon").GetComponent<Image>().enabled = true;
        ArmyDesc desc = LoginService.Instance.getArmyDescByType(vo.id);
        int tNum = BattleTroopSession.instance.getUnitNumByType(vo.id);

        // The free count is soldier_num from the army description minus the number already
        // assigned in the session. For example, 30 owned with 12 assigned shows 18.
        this.GetTText("numImg/Text").text = (desc.soldier_num - tNum)+"";

		for(int i=1;i<=5;i++){
			GameObject obj = transform.Find("good/r"+i).gameObject;
			// Slot i shows when at least one type in the list maps to it through
			// getRenderDexByArmyType.
			int dex = vo.restraintList.FindIndex(p=>getRenderDexByArmyType(p)==i);
			if(dex>=0){
				obj.GetComponent<SwitchVisible>().setVisible(true);
			}else{
				obj.GetComponent<SwitchVisible>().setVisible(false);
			}

		}

		for(int i=1;i<=5;i++){
			GameObject obj = transform.Find("bad/r"+i).gameObject;
			int dex = vo.restrainedList.FindIndex(p=>getRenderDexByArmyType(p)==i);
			if(dex>=0){
				obj.GetComponent<SwitchVisible>().setVisible(true);
			}else{
				obj.GetComponent<SwitchVisible>().setVisible(false);
			}
			
		}

		this.GetTImage ("typeIcon").sprite = TResources.loadSprite (vo.unitTypeIcon, "png");

	}

	/// <summary>
	/// Types 1 to 4 map to the same slot, type 11 maps to slot 5, and any other type maps to 0.
	/// Because the loops run from 1 to 5, those other types never light a marker.
	/// </summary>
	private int getRenderDexByArmyType(int type){
		if (type == 1)
			return 1;
		if (type == 2)
			return 2;
		if (type == 3)
			return 3;
		if (type == 4)
			return 4;
		if(type==11)
			return 5;

		//渲染不需要考虑操作兵种和攻城兵种
		return 0;

	}

	protected void OnDisable() {
		transform.Find("frame/icon").GetComponent<Image>().enabled = false;
	}
	
	public override void onClickRender(){
		if (BattleTroopSession.instance.list.Count >= BattleTroopSession.instance.troopNum)
		{
			Alert.Show(null, LM.getText("com@troopIsFull"));
			return;
		}
		BattleUnitVO vo = data as BattleUnitVO;
		// Appends at index list.Count, the next free position, with a quantity of 1.
		BattleTroopSession.instance.updateTroop(BattleTroopSession.instance.list.Count, vo.id, 1);
	}

}
