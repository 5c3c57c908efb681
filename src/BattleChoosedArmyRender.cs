/*
 * Shows one numbered troop slot in the battle army picker and keeps it in step with
 * BattleTroopSession. Start subscribes to ON_TROOP_CHANGE and looks the troop up once right away.
 * Each lookup by troopID is stored in data, and refreshView reads it back as a TroopVO to show the
 * unit and type icons. Slots at or past troopNum show a lock, and clicking one shows an alert
 * instead of acting.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleChoosedArmyRender : ARender
{	
	public int		troopID;

	public BattleChoosedArmyRender()
    {
       
    }
		
	void Start()
	{
		BattleTroopSession.instance.addEventListener("ON_TROOP_CHANGE", onTroopChange);
		// Called once by hand with a null event so the slot shows the session's current troop
		// without waiting for the first change event.
		onTroopChange(null);
	}

	private void onTroopChange(TEvent e)
    {
		TroopVO _data = BattleTroopSession.instance.getTroopVOByID (troopID);
		data = _data;
	}

	private void OnDestroy()
	{
		BattleTroopSession.instance.removeEventListener("ON_TROOP_CHANGE", onTroopChange);
	}

	protected override void refreshView()
    {
		TroopVO _troopInfo = data as TroopVO;
		// A slot is locked when its index is not below troopNum; with troopNum 3, slots 0 to 2 are
		// open and slot 3 onward show lockImg.
		if (troopID >= BattleTroopSession.instance.troopNum) {
			this.GetTImage ("lockImg").gameObject.SetActive (true);
		} else {
			this.GetTImage ("lockImg").gameObject.SetActive (false);
		}
		// An empty slot hides both icons but keeps the lock state set above.
		if (_troopInfo == null) {
			this.GetTImage ("Image").gameObject.SetActive (false);
			this.GetTImage ("typeIcon").gameObject.SetActive (false);
			return;
		}
		// The troop's type is used as the unit id to fetch the unit's icon and type icon.
		BattleUnitVO _unitVO = BattleUnitProxy.instance.getUnitVOByID(_troopInfo.type);
		this.GetTImage ("Image").sprite = TResources.loadSprite (_unitVO.icon, "png");
		this.GetTImage ("typeIcon").sprite = TResources.loadSprite (_unitVO.unitTypeIcon, "png");
		this.GetTImage ("Image").gameObject.SetActive (true);
		this.GetTImage ("typeIcon").gameObject.SetActive (true);
	}

	public void onClick()
	{
		// Locked slots only show the alert; they never reach updateTroop.
		if (troopID >= BattleTroopSession.instance.troopNum) {
			Alert.Show (null, LM.getText("com@getMoreTroop"), null, string.Empty);
			return;
		}
		TroopVO _troopInfo = data as TroopVO;
		if (_troopInfo != null) {
			// Only a slot that holds a troop calls updateTroop, with this slot's index and two
			// zeros.
			BattleTroopSession.instance.updateTroop (troopID, 0, 0);
		}
	}
}
