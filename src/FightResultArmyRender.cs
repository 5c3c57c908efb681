/*
 * Fills one row of a fight-result list from its data, which is either an ArmyResult or a string
 * array holding name, survivor and kill texts.
 */
using System;
using UnityEngine;
using data;

public class FightResultArmyRender : ARender
{
	public FightResultArmyRender()
	{
	}

	protected override void refreshView()
	{
		if (this.data is ArmyResult)
		{
			ArmyResult armyResult = this.data as ArmyResult;
			this.GetTText("nameTxt").text = BattleUnitProxy.instance.getUnitVOByID(armyResult.type).name;
			this.GetTText("liveTxt").text = armyResult.armyleft.ToString();
			// Kills are shown as losses minus recovered units; for example, 50 lost with 20
			// recovered displays 30.
			this.GetTText("killTxt").text = (armyResult.armylose - armyResult.armyrecover).ToString();
			this.GetTText("recoverTxt").text = armyResult.armyrecover.ToString();
		}
		else if (this.data is Array)
		{
			// The array branch writes only three texts, so the recover text keeps its earlier
			// value.
			string[] array = new string[3];
			array = (base.data as string[]);
			this.GetTText("nameTxt").text = array[0];
			this.GetTText("liveTxt").text = array[1];
			this.GetTText("killTxt").text = array[2];
		}
	}
}
