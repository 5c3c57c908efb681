/*
 * Renders one mass entry in the mass list. Start covers the entry with a mask and a loading
 * indicator, then requests user info for the target and the creator. Once both have arrived
 * through the user-info event, the entry unmasks and raises the inherited refresh flag.
 * refreshView fills the texts and starts a once-per-second ticker that shows either the gathering
 * countdown or the march progress.
 */
using UnityEngine;
using System.Collections;
using data;
using UnityEngine.UI;
using System.Collections.Generic;

public class MassListRender : ARender {

	public Sprite atkSprite;
	public Sprite defSprite;

	GameObject _loading;
	UserSimpleInfo _targetUserInfo;
	UserSimpleInfo _createUserInfo;

	void Start() {
		transform.Find("mask").gameObject.SetActive(true);

		_loading = ViewLoadingView.show(transform);

		AllianceCreateAndJoinService.instance.addEventListener("ON_GET_USER_SIMPLE_INFO", onGotUserInfo);

		UnionAttack vo = data as UnionAttack;
		AllianceCreateAndJoinService.instance.reqUserSimpleInfo(new List<int>{vo.attack_user, vo.create_user});
	}

	bool isAtkMass {
		get {
			UnionAttack vo = data as UnionAttack;
			return LoginService.Instance.loginInfo.union_data.user_list.Find(p => p.user_id == vo.create_user) != null;
		}
	}

	void OnDestroy() {
		AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO", onGotUserInfo);
		
	}

	void onGotUserInfo(TEvent e) {

		UnionAttack vo = data as UnionAttack;

		List<UserSimpleInfo> dp = e.data as List<UserSimpleInfo>;
		// The event may carry other users, and the two needed ones may arrive in separate events.
		// Entries matching neither are ignored, and earlier matches are kept.
		for (int i = 0; i < dp.Count; i++) {
			if (dp[i].uin == vo.attack_user) {
				_targetUserInfo = dp [i];
			}
			else if (dp [i].uin == vo.create_user) {
				_createUserInfo = dp [i];
			}
		}
		if (_targetUserInfo != null && _createUserInfo != null) {
			_needRefreshView = true;
			if (_loading != null) {
				Destroy(_loading);
				_loading = null;
			}
			transform.Find("mask").gameObject.SetActive(false);
		}
	}

	protected override void refreshView () {

		UnionAttack vo = data as UnionAttack;

		this.GetTText("topInfo/cityTxt").text = LM.getText("com@city:", _targetUserInfo == null ? string.Empty : _targetUserInfo.city_name);

		// Always the attack icon here, whatever the mass type.
		this.GetTImage("topInfo/massNum/Image").sprite = atkSprite;
	

		UserInfoWithVIPAndRank statter = transform.Find("starter").GetComponent<UserInfoWithVIPAndRank>();
		statter.data = _createUserInfo;

		UserInfoWithVIPAndRank target = transform.Find("topInfo/targetInfo").GetComponent<UserInfoWithVIPAndRank>();
		target.data = _targetUserInfo;

		// N0 adds group separators for the current culture, for example 12000 as 12,000 where the
		// separator is a comma.
		this.GetTText("topInfo/massNum/Text").text = LM.getText("com@troop:", massedNum.ToString("N0") + "/" + vo.max_army.ToString("N0"));

		// For a map-center target, the city text is cleared and the target panel gets a new
		// UserSimpleInfo that holds only the kingdom's miracle name.
		if (BattleService.Instance.getIsMapCenterPos(vo.attack_pos)) {
			this.GetTText("topInfo/cityTxt").text = string.Empty;
			UserSimpleInfo targetInfo = new UserSimpleInfo();
			targetInfo.name = KingdomProxy.instance.getKingdomVOByID(vo.attack_pos.k).miracleName;
			transform.Find("topInfo/targetInfo").GetComponent<UserInfoWithVIPAndRank>().data = targetInfo;
		}

		// Stops the previous ticker, so repeated refreshes keep just one running.
		if (_cor != null) {
			StopCoroutine(_cor);
		}

		_cor = StartCoroutine(tick());
	}

	Coroutine _cor;
	IEnumerator tick() {
		while (true) {
			if (isSetOut) {
				updateMarch();
			}
			else {
				updateTime();
			}
			yield return new WaitForSeconds(1f);
		}
	}

	bool isSetOut {
		get {
			UnionAttack vo = data as UnionAttack;
			return vo.main_army.progress_info.begin != 0;
		}
	}

	void updateTime() {

		UnionAttack vo = data as UnionAttack;
		
		// Duration minus the time since start; 0 is shown once past, and the slider is capped at
		// 1.
		int leftTime = vo.duration - (LoginService.Instance.serverTime - (int)vo.start_time);

		this.GetTText("topInfo/massTime/Text").text = LM.getText ("com@masscd");
		
		this.GetTText("topInfo/massTime/timeTxt").text = DateUtil.getTimeStr(Mathf.Max(0, leftTime));
		
		this.GetTUI<Slider>("topInfo/massTime/TProgressBar").value = Mathf.Min(1f, 1 - leftTime * 1f/ vo.duration);
	}

	void updateMarch() {
		UnionAttack vo = data as UnionAttack;
		if (!isSetOut) {
			return;
		}

		int leftTime = ProgressUpdateManager.getLeftTime(vo.main_army.progress_info);

		this.GetTText ("topInfo/massTime/Text").text = LM.getText ("com@isMarching");
		this.GetTUI<Slider>("topInfo/massTime/TProgressBar").value = Mathf.Min(1f, ProgressUpdateManager.getProgress(vo.main_army.progress_info));

		this.GetTText("topInfo/massTime/timeTxt").text = DateUtil.getTimeStr(Mathf.Max(0, leftTime));
		
	}

	int massedNum {
		get {
			int massedNum = 0;
			UnionAttack vo = data as UnionAttack;
			vo.add_army.ForEach(delegate(UnionArmy obj) {
				obj.army_list.ForEach(p => massedNum += p.soldier_num);
			});
			if (isAtkMass) {
				vo.main_army.army_list.ForEach(p => massedNum += p.soldier_num);
			}
			return massedNum;
		}
	}

	public override void onClickRender () {
		// Clicks before both user infos arrive do nothing, so the detail view never opens without
		// them.
		if (_targetUserInfo == null || _createUserInfo == null) {
			return;
		}

		UnionAttack vo = data as UnionAttack;
		MassDetailView view = MassDetailView.create();
		// The data setter only flags a rebuild, so the user infos assigned after it are in place
		// when the detail view renders in its next Update. This list's root object is recorded as
		// the detail view's preView.
		view.GetComponent<MassDetailView>().data = vo;
		view.GetComponent<MassDetailView>().createrUserInfo = _createUserInfo;
		view.GetComponent<MassDetailView>().targetUserInfo = _targetUserInfo;
		view.GetComponent<PreView>().preView = transform.root.gameObject;
	}
}
