/*
 * Shows a popup for one marching army, identified only by armyIndex and re-read from BattleService
 * each time armyData is read. Start hides the popup for 0.3 seconds and starts a tick coroutine
 * that runs once per second. The tick redraws the labels when the army record changes and counts
 * down the remaining march time. While the army's world object exists, refreshView makes the main
 * camera follow it through a FollowTarget component, and OnDestroy removes that component. The
 * popup destroys itself when the army disappears, its status changes or its time runs out, and
 * also after a speed-up or recall.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using data;
using System;
using System.Collections.Generic;
using DG.Tweening;

public class BattleArmyInfoView : MonoBehaviour
{
	public String armyIndex = String.Empty;
	private Text _txt;
	/// <summary>
	/// Set in OnDestroy so that close() skips Destroy once teardown has begun.
	/// </summary>
	private bool _destroyed;
	/// <summary>
	/// Last army record drawn. tick compares it by reference, so a new record object from the
	/// service triggers a redraw.
	/// </summary>
	private ArmyShowInfo _lastData;
	
	public void close(){
		if (_destroyed) {
			return;
		}
		Destroy (gameObject);
	}
	
	void OnDestroy(){
		_destroyed = true;
		if(Camera.main!=null && Camera.main.gameObject.GetComponent<FollowTarget>()!=null)
		{
			GameObject.Destroy(Camera.main.gameObject.GetComponent<FollowTarget>());
		}
	}

	public static BattleArmyInfoView create() {
		GameObject res = Resources.Load<GameObject>("ui/battle/BattleArmyInfoView");
		GameObject obj = Instantiate(res) as GameObject;
		return obj.GetComponent<BattleArmyInfoView>();
	}
	
	public void acc() {
		ArmyShowInfo armyData = this.armyData;
		if (armyData == null) {
			return;
		}
		QuickBuyData quickBuyData = new QuickBuyData();
		//如果是集结，则pProgressInfo的获取方法为MassService.instance.getMassMarchProgresses(false, false).Find(p=>p.param==armyData.index)
		if(armyData.type==ArmyActionType.MASS){
			quickBuyData.pProgressInfo  = MassService.instance.getMassMarchProgresses(false, false).Find(p=>p.param==armyData.index); 
		}else{
			quickBuyData.pProgressInfo = ProgressService.instance.getProgressInfoByArmyIndex(armyData.index);
		}
		new QuickBuyCommand().excute(quickBuyData);
		close();
	}
	
	public void callBack() {
		// This only opens the item prompt and closes the popup. The recall itself is sent from
		// confirmCallback if the player confirms.
		UseSingleItemView.show(352, LM.getText("com@callBack"), confirmCallback);
		close();
	}
	
	private void confirmCallback() {
		ArmyShowInfo armyData = this.armyData;
		if (armyData == null) {
			return;
		}
		//判断是否是集结
		if(armyData.type==ArmyActionType.MASS_MARCH){
			//从RefreshArmyObjectManager中获取对象，这样可以得到对应的坐标，然后使用这群的代码发送撤退信息，如同cancelMassBtn的点击
			var armyObject = GameObject.FindGameObjectWithTag("GlobalWorld").GetComponent<RefreshArmyObjectManager>().getArmyObjectByDex(armyData.index);
			if(armyObject != null) {
			    var pos = GameObject.FindGameObjectWithTag("GlobalWorld").GetComponent<MouseListener>().getPositionByWorldPos(armyObject.transform.position);
				MassService.instance.reqCancelMass(pos);
			}
		}else{
			// Ordinary marches are recalled by instance id, while mass marches are cancelled
			// through their map position in the branch above.
			BattleService.Instance.reqCallBack(armyData.inst_id);
		}


	}

	public void goPlace() {
		ArmyShowInfo armyData = this.armyData;
		if (armyData == null) {
			return;
		}
		new MoveToTileCommand().excute(armyData.target);
	}

	void Start() {
		_txt = transform.Find("Panel/info/timeTxt").GetComponent<Text>();
		StartCoroutine(tick());
		if (GetComponent<CanvasGroup>() == null)
		{
			gameObject.AddComponent<CanvasGroup>();
		}
		// The popup stays invisible and ignores input until showOut runs 0.3 seconds later.
		GetComponent<CanvasGroup>().alpha = 0;
		GetComponent<CanvasGroup>().interactable = false;
		Invoke("showOut", 0.3f);
	}

	private void showOut() {
		GetComponent<CanvasGroup>().alpha = 1;
		GetComponent<CanvasGroup>().interactable = true;
		// If a mouse button is still held when the popup would appear, it closes instead of
		// showing.
		if(Input.GetMouseButton(0)){
			close();
		}
	}
	
	private ArmyShowInfo armyData {
		get {
			return BattleService.Instance.getArmyInfoByIndex(armyIndex);
		}
	}
	
	protected void refreshView(){
		if (!gameObject.activeSelf) {
			return;
		}
		ArmyShowInfo armyData = this.armyData;
		if (armyData == null) {
			Destroy(gameObject);
			return;
		}
		var target = GameObject.FindGameObjectWithTag("GlobalWorld").GetComponent<RefreshArmyObjectManager>().getArmyObjectByDex(armyData.index);
		if(target != null) {
		    FollowTarget follow = Camera.main.gameObject.GetComponent<FollowTarget>();
		    if(follow == null) {
		        follow = Camera.main.gameObject.AddComponent<FollowTarget>();
		    }
		    follow.target = target;
		}
		transform.Find("Panel/info/nameTxt").GetComponent<Text>().text = armyData.name;
		// Recall is hidden for returning marches and for missile or nuke strikes, and the whole
		// button row shows only for the player's own army.
		transform.Find("Panel/btns/backBtn").gameObject.SetActive(!isBackRun && !isMissileOrNuke);
		transform.Find("Panel/btns").gameObject.SetActive(isSelf);
		transform.Find("Panel/info/toLabel").gameObject.SetActive(!isBackRun);
		if (!isBackRun) {
			transform.Find("Panel/info/toTxt").GetComponent<Text>().text = PositionUtil.getStr(armyData.target);

		} else {
			transform.Find("Panel/info/toTxt").GetComponent<Text>().text = LM.getText("com@isBacking");
		}

		this.GetTText("Panel/info/toLabel").text = MartchNameUtil.getName(armyData);
		
		// Speed-up is hidden only for a mass march whose status is still 1; a returning mass march
		// keeps it.
		transform.Find("Panel/btns/accBtn").gameObject.SetActive(armyData.type!=ArmyActionType.MASS_MARCH||isBackRun);
	}

	private bool isMissileOrNuke {
		get {
			ArmyShowInfo armyData = this.armyData;
			if (armyData == null) {
				return false;
			}
			return armyData.type == ArmyActionType.NUKE || armyData.type==ArmyActionType.MISSILE;
		}

		}
	
	protected bool isBackRun {
		get {
			// Any status other than 1 counts as returning.
			return armyData.status != 1;
		}
		
	}
	
	protected bool isSelf {
		get {
			ArmyShowInfo armyData = this.armyData;
			if (armyData == null) {
				return false;
			}
			return LoginService.Instance.userID == armyData.id;
		}
	}
	
	IEnumerator tick(){
		while (true) {
			ArmyShowInfo data = armyData;
			if (data == null) {
				Destroy(gameObject);
				break;
			}
			if (_lastData != data) {
				// A status change between two records closes the popup rather than redrawing it.
				if (_lastData != null && data != null && _lastData.status != data.status) {
					Destroy(gameObject);
					break;
				}
				refreshView();
				_lastData = data;
			}
		
			// Remaining time is total_time minus the time elapsed since begin_time. For example,
			// total_time 120 with serverTime 50 past begin_time leaves 70.
			_txt.text = DateUtil.getTimeStr(data.total_time - (LoginService.Instance.serverTime - data.begin_time));
			// The last value is still written before the popup closes at zero or below.
			if(data.total_time - (LoginService.Instance.serverTime - data.begin_time)<=0){
				Destroy(gameObject);
				break;
			}
			yield return new WaitForSeconds(1f);
		}
	}
}
