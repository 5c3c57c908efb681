/*
 * For each ON_FIGHT_RESULT event from BattleService, shows an alert. Its openReport callback opens
 * BattleStepView with the fight's desc text. In non-debug builds, Start schedules the object for
 * destruction, and OnDestroy removes the listener.
 */
using UnityEngine;

public class BattleResultListener : MonoBehaviour {
	public BattleResultListener () {
	}

	void Start () {
		if (!Debug.isDebugBuild) {
			Destroy (this.gameObject);
		}
		BattleService.Instance.addEventListener ("ON_FIGHT_RESULT", OnFightResult);
	}

	void OnFightResult (TEvent e) {
		data.CmdRspFight r = e.data as data.CmdRspFight;
		Alert.Show ("There is a fight report,check it out now ?",
			openReport,
			null, r);
	}
	void openReport (object info) {
		BattleStepView.create ().str = (info as data.CmdRspFight).desc;
	}

	void OnDestroy () {
		if (BattleService.hasInstance ()) {
			BattleService.Instance.removeEventListener ("ON_FIGHT_RESULT", OnFightResult);
		}
	}
}
