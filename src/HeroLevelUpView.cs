/*
 * Level-up popup: Start shows the hero's unspent fight and work talent points, the new level, the
 * points that level grants, the hero's name and the portrait. research closes every popup and
 * opens the skill tree, and destroying this view by any path runs UnlockNewZoneCommand.
 */
using UnityEngine;


public class HeroLevelUpView : MonoBehaviour {

	public HeroLevelUpView(){
	}

	public static HeroLevelUpView create(){
		GameObject prefab = Resources.Load<GameObject> ("ui/hero/HeroLevelUpView");
		GameObject go = Instantiate(prefab) as GameObject;
		return go.GetComponent<HeroLevelUpView> ();
	}
	
	// Use this for initialization
	void Start () {
		data.DBHeroInfo dbHeroInfo = LoginService.Instance.loginInfo.home_user_data.hero_info;
		// Unspent points are total minus used; for example, 10 total and 7 used shows 3.
		this.GetTText("Panel/Button/Text1").text=LM.getText("com@heroSkill_fight:",(dbHeroInfo.fight_total_skill- dbHeroInfo.fight_use_skill)+"");
		this.GetTText("Panel/Button/Text2").text=LM.getText("com@heroSkill_work:",(dbHeroInfo.work_total_skill- dbHeroInfo.work_use_skill)+"");

		this.GetTText("Panel/lvTxt").text=LM.getText("com@buildLv",dbHeroInfo.hero_level.ToString());
		// Shows the points granted at the current level from the level table, which returns null
		// for a level not in the config.
		this.GetTText("Panel/skillTxt1").text="+"+ HeroDataProxy.instance.getHeroDataVOByHeroLevel(dbHeroInfo.hero_level).skillFightpoint;
		this.GetTText("Panel/skillTxt2").text="+"+ HeroDataProxy.instance.getHeroDataVOByHeroLevel(dbHeroInfo.hero_level).skillWorkpoint;
		this.GetTText("Panel/nameTxt").text = dbHeroInfo.hero_name.ToString ();
		this.GetTImage ("Panel/heroIcon/avatar").sprite = TResources.loadSprite("icon/hero/sprite/"+dbHeroInfo.hero_id,"png");
	}

	public void close(){
		Destroy (gameObject);
	}

	public void research(){//点击研发
		// All popups are closed before the skill tree opens, and close() then destroys this view,
		// which triggers OnDestroy.
		new DestroyAllPopupViewsCommand().excute (null);
		HeroSkillTreeView.create ();
		close ();
	}

	/// <summary>
	/// Runs however the view is destroyed, including through close and research.
	/// </summary>
	void OnDestroy(){
		UnlockNewZoneCommand cmd = new UnlockNewZoneCommand ();
		cmd.excute ();
	}
}
