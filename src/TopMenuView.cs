/*
 * Drives the top menu bar: hero portrait and level, VIP level, five resource counts, cash and
 * power score, plus buttons that open related views. Start looks up child components by fixed
 * paths. If login data exists, it then fills the texts, starts a once-per-second refresh of
 * resources and hero tint, plays a slide-in animation, and subscribes to VIP and hero update
 * events, which OnDestroy removes. Values are read from LoginService's login info and from the
 * hero and VIP services. The button handlers do nothing until the tutorial is complete.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using data;

public class TopMenuView
	: MonoBehaviour
{
	static TopMenuView ()
	{
	}

	Image _HeroIcon;
	
	List<Text> _SourceTextList;

	Text _cashText;

	Text 	_lvTxt;

	Text	_powerTxt;

	Text _viplvTxt;
	
	/// <summary>
	/// Starting color of the first resource text, put back on the fourth one when its warning ends.
	/// </summary>
	Color _orgSouceColor;

	/// <summary>
	/// Static, so the slide-in plays once for the whole run rather than once per instance.
	/// </summary>
	private	static bool shown;

	private	Tweener	tween;

	public TopMenuView()
	{
	}
	void Start ()
	{
		_SourceTextList = new List<Text> ();
		
		_HeroIcon = transform.Find ("Panel/head/headIcon").GetComponent<Image>();

		_cashText = transform.Find ("Panel/chargeBtn/Text").GetComponent<Text>();

		_lvTxt = transform.Find("Panel/head/lvTxt").GetComponent<Text>();
		
		_powerTxt = transform.Find ("Panel/powerImg/powerTxt").GetComponent<Text>();
		
		_viplvTxt = transform.Find ("Panel/vipTxt").GetComponent<Text> ();

		// Without login data Start stops here: no refresh loop, no animation, no event listeners,
		// and the resource text list stays empty.
		if (LoginService.Instance.loginInfo == null) {
			return;
		}

		if (LoginService.Instance.loginInfo.home_user_data.vip_info != null) {
			_viplvTxt.text = LoginService.Instance.loginInfo.home_user_data.vip_info.vip_level.ToString ();
		}

		// Resource buttons are numbered 1 to 5, so list index i holds resource i+1, matching the
		// ids updateSource passes to UserResourceUtil.
		for (int i=1; i<=5; ++i) {
			_SourceTextList.Add(transform.Find("Panel/sourcePanel/Button_Resource" + i + "/Text").GetComponent<Text>());
		}

		_orgSouceColor = _SourceTextList[0].color;

		StartCoroutine (tick ());		
		tweenShow();

		TInstanceWithEventDispatcher<VIPService>.GetInstance.AddEventListener("RSP_VIP_INFO_SUCCESS", onVIPInfoUpdate);

		TInstanceWithEventDispatcher<HeroService>.GetInstance.AddEventListener("HERO_INFO_UPDATE", onHeroInfoUpdate);

		// Called once directly so the portrait is set before any hero event arrives.
		onHeroInfoUpdate(null);

		if (!TInstanceWithEventDispatcher<HeroService>.GetInstance.hasHero) {
			ChooseHeroView.create();
		}

		// A pending VIP upgrade notice is shown once, since the flag is cleared after the alert
		// opens. It is skipped for players at level 1.
		if (LoginService.Instance.loginInfo.home_user_data.vip_info != null && LoginService.Instance.loginInfo.home_user_data.vip_info.login_upgrade_flag == 1 && LoginService.Instance.loginInfo.home_user_data.base_info.level > 1) {
			VIPVO vipVO = VIPProxy.instance.getVIPVOByLevel(LoginService.Instance.loginInfo.home_user_data.vip_info.vip_level);
			if (vipVO != null) {
				StrongHoldAlertView.create().initView(vipVO, null);
				LoginService.Instance.loginInfo.home_user_data.vip_info.login_upgrade_flag = 0;
			}
		}
	}

	private void onHeroInfoUpdate(TEvent e) {
		if (LoginService.Instance.loginInfo == null) {
			return;
		}

		// Without a hero, the level text is blanked and the portrait hidden.
		if (!TInstanceWithEventDispatcher<HeroService>.GetInstance.hasHero) {
			_lvTxt.text = string.Empty;

			_HeroIcon.enabled = false;

			return;
		}

		_lvTxt.text = LoginService.Instance.loginInfo.home_user_data.hero_info.hero_level.ToString ();

		// The portrait sprite path is built from the hero id and loaded as png.
		_HeroIcon.sprite = TResources.loadSprite("icon/hero/head/" + LoginService.Instance.loginInfo.home_user_data.hero_info.hero_id, "png");
		
		_HeroIcon.enabled = true;
	}

	private void onVIPInfoUpdate(TEvent e)
	{
		if(LoginService.Instance.loginInfo == null)
		{
			return;
		}
		
		if (LoginService.Instance.loginInfo.home_user_data.vip_info == null) {
			return;
		}

		_viplvTxt.text = LoginService.Instance.loginInfo.home_user_data.vip_info.vip_level.ToString ();
	}
	
	IEnumerator tick ()
	{
		while (true) {
			updateSource ();
			updateHeroIcon ();
			yield return new WaitForSeconds (1f);
		}
	}

	void updateSource ()
	{
		// Returns early when there is no LoginService or no login data.
		if(!LoginService.hasInstance || LoginService.Instance.loginInfo == null)
		{
			return;
		}

		for (int i = 0; i < 5; i++) {
			_SourceTextList[i].text = UserResourceUtil.GetResourceValueForShort(i+1);
		}

		data.CityCount city_count = LoginService.Instance.loginInfo.home_user_data.city_count;
		
		// Resource 4 (list index 3) turns red while its recovery is below upkeep, for example
		// recovery 50 against upkeep 80. Otherwise it goes back to the original color.
		if ((ulong)city_count.source4_recover < city_count.upkeep) {
			_SourceTextList[3].color = Color.red;
		}
		else {
			_SourceTextList[3].color = _orgSouceColor;
		}
		
		// Resource id 6 is shown as cash with group separators, for example 1234567 as 1,234,567
		// in a culture that uses commas.
		_cashText.text = string.Format ("{0:N0}", UserResourceUtil.GetResourceValue (6));

		_powerTxt.text = LoginService.Instance.loginInfo.home_user_data.city_count.city_score.ToString("N0");
	}
	
	void updateHeroIcon ()
	{
		// The tint changes only after a portrait sprite is set. It switches only from exact white
		// or exact gray, so any other color is left alone.
		if (_HeroIcon.sprite == null) {
			return;
		}
		if (TInstanceWithEventDispatcher<HeroService>.GetInstance.isKilledOrSlaved) {
			if(_HeroIcon.color == Color.white) {
				_HeroIcon.color = Color.gray;
			}
		} else {
			if(_HeroIcon.color == Color.gray) {
				_HeroIcon.color = Color.white;
			}
		}
	}

	private void tweenShow()
	{
		// tween belongs to each instance but shown is static, so a later instance returns here
		// before touching its own tween.
		if(shown) {
			return;
		}
		if(tween != null) {
			tween.Kill();
		}
		shown = true;
		RectTransform panel = transform.Find("Panel").GetComponent<RectTransform>();
		Vector3 oldPos = panel.localPosition;
		// The panel is moved up by its own height and then eases back. A panel at y 0 with height
		// 80 starts at y 80 and returns to 0 over 0.5 s with an overshoot.
		panel.localPosition = new Vector3(oldPos.x, oldPos.y + panel.sizeDelta.y, oldPos.z);

		tween = panel.DOLocalMove(oldPos, 0.5f);
		tween.SetEase(Ease.OutBack);
	}

	public void OnHeroBtnClick() {
		if (TutoConfigProxy.instance.isCompleteTuto) {
			
			// Hero status 1 opens the arrested view instead of the property view.
			if (LoginService.Instance.loginInfo.home_user_data.hero_info.status == 1) {
				HeroBeArrestedView.create ();
			} else {
				HeroPropertyView.create ().initView (LoginService.Instance.userID, gameObject);
			}
		}
	}

	/// <summary>
	/// nID is the resource id passed on to the quick-buy command.
	/// </summary>
	public void OnResourceBtnClick(int nID) {
		if (TutoConfigProxy.instance.isCompleteTuto) {
			QuickBuyData quickBuyData = new QuickBuyData();
			quickBuyData.nResourceID = nID;
			new QuickBuyCommand().excute(quickBuyData);
		}
	}

	public void OnPowerBtnClick() {
		if (TutoConfigProxy.instance.isCompleteTuto) {
			PlayerDetailsView.create().initView(LoginService.Instance.userID, LoginService.Instance.loginInfo.home_user_data.base_info.base_k, null);
		}
	}

	public void OnVIPBtnClick() {
		if (TutoConfigProxy.instance.isCompleteTuto) {
			VIPView.create().initView(null);
		}
	}

	public void OnPruchaseBtnClick() {
		if (TutoConfigProxy.instance.isCompleteTuto) {
			new HandleOpenShopCommand().excute();
		}
	}

	void OnDestroy() {
		// Listeners are removed only from services that still have an instance.
		if (TInstanceWithEventDispatcher<VIPService>.HasInstance) {
			TInstanceWithEventDispatcher<VIPService>.GetInstance.RemoveEventListener("RSP_VIP_INFO_SUCCESS", onVIPInfoUpdate);
		}

		if (TInstanceWithEventDispatcher<HeroService>.HasInstance) {
			TInstanceWithEventDispatcher<HeroService>.GetInstance.RemoveEventListener("HERO_INFO_UPDATE", onHeroInfoUpdate);
		}
	}
}
