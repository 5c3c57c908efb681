/*
 * Trap result row that runs the army row logic first and then writes the same four texts again
 * from the data read as an ArmyResult.
 */
using UnityEngine;
using data;

public class FightResultTrapRender : FightResultArmyRender
{
	public FightResultTrapRender()
	{
	}

	protected override void refreshView()
	{
		base.refreshView();
		ArmyResult armyResult = this.data as ArmyResult;
		this.GetTText("nameTxt").text = BattleUnitProxy.instance.getUnitVOByID(armyResult.type).name;
		this.GetTText("liveTxt").text = armyResult.armyleft.ToString();
		this.GetTText("killTxt").text = (armyResult.armylose - armyResult.armyrecover).ToString();
		this.GetTText("recoverTxt").text = armyResult.armyrecover.ToString();
	}
}
