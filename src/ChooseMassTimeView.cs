/*
 * Lets the player pick a mass duration from a set of toggles, then opens the troop dispatch view
 * for creating a mass. The chosen toggle's 1-based position goes into the mass session before the
 * dispatch view is created, and the chooser then destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChooseMassTimeView : MonoBehaviour {

	public static ChooseMassTimeView create() {
		GameObject resource = Resources.Load<GameObject>("ui/mass/ChooseMassTimeView");
		GameObject go = Instantiate(resource) as GameObject;
		return go.GetComponent<ChooseMassTimeView>();
	}

	void Start () {
		// Every toggle after the first in child order is switched off; the first keeps its state.
		Toggle[] toggles = gameObject.GetComponentsInChildren<Toggle>();
		for (int i = 0; i < toggles.Length; i++) {
			if (i == 0) {

			}
			else {
				toggles[i].isOn = false;
			}
		}
	}

	public void onClose() {
		Destroy(gameObject);
	}

	public void onConfirm() {
		// The stored index is 1-based: a third toggle that is on gives 3, and no toggle on leaves
		// 0.
		int index = 0;
		Toggle[] toggles = gameObject.GetComponentsInChildren<Toggle>();
		for (int i = 0; i < toggles.Length; i++) {
			if (toggles[i].isOn) {
				index = i + 1;
				DebugUtil.Log(i+1);
				break;
			}
		}

		MassSession.instance.massTimeDex = index;
		BattleTroopSession.instance.reason = SendTroopReasoinEnum.CREATE_MASS;
		// The reinforcement cap comes from the first command building found, or 0 when there is
		// none.
		var arr = BuildingService.instance.getBuildingListByType (BuildingType.COMMAND_DURING_CENTER);
		if (arr.Count == 0)
			BattleTroopSession.instance.reinforceMaxNum = 0;
		else
			BattleTroopSession.instance.reinforceMaxNum = CDCProxy.instance.getNumByBuildingID (arr [0].advancedVO.id);
		BattleTroopView view = BattleTroopView.create();
		view.targetPos = MassSession.instance.targetPos;
		this.onClose();
	}

}
