/*
 * Starts the tutorial sequence that begins at step 1, either by polling or when a hero is created.
 * It starts only for a logged-in player at level 1 or below who has a hero, with no TutoManager
 * attached and no other tutorial type half done. OnDestroy removes the listener, and it runs when
 * begin destroys this checker.
 */
using UnityEngine;

public class StartTutoChecker : ATutoChecker {

	protected override void listenEvents ()
	{
		TInstanceWithEventDispatcher<HeroService>.GetInstance.AddEventListener("CREAT_HERO_SUCCESS",onCreateHero);
	}

	void OnDestroy(){
		if(TInstanceWithEventDispatcher<HeroService>.HasInstance){
			TInstanceWithEventDispatcher<HeroService>.GetInstance.RemoveEventListener("CREAT_HERO_SUCCESS",onCreateHero);
		}
	}

	private void onCreateHero(TEvent e)
	{
		if(canStart){
			begin();
		}
	}

	protected override bool canStart {
		get {
			if(GetComponent<TutoManager>()!=null){
				return false;
			}
			if(LoginService.Instance.loginInfo == null){
				return false;
			}
			if (LoginService.Instance.loginInfo != null && LoginService.Instance.loginInfo.home_user_data.base_info.level > 1)
			{
				return false;
			}

			if(!TInstanceWithEventDispatcher<HeroService>.GetInstance.hasHero){
				
				return false;
			}

			if(isDoingOtherTuto){

				return false;
			}


			return true;
		}
	}

	override protected int minStep{get{return 1;}}

}
