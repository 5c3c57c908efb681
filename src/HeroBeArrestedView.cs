/*
 * Shows the player's captured hero: its level, experience bar, portrait, the captor's name, the
 * prison coordinates and a countdown. Start reads the hero record from login data, registers three
 * event listeners, asks HeroService for the captor's details and schedules refreshView. When the
 * response event arrives, assigning otherSideInfo schedules another refresh. refreshView restarts
 * a coroutine that redraws the countdown once per second. The view destroys itself on KILL_HERO or
 * RELEASE_HERO and after either travel action, and OnDestroy removes all three listeners.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;
using UnityEngine.UI;
using data;

// 俘虏
public class HeroBeArrestedView : MonoBehaviour {
	private DBHeroInfo data;
	private Coroutine coroutine;
	/// <summary>
	/// Holds the value returned by the request for the captor's details; refreshView leaves the
	/// hero panels unfilled while it is 0.
	/// </summary>
	private uint requint;	
	private Text cdTxt;
	private Slider cdSlider;


	public HeroBeArrestedView(){
	}

	private CmdRspHeroInfo _otherSideInfo;

	/// <summary>
	/// Each assignment cancels any pending refreshView and schedules one 0.015 s later, so several
	/// assignments in quick succession lead to a single redraw.
	/// </summary>
	private CmdRspHeroInfo otherSideInfo{
		get{
			return _otherSideInfo;
		}
		set{
			_otherSideInfo=value;
			CancelInvoke ("refreshView");
			Invoke ("refreshView",0.015f);
		}
	}

	public static HeroBeArrestedView create(){
		GameObject prefab = Resources.Load<GameObject> ("ui/heroAndEquipment/HeroBeArrestedView");
		GameObject go = Instantiate(prefab) as GameObject;
		return go.GetComponent<HeroBeArrestedView> ();
	}

	// Use this for initialization
	void Start(){
		data = LoginService.Instance.loginInfo.home_user_data.hero_info;

		// The handler only stores the response payload; the otherSideInfo setter then schedules
		// the redraw.
		TInstanceWithEventDispatcher<HeroService>.GetInstance.AddEventListener ("RSP_CMD_RSP_HERO_INFO_SUCCESS", reqOtherSideHeroInfo);
		requint = TInstanceWithEventDispatcher<HeroService>.GetInstance.reqHeroPropertyOrPlayerDetails (LoginService.Instance.loginInfo.home_user_data.hero_info.prison_user);

		LM.setText (this.GetTUI<Text> ("ViewTopUI/nameTxt"), "com@heroData");
		cdTxt = this.GetTUI<Text> ("Panel/bottomPanel/countdownPanel/Slider/cdTxt");
		cdSlider = transform.Find ("Panel/bottomPanel/countdownPanel/Slider").GetComponent<Slider> ();
		// refreshView is deferred rather than called directly; cdTxt and cdSlider, which
		// refreshTimeSlider uses, are assigned on the lines above.
		CancelInvoke ("refreshView");
		Invoke ("refreshView", 0.015f);
		transform.Find ("alert").gameObject.SetActive (false);

		TInstanceWithEventDispatcher<HackBaseService>.GetInstance.AddEventListener ("KILL_HERO", beKill);
		TInstanceWithEventDispatcher<HackBaseService>.GetInstance.AddEventListener ("RELEASE_HERO", beRelease);
	}

	/// <summary>
	/// The loop never ends by itself: refreshView stops it when it starts a new one, and
	/// refreshTimeSlider stops it once the time has run out.
	/// </summary>
	IEnumerator updateProgress(){
		while (true) {
			refreshTimeSlider ();
			yield return new WaitForSeconds (1);
		}
	}

	/// <summary>
	/// The coroutine is restarted before the requint check, so the countdown keeps ticking even
	/// when the rest of the panel is left unfilled.
	/// </summary>
	void refreshView(){
		if (coroutine != null) {
			StopCoroutine (coroutine);
		}
		coroutine = StartCoroutine (updateProgress());

		if (requint == 0) {
			return;
		} 
		// Progress within the current level is hero_exp minus that level's totalEXP. For example,
		// hero_exp 1500, totalEXP 1200 and needEXP 600 give 300, shown as "300 / 600" with the
		// slider at 0.5.
		int exp = data.hero_exp-HeroDataProxy.instance.getHeroDataVOByHeroLevel (data.hero_level).totalEXP;
		this.GetTUI<Text> ("Panel/levelPanel/Image/Text").text = data.hero_level.ToString();
		this.GetTUI<Text> ("Panel/namePanel/Text").text = data.hero_name;
		float slider = (float)exp / (float)HeroDataProxy.instance.getHeroDataVOByHeroLevel (data.hero_level).needEXP;
		this.GetTUI<Slider> ("Panel/levelPanel/Slider").value = slider;
		this.GetTUI<Text> ("Panel/levelPanel/Slider/Text").text = exp+" / "+HeroDataProxy.instance.getHeroDataVOByHeroLevel (data.hero_level).needEXP;
		this.GetTUI<Image> ("Panel/heroPanel/ImgPanel").sprite = TResources.loadSprite ("icon/hero/head/"+data.hero_id, "png");

		// The captor's name is written only after the response has arrived; a non-empty union_nick
		// is put before it in parentheses.
		if (otherSideInfo != null) {            
			if (otherSideInfo.union_nick.Length > 0) {
				this.GetTUI<Text> ("Panel/bottomPanel/enemyPanel/Panel_1/Text_2").text = "(" + otherSideInfo.union_nick+")" + otherSideInfo.user_name;
			} else {
				this.GetTUI<Text> ("Panel/bottomPanel/enemyPanel/Panel_1/Text_2").text = otherSideInfo.user_name;
			}
		}

		this.GetTUI<Text> ("Panel/bottomPanel/enemyPanel/Panel_2/Text_2").text = "<K:" + data.prision_pos.k + " X:" + data.prision_pos.x + " Y:" + data.prision_pos.y+">";

		// A base level of 15 or higher shows the kill-time label; lower levels show the
		// release-time label.
		if (LoginService.Instance.loginInfo.home_user_data.base_info.level >= 15) {
			this.GetTUI<Text> ("Panel/bottomPanel/countdownPanel/Slider/nTxt").text = LM.getText ("com@hackBaseKillTime");
		} else {
			this.GetTUI<Text> ("Panel/bottomPanel/countdownPanel/Slider/nTxt").text = LM.getText ("com@hackBaseReleaseTime");
		}
			
		refreshTimeSlider();
	}

	void refreshTimeSlider(){
		// restTime is the number of seconds elapsed since status_time, and the slider shows the
		// elapsed fraction. For example, status_time 1000, status_last_time 600 and serverTime
		// 1300 give 300 / 600 = 0.5. At zero or below, the slider is set to 1 and the coroutine is
		// stopped.
		int restTime = LoginService.Instance.serverTime - (int)data.status_time;
		float slider = (float)restTime / (float)data.status_last_time;
		if (restTime <= 0) {
			if (coroutine != null) {
				StopCoroutine (coroutine);
			}
			cdSlider.value = 1;
		} else {
			cdSlider.value = slider;
		}
		// The time remaining is status_time + status_last_time - serverTime; in the example above,
		// 1000 + 600 - 1300 = 300 seconds. At zero or below, the coroutine is stopped and the text
		// stays at 00:00:00.
		int cd = (int)data.status_time + data.status_last_time;
		int cdtime= cd - LoginService.Instance.serverTime;
		if (cdtime <= 0) {
			if (coroutine != null) {
				StopCoroutine (coroutine);
			}
			cdTxt.text = "00:00:00";
		} else {
			cdTxt.text = DateUtil.getTimeStr (cdtime);	
		}
	}

	void reqOtherSideHeroInfo(TEvent e){
		otherSideInfo = e.data as CmdRspHeroInfo;
	}

	void beKill(TEvent e){
		Destroy (this.gameObject);
	}

	void beRelease(TEvent e){
		Destroy (this.gameObject);
	}

	public void infoBtn(){
		transform.Find("alert").gameObject.SetActive(true);
	}

	public void sendToEnemy(){
		SendMailView.Create ().InitViewWithUserID (data.prison_user, gameObject);
	}

	public void goToSave(){
		// A k of -1 means the prison position cannot be targeted, so an alert is shown instead of
		// opening the troop view.
		if (data.prision_pos.k == -1) {
			Alert.Show (null, LM.getText ("com@cantGoTOSave"));
			return;
		}
		// The shared troop session gets its reason and action type, the new view targets the
		// prison position, and this view then closes.
		BattleTroopView view = BattleTroopView.create ();
		BattleTroopSession.instance.reason = SendTroopReasoinEnum.ARMY_ACTION ;
		BattleTroopSession.instance.armyActionType = 2;
		view.targetPos = data.prision_pos;
		Destroy (this.gameObject);
	}

	public void goToPos(){
		if (data.prision_pos.k == -1) {
			Alert.Show (null, LM.getText ("com@cantGoTO"));
			return;
		}
		MoveToTileCommand cmd = new MoveToTileCommand ();
		cmd.excute (data.prision_pos);
		Destroy (this.gameObject);
	}

	public void offerReward(){
		
	}

	public void alertOKBtn(){
		transform.Find("alert").gameObject.SetActive(false);
	}


	/// <summary>
	/// Removes the same three handlers that Start added, so the service singletons stop calling
	/// into a destroyed view.
	/// </summary>
	void OnDestroy(){
		TInstanceWithEventDispatcher<HackBaseService>.GetInstance.RemoveEventListener ("KILL_HERO", beKill);
		TInstanceWithEventDispatcher<HackBaseService>.GetInstance.RemoveEventListener ("RELEASE_HERO", beRelease);
		TInstanceWithEventDispatcher<HeroService>.GetInstance.RemoveEventListener ("RSP_CMD_RSP_HERO_INFO_SUCCESS", reqOtherSideHeroInfo);
	}

}
