/*
 * Panel for the hero skill tree that shows the remaining fight or work skill points for the
 * selected tab and starts skill resets. Tab changes and skill-change events only set a dirty flag,
 * so several triggers in one frame cause a single redraw in the next Update. A reset stores its
 * type so the confirm callback, run later by the item dialog, can build the request and find the
 * right button.
 */
using UnityEngine;

public class HeroSkillTreeView : MonoBehaviour
{
	bool _invalidate = false;
	int _resetType = 1;
	
	public HeroSkillTreeView ()
	{
	}
	
	public static HeroSkillTreeView create ()
	{
		GameObject prefab = Resources.Load<GameObject> ("ui/hero/HeroSkillTreeView");
		GameObject oj = Instantiate (prefab) as GameObject;
		return oj.GetComponent<HeroSkillTreeView> ();
	}
	
	// Use this for initialization
	void Start ()
	{
		_invalidate = true;
		
		transform.Find ("SimpleTab").GetComponent<SimpleTab> ().onTabChangeEvent += onTabChange;
		HeroSkillTreeService.instance.addEventListener (HeroSkillTreeService.ON_HERO_TEC_CHANGE, onTecChange);
	}
	
	void OnDestroy ()
	{
		HeroSkillTreeService.instance.removeEventListener (HeroSkillTreeService.ON_HERO_TEC_CHANGE, onTecChange);
	}
	
	void onTecChange (TEvent e)
	{
		_invalidate = true;
	}
	
	void onTabChange (int dex)
	{
		_invalidate = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (_invalidate) {
			refreshView ();
		}
	}
	
	private void refreshView ()
	{
		_invalidate = false;
		
		var heroInfo = LoginService.Instance.loginInfo.home_user_data.hero_info;
		
		if (transform.Find ("SimpleTab").GetComponent<SimpleTab> ().selectedIndex == 0) {
			
			// Remaining points are total minus used; for example, 10 total and 7 used shows 3.
			this.GetTText ("top/pointTxt").text = LM.getText ("com@heroSkill_fight:",  heroInfo.fight_total_skill - heroInfo.fight_use_skill);
			this.GetTText ("top/descTxt").text = LM.getText ("com@heroSkill_fight_desc");
			
		} else {
			
			this.GetTText ("top/pointTxt").text =  LM.getText ("com@heroSkill_work:",  heroInfo.work_total_skill - heroInfo.work_use_skill);
			this.GetTText ("top/descTxt").text = LM.getText ("com@heroSkill_work_desc");
		}
		
		
		
	}
	
	/// <summary>
	/// Type 1 maps to one item id, and every other type maps to the other.
	/// </summary>
	private int getItemIDByType (int type)
	{
		if (type == 1) {
			return 24;
		} else {
			return 25;
		}
	}
	
	public void resetSkills (int type)
	{
		_resetType = type;
		
		// Only checks whether at least one learned entry has the given kind; if none does, an
		// alert is shown and no item dialog opens.
		var skillList = HeroSkillTreeService.instance.finishedTecs.Find (p => HeroSkillTreeConfProxy.instance.getTecAdvancedVOByID (p.id).kind == type);
		if (skillList == null) {
			Alert.Show(null, LM.getText("com@noSkillToReset"));
			return;
		}
		UseSingleItemView.show (getItemIDByType (type), LM.getText ("com@resetSkills"), confirmReset);
		

	}
	
	void confirmReset ()
	{
		var id = HeroSkillTreeService.instance.reqResetSkills (_resetType, getItemIDByType (_resetType));
		// The button path is built from the stored type; for example, type 2 gives
		// "mask2/list/resetBtn".
		ButtonLoading.show (id, this.GetTButton ("mask" + _resetType + "/list/resetBtn"));
	}
}
