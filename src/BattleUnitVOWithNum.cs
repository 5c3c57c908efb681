/*
 * Pairs a unit config record with a count, num starting at zero.
 */
using UnityEngine;

public class BattleUnitVOWithNum{

	public BattleUnitVO unitVO;

	public int num;

	public BattleUnitVOWithNum(BattleUnitVO vo){
		this.unitVO = vo;
	}

	public BattleUnitVOWithNum(){
		
	}

}
