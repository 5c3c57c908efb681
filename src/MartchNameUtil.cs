/*
 * Maps an army's march info to a localized status label, returning an empty string for null.
 */
using UnityEngine;
using data;

public class MartchNameUtil
{
	public MartchNameUtil ()
	{
		
	}
	
	public static string getName (ArmyShowInfo d)
	{

		if (d == null) {
			return string.Empty;
		}
		
		// Any status other than 1 shows as returning; otherwise type picks the label: 1 spying, 3
		// seizing, 4, 6 and 8 supporting, 9 and 10 flying, and 7 or any other type marching.
		if( d.status!=1)
		{
			return LM.getText("com@isBacking");
		}
		
		string state = LM.getText("com@isMarching");
		
		if (d.type == 1) {
			state = LM.getText("com@spying");
		} else if (d.type == 3) {
			state = LM.getText("com@seizeing");
		} else if (d.type == 4) {
			state = LM.getText("com@supporting");
		} else if (d.type == 6) {
			state = LM.getText("com@supporting");
		} else if (d.type == 9) {
			state = LM.getText("com@flying");
		} else if (d.type == 10) {
			state = LM.getText("com@flying");
		} else if (d.type == 7) {
			state = LM.getText("com@isMarching");
		} else if (d.type == 8) {
			state = LM.getText("com@supporting");
		}
		
		return state;
	}
}
