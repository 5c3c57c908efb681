/*
 * Shows one alliance mass: its starter and target, the gathered troop count, a slot list of armies
 * and a once-per-second countdown. Setting data also stores the mass in the mass session and flags
 * a rebuild, which Update performs on the next frame. Because of that, user infos assigned in the
 * same frame are used. Update notices for the same creator either replace the data or close the
 * view, and leaving the alliance closes it too.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using data;

public class MassDetailView : MonoBehaviour {

	public Sprite atkSprite;
	public Sprite defSprite;

	[HideInInspector]
	public UserSimpleInfo createrUserInfo; 
	[HideInInspector]
	public UserSimpleInfo targetUserInfo; 

	UnionAttack _data;

	bool _invalidate;

	public static MassDetailView create() {
		GameObject resource = Resources.Load<GameObject>("ui/mass/MassDetailView");
		GameObject go = Instantiate(resource) as GameObject;
		return go.GetComponent<MassDetailView>();
	}

	/// <summary>
	/// Forwards to the first MassedRender among the children and does nothing when there is none.
	/// </summary>
	public void onJoin() {
		MassedRender render = gameObject.GetComponentInChildren<MassedRender>();
		if (render != null) {
			render.onJoin();
		}
	}

	void Start () {
		MassService.instance.addEventListener("ON_MASS_UPDATE", onMassUpdate);
		AllianceCreateAndJoinService.instance.addEventListener("ON_LEAVE_ALLIANCE", onLeaveAlliance);
	}

	void onLeaveAlliance(TEvent e) {
		Destroy(gameObject);
	}

	void OnDestroy() {
		MassService.instance.removeEventListener("ON_MASS_UPDATE", onMassUpdate);

		AllianceCreateAndJoinService.instance.removeEventListener("ON_LEAVE_ALLIANCE", onLeaveAlliance);
	}

	void onMassUpdate (TEvent e) {
		CmdRspNoticeUnionFight noticeData = e.data as CmdRspNoticeUnionFight;

		// Type 1 replaces the shown mass when it has the same creator. Any other type for that
		// creator closes the view, after marking PreView.isBack.
		if (noticeData.type == 1) {
			if (noticeData.union_fight_info.create_user == data.create_user) {
				data = noticeData.union_fight_info;
			}
		}
		else {
			if (noticeData.union_fight_info.create_user == data.create_user) {
				GetComponent<PreView>().isBack = true;
				Destroy(gameObject);
			}
		}


	}

	public UnionAttack data {
		get {
			return _data;
		}
		set {
			_data = value;
			MassSession.instance.massInfo = _data;
			_invalidate = true;
		}
	}

	void Update() {
		if (_invalidate) {
			refreshView();
		}
	}

	bool isSetOut {
		get {
			UnionAttack vo = data;
			// A mass counts as marching once its main army's progress has a nonzero begin value.
			return vo.main_army.progress_info.begin != 0;
		}
	}

	bool isAtkMass {
		get {
			UnionAttack vo = data;
			// An attack mass is one whose creator is in the local player's alliance; this picks
			// the icon, the title and the slot layout.
			return LoginService.Instance.loginInfo.union_data.user_list.Find(p => p.user_id == vo.create_user) != null;
		}
	}

	Coroutine _cor;
	void refreshView() {
		_invalidate = false;

		UserInfoWithVIPAndRank statter = transform.Find("top/starter").GetComponent<UserInfoWithVIPAndRank>();
		statter.data = createrUserInfo;

		UserInfoWithVIPAndRank target = transform.Find("top/topInfo/Panel").GetComponent<UserInfoWithVIPAndRank>();
		target.data = targetUserInfo;

		Position pos = BattleService.Instance.getMapCenterPos();
		// When the target is the map center, the kingdom's miracle name replaces the city name.
		if (data.attack_pos.x == pos.x && data.attack_pos.y == pos.y) {

			this.GetTText("top/topInfo/cityTxt").text = LM.getText("com@targetWithParam:", KingdomProxy.instance.getKingdomVOByID(data.attack_pos.k).miracleName);
		}
		else {
			this.GetTText("top/topInfo/cityTxt").text = LM.getText("com@city:", targetUserInfo.city_name);
		}

		this.GetTImage("top/topInfo/massNum/Image").sprite = isAtkMass ? atkSprite : defSprite;
		this.GetTText("top/topInfo/massNum/troopTxt").text = massedNum + "/" + data.max_army;

		// An attack mass puts the main army first. Then come max_user - 1 slots: joined armies,
		// then empty placeholders unless an attack has set out. A null is added last while an
		// attack mass is still gathering. Example: max_user 5 with two joined armies in a
		// gathering attack gives main, 2 armies, 2 placeholders and null, 6 entries.
		List<UnionArmy> dp = new List<UnionArmy>();
		if (data.main_army != null && isAtkMass) {
			dp.Add (data.main_army);
		}
		for (int i = 0; i < data.max_user - 1; i++) {
			if (i < data.add_army.Count) {
				dp.Add (data.add_army [i]);
			}
			else {
				if (!isSetOut || !isAtkMass) {
					dp.Add (new UnionArmy());
				}
			}
		}
		if (!isSetOut && isAtkMass) {
			dp.Add (null);
		}
		transform.Find("mask/list").GetComponent<SimpleVList>().dataProvider = DataProviderUtil.getDataProvier(dp);
		
		// Stops the previous ticker, so each rebuild leaves only one running.
		if (_cor != null) {
			StopCoroutine(_cor);
		}
		_cor = StartCoroutine(tick());

		transform.Find("ViewTopUI/nameTxt").GetComponent<Text>().text = isAtkMass ? LM.getText("com@warmass") : LM.getText("com@warmassdefence");
	}

	IEnumerator tick() {
		while (true) {
			if (isSetOut) {
				updateMarchProress();
			}
			else {
				updateTime();
			}
			yield return new WaitForSeconds(1f);
		}
	}

	void updateTime() {

		UnionAttack vo = data;

		// Remaining gather time in server seconds. Example: duration 300, start 1000 and server
		// time 1120 give 180, and the slider shows 1 - 180/300 = 0.4. Past the end, the text shows
		// 0 and the slider stays at 1.
		int leftTime = vo.duration - (LoginService.Instance.serverTime - (int)vo.start_time);
		
		this.GetTText("top/topInfo/massTime/timeTxt").text = DateUtil.getTimeStr(Mathf.Max(0, leftTime));
		
		this.GetTUI<Slider>("top/topInfo/massTime/TProgressBar").value = Mathf.Min(1f, 1 - leftTime * 1f/ vo.duration);
		this.GetTButton("top/topInfo/btns/supportBtn").interactable = !isSetOut || !isAtkMass;
		this.GetTText ("top/topInfo/massTime/Text").text = LM.getText ("com@masscd");
	}

	void updateMarchProress() {

		UnionAttack vo = data;

		this.GetTText("top/topInfo/massTime/timeTxt").text = DateUtil.getTimeStr(ProgressUpdateManager.getLeftTime(vo.main_army.progress_info));
		
		
		this.GetTUI<Slider>("top/topInfo/massTime/TProgressBar").value = Mathf.Min(1f, ProgressUpdateManager.getProgress(vo.main_army.progress_info));
		this.GetTButton("top/topInfo/btns/supportBtn").interactable = !isSetOut || !isAtkMass;
		this.GetTText ("top/topInfo/massTime/Text").text = LM.getText ("com@isMarching");
	}

	int massedNum {
		get {
			// Sums soldier_num over every joined army, and over the main army only for an attack
			// mass.
			int massedNum = 0;
			UnionAttack vo = data;
			vo.add_army.ForEach(delegate(UnionArmy obj) {
				obj.army_list.ForEach(p => massedNum += p.soldier_num);
			});
			if (isAtkMass) {
				vo.main_army.army_list.ForEach(p => massedNum += p.soldier_num);
			}
			return massedNum;
		}
	}

	public void go() {

		UnionAttack vo = data;
		new MoveToTileCommand().excute(vo.attack_pos);
		Destroy(transform.root.gameObject);
	}

	public void checkArmy() {

		UnionAttack vo = data;

		ProgressInfo progressInfo = vo.main_army.progress_info;
		// Only a marching mass has an army to follow. Its progress param becomes the army index
		// before the battle scene loads.
		if (progressInfo.begin != 0) {
			MoveToTile.armyIndex = progressInfo.param;
			Application.LoadLevel("BattleScene");
		}
	}
}
