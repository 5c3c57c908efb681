/*
 * Popup for attacking a map monster with the hero. Start closes it when the player has no hero;
 * otherwise it listens for map changes and sets _invalidate so that the first Update builds the
 * view. A later map change that touches this monster's tile either closes the popup, if the tile
 * no longer has map info, or rebuilds it. refreshView restarts a once-per-second coroutine that
 * updates energy, time left and the attack button. Attacking stores the monster and the action in
 * BattleTroopSession and opens the troop view aimed at the monster's position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using data;

public class HeroTroopView : MonoBehaviour
{
	public MapMonsterNode data;

	/// <summary>
	/// Set in Start so that refreshView runs on the next Update, after the caller has assigned
	/// data; refreshView clears it.
	/// </summary>
	private bool _invalidate;

	private Coroutine _cor;

	/// <summary>
	/// Set by toAtk; confirmAtk writes action type 12 directly rather than reading this field.
	/// </summary>
	private int _actionType;

	public HeroTroopView()
	{
	}

	public static HeroTroopView create()
	{
		GameObject original = Resources.Load<GameObject>("ui/battle/HeroTroopView");
		GameObject gameObject = UnityEngine.Object.Instantiate(original) as GameObject;
		return gameObject.GetComponent<HeroTroopView>();
	}

	private void Start()
	{
		if (!TInstanceWithEventDispatcher<HeroService>.GetInstance.hasHero)
		{
			Alert.Show(null, LM.getText("com@NoHeroToAtkMonster"), null, string.Empty);
			this.close();
			return;
		}
		BattleService.Instance.addEventListener("ON_MAP_INFO_CHANGE", new Action<TEvent>(this.onMapChange));
		this._invalidate = true;
		base.transform.Find("Panel/mask").GetComponent<ScrollRect>().verticalNormalizedPosition = 1f;
	}

	private void OnDestroy()
	{
		BattleService.Instance.removeEventListener("ON_MAP_INFO_CHANGE", new Action<TEvent>(this.onMapChange));
	}

	private void onMapChange(TEvent e)
	{
		// The event data is a list of position keys that changed; the popup reacts only when its
		// own key is in the list.
		List<string> list = e.data as List<string>;
		string item = PositionUtil.positionToKey(this.data.position);
		if (list.IndexOf(item) >= 0)
		{
			if (BattleService.Instance.getBattleMapInfo(this.data.position) == null)
			{
				this.close();
			}
			else
			{
				this.refreshView();
			}
		}
	}

	private void Update()
	{
		if (this._invalidate)
		{
			this.refreshView();
		}
	}

	private void refreshView()
	{
		this._invalidate = false;
		// Stops the previous timer coroutine so that each refresh leaves only one loop running.
		if (this._cor != null)
		{
			base.StopCoroutine(this._cor);
		}
		this._cor = base.StartCoroutine(this.updateEnergyAndLeftTime());
		MonsterVO monsterVOByID = MonsterProxy.instance.getMonsterVOByID(this.data.res_id);
		this.GetTText("Panel/nameTxt").text = LM.getText("com@attack:", monsterVOByID.name);
		int num;
		// Fills the four award slots render1 to render4 from the first four entries of awardIcons.
		for (num = 0; num < 4; num++)
		{
			this.GetTImage("Panel/mask/content/list/render" + (num + 1) + "/icon").sprite = TResources.loadSprite(monsterVOByID.awardIcons[num], "png");
		}
		this.GetTText("Panel/mask/content/posTxt").text = PositionUtil.getStr(this.data.position);
		this.GetTText("Panel/mask/content/infoPanel/nameTxt1").text = TInstanceWithEventDispatcher<HeroService>.GetInstance.heroInfo.hero_name;
		this.GetTText("Panel/mask/content/infoPanel/lvTxt1").text = LM.getText("com@buildLv", TInstanceWithEventDispatcher<HeroService>.GetInstance.heroInfo.hero_level.ToString());
		this.GetTText("Panel/mask/content/infoPanel/nameTxt2").text = monsterVOByID.name;
		this.GetTText("Panel/mask/content/infoPanel/lvTxt2").text = LM.getText("com@buildLv", monsterVOByID.level.ToString());
		this.GetTImage("Panel/mask/content/infoPanel/icon1").sprite = TResources.loadSprite("icon/hero/head/" + TInstanceWithEventDispatcher<HeroService>.GetInstance.heroInfo.hero_id, "png");
		this.GetTImage("Panel/mask/content/infoPanel/icon2").sprite = TResources.loadSprite(monsterVOByID.icon, "png");
		// Fraction of hp left; for example, 300 of 1200 gives 0.25.
		this.GetTSlider("Panel/mask/content/infoPanel/icon2/TProgressBar").value = (float)this.data.lefthp * 1f / (float)monsterVOByID.hp;
		// Percent with two decimals, with ".00" removed: 300 of 1200 shows "25%", while 1 of 3
		// shows "33.33%".
		string text = ((float)this.data.lefthp * 1f / (float)monsterVOByID.hp * 100f).ToString("0.00");
		text = text.Replace(".00", string.Empty);
		this.GetTText("Panel/mask/content/infoPanel/icon2/lifeTxt").text = text + "%";
		this.GetTText("Panel/mask/content/btns/atkBtn1/Text").text = LM.getText("com@useHeroToAttackOne", new object[]
		{
			TInstanceWithEventDispatcher<HeroService>.GetInstance.heroInfo.hero_name
		});
		this.GetTUI<PosBtn>("Panel/PosBtn").pos = this.data.position;
	}

	private float marchTime
	{
		get
		{
			// The total march-speed buff is divided by 10000 before it is passed to the hero march
			// time calculation.
			float num = CalBuffUtil.getMartchSpeedTotalBuff(true) / 10000f;
			return (float)WorldDistance.getRealMarchTimeForHero(LoginService.Instance.userPosition, this.data.position, num);
		}
	}

	private IEnumerator updateEnergyAndLeftTime()
	{
		while (true)
		{
			// Until login data exists, the loop skips the update but still wakes every second.
			if (LoginService.hasInstance && LoginService.Instance.loginInfo != null)
			{
				base.transform.Find("Panel/mask/content/infoPanel/TProgressBar").GetComponent<Slider>().value = (float)TInstanceWithEventDispatcher<HeroService>.GetInstance.heroInfo.energy * 1f / (float)LoginService.Instance.loginInfo.home_user_data.hero_change_info.hero_energy_max;
				base.transform.Find("Panel/mask/content/infoPanel/energyTxt").GetComponent<Text>().text = TInstanceWithEventDispatcher<HeroService>.GetInstance.heroInfo.energy + "/" + LoginService.Instance.loginInfo.home_user_data.hero_change_info.hero_energy_max;
				// Seconds until the monster disappears, held at 0 once that time has passed.
				int leftTime = (int)this.data.dispear_time - LoginService.Instance.serverTime;
				if (leftTime < 0)
				{
					leftTime = 0;
				}
				this.GetTText("Panel/mask/content/infoPanel/leftTimeInfo/leftTimeTxt").text = LM.getText("com@leftTime:", DateUtil.getTimeStr(leftTime));
				this.refreshEnergy();
			}
			yield return new WaitForSeconds(1f);
		}
	}

	private void refreshEnergy()
	{
		MonsterVO monsterVOByID = MonsterProxy.instance.getMonsterVOByID(this.data.res_id);
		// Energy cost = needPower × 10000 / (10000 + total of buff 38), truncated to an int; for
		// example, needPower 10 with a buff of 5000 gives 100000 / 15000 = 6.67, shown as 6.
		float num = monsterVOByID.needPower * 10000f;
		int num2 = 10000;
		List<int> list = new List<int>();
		list.Add(38);
		int num3 = (int)(num / (num2 + CalBuffUtil.getTotalBuff(list, null, false)));
		this.GetTText("Panel/mask/content/btns/atkBtn1/energyTxt").text = num3.ToString();
		this.GetTText("Panel/mask/content/btns/atkBtn1/timeTxt").text = LM.getText("com@time:", DateUtil.getTimeStr((int)this.marchTime));
		// True when the user's position and the monster are in the same kingdom (equal k).
		bool flag = LoginService.Instance.userPosition.k == this.data.position.k;
		base.transform.Find("Panel/mask/content/btns/noHeroTxt").gameObject.SetActive(TInstanceWithEventDispatcher<HeroService>.GetInstance.heroInfo == null || TInstanceWithEventDispatcher<HeroService>.GetInstance.heroInfo.status != 0);
		base.transform.Find("Panel/mask/content/btns/noEnergyTxt").gameObject.SetActive(TInstanceWithEventDispatcher<HeroService>.GetInstance.heroInfo.energy < num3 && TInstanceWithEventDispatcher<HeroService>.GetInstance.heroInfo.status == 0);
		// The attack button accepts clicks only when the hero has enough energy and is in the same
		// kingdom.
		bool flag2 = (TInstanceWithEventDispatcher<HeroService>.GetInstance.heroInfo.energy >= num3) ? flag : false;
		base.transform.Find("Panel/mask/content/btns/atkBtn1").GetComponent<Button>().interactable = flag2;
		// The attack button is shown only when a hero exists with status 0.
		bool flag3 = TInstanceWithEventDispatcher<HeroService>.GetInstance.heroInfo != null && TInstanceWithEventDispatcher<HeroService>.GetInstance.heroInfo.status == 0;
		base.transform.Find("Panel/mask/content/btns/atkBtn1").gameObject.SetActive(flag3);
	}

	public void addEnergy()
	{
		// At or above maximum energy, an alert is shown instead of the energy popup.
		if (TInstanceWithEventDispatcher<HeroService>.GetInstance.heroInfo.energy >= LoginService.Instance.loginInfo.home_user_data.hero_change_info.hero_energy_max)
		{
			Alert.Show(null, LM.getText("com@energyFull"), null, string.Empty);
			return;
		}
		AddHeroEnergyOrExpView addHeroEnergyOrExpView = AddHeroEnergyOrExpView.create();
		addHeroEnergyOrExpView.type = HeroEnergyOrExpType.ENERGY;
		// Links the energy popup back to this view through its PreView component.
		addHeroEnergyOrExpView.GetComponent<PreView>().preView = base.gameObject;
	}

	public void close()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}

	public void onInfo()
	{
		MonsterVO data = MonsterProxy.instance.getMonsterVOByID(this.data.res_id);
		MonsterInfoView monsterInfoView = MonsterInfoView.create();
		monsterInfoView.data = data;
	}

	public void research()
	{
		this.close();
		HeroSkillTreeView.create();
	}

	public void atk1()
	{
		this.toAtk(12);
	}

	private void toAtk(int actionType)
	{
		if (TInstanceWithEventDispatcher<HeroService>.GetInstance.heroInfo == null || TInstanceWithEventDispatcher<HeroService>.GetInstance.heroInfo.status != 0)
		{
			Alert.Show(null, LM.getText("com@heroDisabled"), null, string.Empty);
			this.close();
			return;
		}
		if (!WorldDistance.canMarch(this.marchTime))
		{
			Alert.Show(null, LM.getText("com@toFarToMarch"), null, string.Empty);
			this.close();
			return;
		}
		this._actionType = actionType;
		// While the monster still has time left and the march takes at least that long, the user
		// must confirm first; for example, 60 s left and a 90 s march shows the alert. In every
		// other case the attack goes ahead directly.
		if ((int)this.data.dispear_time > LoginService.Instance.serverTime)
		{
			if (this.marchTime >= (int)this.data.dispear_time - LoginService.Instance.serverTime)
			{
				Alert.Show(LM.getText("com@MFTimeAlert"), new Action<object>(this.confirmAtk), null, null, string.Empty, string.Empty);
			}
			else
			{
				this.confirmAtk(null);
			}
		}
		else
		{
			this.confirmAtk(null);
		}
	}

	private void confirmAtk(object p)
	{
		BattleTroopSession.instance.reason = SendTroopReasoinEnum.MF;
		BattleTroopSession.instance.armyActionType = 12;
		BattleTroopSession.instance.monsterNode = this.data;
		BattleTroopView.create().targetPos = this.data.position;
		// The popup is destroyed after a 0.085 s delay rather than immediately.
		UnityEngine.Object.Destroy(base.gameObject, 0.085f);
	}
}
