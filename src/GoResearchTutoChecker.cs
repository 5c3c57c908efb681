/*
 * Starts a tutorial on each building update once a user is logged in, a research center is
 * completed, this object has no TutoManager and no other tutorial is running; the listener is
 * dropped on destroy.
 */
using UnityEngine;

public class GoResearchTutoChecker:ATutoChecker
{
	public GoResearchTutoChecker()
	{
	}
	
	protected override bool canStart
	{
		get{
			if(GetComponent<TutoManager>() != null)
				return false;
			
			if(LoginService.Instance.loginInfo == null)
				return false;
			
			// Only a completed building counts, so a research center still being built keeps the
			// tutorial waiting.
			BuildingVO vo = BuildingService.instance.getBuildingList().Find(p=>{
				return p.baseInfo.status == (int)Status.STATUS_COMPLITED&&p.advancedVO.id == (int)Building.RESEARCH_CENTER;
			});
			if(null == vo)
				return false;
			
			if(isDoingOtherTuto)
				return false;
			
			return true;
		}
	}

	protected override void listenEvents()
	{
		BuildingService.instance.addEventListener("ON_BUILD_UPDATE",handle);
	}
	
	void handle(TEvent e)
	{
		if(canStart)
		{
			new DestroyAllPopupViewsCommand().excute(null);
			begin();
		}
	}

	protected override int minStep {
		get {
			return 101;
		}
	}

	void OnDestroy()
	{
		if(BuildingService.hasInstance())
		{
			BuildingService.instance.removeEventListener("ON_BUILD_UPDATE",handle);
		}
	}
}
