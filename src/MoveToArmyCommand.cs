/*
 * Moves the battle map view to where a marching army currently is and flags that army for
 * selection.
 */
using UnityEngine;
using data;

class MoveToArmyCommand:ACommand
{
	public MoveToArmyCommand()
	{
	}
	
	public override void excute(object param = null)
	{
		ArmyShowInfo d = param as ArmyShowInfo;
		
		if(d == null)
		{
			return;
		}
		
		// This is the elapsed share of the march, clamped to 0..1; for example, begin_time 100,
		// total_time 50 and serverTime 125 give 0.5, the midpoint between source and target.
		float percent = ((LoginService.Instance.serverTime - d.begin_time) * 1.0f) / d.total_time;
		percent = Mathf.Clamp01(percent);
		
		Vector3 from = BattleMapUtil.getGlobalISOPos(d.from.k,d.from.x,d.from.y);
		Vector3 to = BattleMapUtil.getGlobalISOPos(d.target.k,d.target.x,d.target.y);
		Vector3 position = Vector3.Lerp(from,to,percent);
		
		Position p = BattleMapUtil.getLocalPosition(position.x,position.z);

		// MoveToTile.Start reads these statics, either through restart in the loaded scene or when
		// BattleScene starts after loading.
		MoveToTile.pos = p;
		MoveToTile.armyIndex = d.index;
		
		if(Application.loadedLevelName == "BattleScene")
		{
			GameObject.Find("MoveToTile").GetComponent<MoveToTile>().restart();
		}
		else
		{
			LoadLevelView.show("BattleScene");
		}
	}
}
