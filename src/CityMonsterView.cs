/*
 * Fills the attack dialog for the city monster at one position: its name, award icons, hero and
 * monster portraits and levels, suggested troops, difficulty and remaining HP. The attack button
 * works only when the hero's status is 0. Attacking hands the position to the troop-sending flow
 * and closes the dialog.
 */
using UnityEngine;

public class CityMonsterView : MonoBehaviour
{

	public int pos;

	// Use this for initialization
	void Start () 
	{
		refreshView ();
	}

	/// <summary>
	/// pos must be set on the returned view before Start, because refreshView looks the monster up
	/// by it.
	/// </summary>
	public static CityMonsterView create()
	{
		GameObject prefab = Resources.Load<GameObject> ("ui/building/mf/CityMonsterView");
		GameObject obj = GameObject.Instantiate (prefab) as GameObject;
		CityMonsterView view = obj.GetComponent<CityMonsterView> ();
		return view;
	}

	private void refreshView()
	{
		int monsterID = CityMonsterProxy.instance.getMonsterVOByPos (pos).monsterID;

		MonsterVO mVO = MonsterProxy.instance.getMonsterVOByID (monsterID);

		this.GetTText ("Panel/nameTxt").text = LM.getText ("com@attack:", mVO.name);


		// Expects awardIcons to hold at least four entries.
		for(int i=0; i < 4; i++)
		{
			this.GetTImage ("Panel/mask/content/list/render" + (i+1) + "/icon").sprite = TResources.loadSprite (mVO.awardIcons [i], "png");
		}

		this.GetTText ("Panel/mask/content/infoPanel/nameTxt1").text = HeroService.GetInstance.heroInfo.hero_name;
		this.GetTText ("Panel/mask/content/infoPanel/lvTxt1").text = LM.getText("com@buildLv", HeroService.GetInstance.heroInfo.hero_level + "");
		this.GetTText ("Panel/mask/content/infoPanel/nameTxt2").text = mVO.name;
		this.GetTText ("Panel/mask/content/infoPanel/lvTxt2").text = LM.getText ("com@buildLv", mVO.level + "");

		this.GetTImage ("Panel/mask/content/infoPanel/icon1").sprite = TResources.loadSprite ("icon/hero/head/" + HeroService.GetInstance.heroInfo.hero_id, "png");
		this.GetTImage ("Panel/mask/content/infoPanel/icon2").sprite = TResources.loadSprite (mVO.icon, "png");

		this.GetTText ("Panel/mask/content/suggestTroop/Text").text = mVO.suggestion;
		this.GetTText ("Panel/mask/content/difficulty/txt2").text = mVO.difficulty;

		int hp = mVO.hp;
		// When the position has live data, its remaining HP replaces the full HP.
		data.InsideMonster data = CityMonsterService.instance.getDataByPos(pos);
		if(data != null)
		{
			hp = data.left_hp;
		}

		this.GetTSlider ("Panel/mask/content/infoPanel/TProgressBar").value = hp * 1f / mVO.hp;
		// For example, 1234 of 5000 HP gives "24.68%", while 2500 of 5000 gives "50.00", which is
		// trimmed to "50%".
		string tmpStr = (hp * 1f / mVO.hp * 100).ToString ("0.00");
		tmpStr = tmpStr.Replace (".00", string.Empty);
		this.GetTText ("Panel/mask/content/infoPanel/TProgressBar/lifeTxt").text = LM.getText ("com@hp:", tmpStr + "%");

		//hero状态
		bool canAtk = (HeroService.GetInstance.heroInfo != null) && (HeroService.GetInstance.heroInfo.status == 0);
		transform.Find ("Panel/mask/content/btns/atkBtn1").GetComponent<UnityEngine.UI.Button> ().interactable = canAtk;
		transform.Find ("Panel/mask/content/btns/noHeroTxt").gameObject.SetActive (!canAtk);
	}

	public void atk()
	{
		// The position and reason are stored before the troop view opens, so the troop-sending
		// flow knows this is a city-monster attack.
		BattleTroopSession.instance.cityMonsterPos = pos;
		BattleTroopSession.instance.reason = SendTroopReasoinEnum.CITY_MF;

		//没有targetPos bug， 方便之后的需求改动
		BattleTroopView.create ().targetPos = null;
		Destroy (gameObject, 0.085f);
	}

	public void close()
	{
		Destroy (gameObject);
	}


}
