/*
 * Highlights the research button of the confirmation view, and completes once the academy detail
 * view opens.
 */
using UnityEngine;

public class Tuto105 : ATuto {
	
	override protected GameObject getHighLightObject()
	{
		GameObject chooseYanjiuObj = GameObject.Find ("ConfirmResearchView(Clone)/Panel/researchBtn");
		if (chooseYanjiuObj==null) {
			return null;
		}
		return chooseYanjiuObj;
	}
	
	override public bool isComplete()
	{
		return GameObject.Find("AcademyDetailView(Clone)") !=null;
	}
}
