/*
 * Highlights the build button in the academy detail view. The step completes once tech 199 is
 * finished, or once the progress list holds any entry of the research progress type.
 */
using UnityEngine;
using data;
public class Tuto106 : ATuto {

	override protected GameObject getHighLightObject()
	{
		GameObject detailObj = GameObject.Find ("AcademyDetailView(Clone)/topPanel/buildBtn2");//UnityEngine.GameObject
		if (detailObj==null) {
			return null;
		}
		return detailObj;
		
	}
	
	override  public bool isComplete()
	{
		if (AcademyService.instance.getTecFinished (199)) {
			return true;
		}
		ProgressInfo info = ProgressService.instance.getProgressList().Find(delegate(data.ProgressInfo p) {
			return p.type == data.ProgressType.ReseacheProgress;
		});
		if (info != null) {
			return true;
		}
		return false;
	}
}
