/*
 * Shows the next technique to learn in one branch of the hero skill tree, chosen by the type
 * field, together with its buff totals, the learn button and any unmet prerequisites. refreshView
 * runs from Start and again on the next Update after a tech-change or learn-fail event. When the
 * branch is fully learned, it opens AllTecFinishedView in its place, passes on the PreView back
 * target and destroys itself. research checks the fight or work skill points for the technique's
 * kind before sending the request, and moreInfo opens a detail view for the same technique.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ConfirmLearnView : MonoBehaviour {

	/// <summary>
	/// Skill-tree branch id. A value of 0 makes refreshView draw nothing, so it must be set after
	/// create and before Start.
	/// </summary>
	public int type;

	/// <summary>
	/// Dirty flag raised by the skill-tree events and cleared by refreshView, so a burst of events
	/// causes only one redraw.
	/// </summary>
	private bool _invalidate;

	public static ConfirmLearnView create() {
		GameObject g = Resources.Load<GameObject>("ui/hero/ConfirmLearnView");
		GameObject ui = Instantiate(g) as GameObject;
		return ui.GetComponent<ConfirmLearnView>();
	}

	private void Start() {
		refreshView();
		HeroSkillTreeService.instance.addEventListener("ON_HERO_TEC_CHANGE", onSkillUpdate);
	    HeroSkillTreeService.instance.addEventListener("ON_HERO_LEARN_FAIL", onSkillUpdate);
    }

	private void OnDestroy() {
		HeroSkillTreeService.instance.removeEventListener("ON_HERO_TEC_CHANGE", onSkillUpdate);
		HeroSkillTreeService.instance.removeEventListener("ON_HERO_LEARN_FAIL", onSkillUpdate);
	}
	
	private void Update() {
		if (_invalidate) {
			refreshView();
		}
	}
	
	private void onSkillUpdate(TEvent e) {
		_invalidate = true;
	}
	
	private void refreshView() {
		_invalidate = false;

		if (type == 0){
            return;
        }

		// A new wrapper is built from the branch's top technique on every refresh, so the view
		// follows the current state of the service.
		HeroSkillVO advancedTecVO = new HeroSkillVO(HeroSkillTreeService.instance.getTopTecOfType(type));
		transform.Find("Panel/Panel/HeroTreeRender").GetComponent<HeroTreeRender>().data = advancedTecVO;
		transform.Find("Panel/Panel/HeroTreeRender").GetComponent<HeroTreeRender>().canClick = false;
		// Percent params are divided by 100; for example, 250 becomes 2.5 and prints as 2.5%,
		// while 300 becomes 3 and prints as 3%.
		if (advancedTecVO.advancedVO.isParamPercent) {
			float totalBuff = advancedTecVO.totalBuffOfSameType * 1f / 100;
			float nextBuff = advancedTecVO.advancedVO.param1 * 1f / 100;
			string totalBuffStr = totalBuff.ToString();
			string nextBuffStr = nextBuff.ToString();
			// Whole values keep the default format, and fractional values get one decimal through
			// N1.
			if ((int)totalBuff != totalBuff){
				totalBuffStr = totalBuff.ToString("N1");
			}
			if ((int)nextBuff != nextBuff) {
				nextBuffStr = nextBuff.ToString("N1");
			}
			LM.setText (transform.Find ("Panel/Panel/totalTxt").GetComponent<Text> (), "com@totalBuff", totalBuffStr + "%");
			LM.setText (transform.Find ("Panel/Panel/nextTxt").GetComponent<Text> (), "com@nextBuff", nextBuffStr + "%");
        } else {
			LM.setText (transform.Find ("Panel/Panel/totalTxt").GetComponent<Text> (), "com@totalBuff", advancedTecVO.totalBuffOfSameType);
			LM.setText (transform.Find ("Panel/Panel/nextTxt").GetComponent<Text> (), "com@nextBuff", advancedTecVO.advancedVO.param1);
		}
		// A tecFuc of 0 blanks both buff lines, overriding the texts set just above.
		if (advancedTecVO.advancedVO.tecFuc == 0) {
			transform.Find ("Panel/Panel/totalTxt").GetComponent<Text> ().text = string.Empty;
			transform.Find ("Panel/Panel/nextTxt").GetComponent<Text> ().text = string.Empty;
        }
		
		transform.Find("Panel/Panel/nameTxt").GetComponent<Text>().text = advancedTecVO.advancedVO.name;
		transform.Find("Panel/Panel/descTxt").GetComponent<Text>().text = advancedTecVO.advancedVO.desc;
		if (!advancedTecVO.isMaxLevel) {
			data.DBHeroInfo heroService = LoginService.Instance.loginInfo.home_user_data.hero_info;
			// Kind 1 uses fight skill points and any other kind uses work points. The button shows
			// the remaining count and is enabled only when that count is above 0.
			if(advancedTecVO.advancedVO.kind == 1){
				int remainSkillNum = heroService.fight_total_skill - heroService.fight_use_skill;
				if(remainSkillNum > 0) {
					this.GetTText("Panel/learnPanel/researchBtn/Text").text = LM.getText("com@learnAndPoints", remainSkillNum);
					this.GetTButton("Panel/learnPanel/researchBtn").interactable = true;
				}else{
					this.GetTText("Panel/learnPanel/researchBtn/Text").text = LM.getText("com@learnAndPoints", remainSkillNum);
					this.GetTButton("Panel/learnPanel/researchBtn").interactable = false;
				}
			}else{
				int remainSkillNum = heroService.work_total_skill - heroService.work_use_skill;
				if(remainSkillNum > 0) {
					this.GetTText("Panel/learnPanel/researchBtn/Text").text = LM.getText("com@learnAndPoints", remainSkillNum);
					this.GetTButton("Panel/learnPanel/researchBtn").interactable = true;
				}else{
					this.GetTText("Panel/learnPanel/researchBtn/Text").text = LM.getText("com@learnAndPoints", remainSkillNum);
					this.GetTButton("Panel/learnPanel/researchBtn").interactable = false;
				}
			}
		} else {
			// At max level the finished view takes over and inherits this view's back target.
			AllTecFinishedView view = AllTecFinishedView.create();
			view.data = advancedTecVO;
			view.GetComponent<PreView>().preView = GetComponent<PreView>().preView;
			Destroy(gameObject);
		}
		transform.Find("Panel/learnPanel").gameObject.SetActive(!advancedTecVO.isMaxLevel);
		transform.Find("Panel/learnPanel/masterTxt").gameObject.SetActive(advancedTecVO.isMaxLevel == true);
		
		bool unlocked = advancedTecVO.unlocked;
		// A locked technique shows the lock image and disables the button, overriding the point
		// check above.
		if (!unlocked){
			transform.Find("Panel/learnPanel/researchBtn/Image").gameObject.SetActive(true);
			this.GetTButton("Panel/learnPanel/researchBtn").interactable = false;
		} else {
			transform.Find("Panel/learnPanel/researchBtn/Image").gameObject.SetActive(false);
		}

		Text requireTxt = transform.Find("Panel/requireTxt").GetComponent<Text>();
		requireTxt.text = string.Empty;
		// Adds one line for each unfinished prerequisite, then removes the trailing newline, so
		// two unmet prerequisites give "A\nB".
		if (advancedTecVO.advancedVO.preTech.Count > 0 && !advancedTecVO.fillPreTec) {
			string tempPreTec = string.Empty;
			for(int i=0;i<advancedTecVO.advancedVO.preTech.Count;i++) {
                if (!HeroSkillTreeService.instance.getTecFinished(advancedTecVO.advancedVO.preTech[i])) {
                    tempPreTec += LM.getText ("com@needLearnFirst", HeroSkillTreeConfProxy.instance.getTecAdvancedVOByID (advancedTecVO.advancedVO.preTech [i]).longName)+"\n";
				}
			}
			int index = tempPreTec.LastIndexOf ("\n");
			tempPreTec = tempPreTec.Remove (index);
			requireTxt.text = tempPreTec;
		}
		// The requirement text is hidden while it is empty.
		requireTxt.gameObject.SetActive(requireTxt.text != string.Empty);
	}
	/// <summary>
	/// Rechecks the remaining points with the same kind rule as refreshView; when none are left, it
	/// disables the button and alerts instead of sending the request.
	/// </summary>
	public void research() {
		data.DBHeroInfo heroService = LoginService.Instance.loginInfo.home_user_data.hero_info;
		TecVO tecVO = new HeroSkillVO(HeroSkillTreeService.instance.getTopTecOfType(type));
		if(tecVO.advancedVO.kind == 1){
			int remainSkillNum = heroService.fight_total_skill - heroService.fight_use_skill;
			if(remainSkillNum <= 0){
				this.GetTButton("Panel/learnPanel/researchBtn").interactable = false;
				Alert.Show(null, LM.getText("com@NoHeroFightPoint"), null, string.Empty);
				return;
			}
		}else{
			int remainSkillNum = heroService.work_total_skill - heroService.work_use_skill;
			if(remainSkillNum <= 0)
			{
				this.GetTButton("Panel/learnPanel/researchBtn").interactable = false;
				Alert.Show(null, LM.getText("com@NoHeroWorkPoint"), null, string.Empty);
				return;
			}
		}

		// The request id returned by reqResearch drives the button's loading state, and the view
		// redraws when ON_HERO_TEC_CHANGE or ON_HERO_LEARN_FAIL fires.
		uint touch = HeroSkillTreeService.instance.reqResearch(tecVO.advancedVO.id);
		ButtonLoading.show (touch, this.GetTButton("Panel/learnPanel/researchBtn"), null);
	}

	/// <summary>
	/// Opens the upgrade detail view for the branch's current top technique, flagged as a hero
	/// skill.
	/// </summary>
	public void moreInfo() {
		TecVO tecVO = new HeroSkillVO(HeroSkillTreeService.instance.getTopTecOfType(type));
		TecUpgradeDetailView view = TecUpgradeDetailView.create();
		view.data = tecVO.advancedVO;
		view.isHeroSkill = true;
	}
	
	/// <summary>
	/// Sets isBack on PreView before destroying the panel, the same way the energy panel closes
	/// when full.
	/// </summary>
	public void close() {
		GetComponent <PreView>().isBack = true;
		Destroy(gameObject);
	}
}
