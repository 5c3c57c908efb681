/*
 * Renders one slot of a mass's army list. Null data shows an unlock button and uin 0 shows a join
 * button. Any other value is a joined army, shown with its owner, soldier total, foldable troop
 * list and march progress. The current mass is read from MassSession.instance.massInfo, which must
 * be set before these render. The progress bar's finish callback is attached in OnEnable and
 * cleared in OnDisable, so the done marker refreshes when a march completes.
 */
using System.Collections.Generic;
using data;
using UnityEngine;
using DG.Tweening;

public class MassedRender : ARender
{
	protected override void refreshView ()
	{
		// The displayed order is 1-based.
		GetTText("top/orderTxt").text = (renderOrder + 1).ToString ();
		transform.Find ("list").GetComponent<SwitchVisible> ().setVisible (false);
		var uaData = this.data as UnionArmy;
		// Both buttons are hidden first and only the one matching the data is shown again, so a
		// refresh with different data does not keep the earlier button.
		GetTButton("top/unlockBtn").gameObject.SetActive(false);
		if(uaData == null)
		{
			GetTButton("top/unlockBtn").gameObject.SetActive(true);
			return;
		}
		
		GetTButton("top/joinBtn").gameObject.SetActive(false);
		if(uaData.uin == 0)
		{
			GetTButton("top/joinBtn").gameObject.SetActive(true);
			return;
		}
		
		GetTText("top/supportTxt").text = LM.getText("com@haveSupport", massedNum);
		GetTText("top/orderTxt").text = (renderOrder + 1).ToString ();
		var starterInfo = AllianceCreateAndJoinService.instance.getUserSimpleInfoByID(uaData.uin, true);
		transform.Find("top/starter").GetComponent<UserInfoWithVIPAndRank>().data = starterInfo;
		transform.Find("list").GetComponent<SimpleVList>().dataProvider = DataProviderUtil.getDataProvier(armyList);

		// The creator's own entry gets no progress data, and refreshDoneTxt marks it done at once.
		if(uaData.uin == MassSession.instance.massInfo.create_user)
		{
			transform.Find("top/ShortProgressBar").GetComponent<ShortProgressBar>().data = null;
		}
		else
		{
			transform.Find("top/ShortProgressBar").GetComponent<ShortProgressBar>().data = uaData.progress_info;
		}
		refreshDoneTxt();
		
	}
	
	void Start()
	{
		refreshView ();
		_needRefreshView = false;
	}
	
	void OnEnable()
	{
		transform.Find("list").GetComponent<SwitchVisible>().setVisible(false);
		transform.Find("top/ShortProgressBar").GetComponent<ShortProgressBar>().onProgressFinish = onMassed;
	}
	
	void OnDisable()
	{
		transform.Find("top/ShortProgressBar").GetComponent<ShortProgressBar>().onProgressFinish = null;
	}
	
	void onMassed()
	{
		refreshDoneTxt();
	}
	
	void refreshDoneTxt()
	{
		var uaData = this.data as UnionArmy;
		if(uaData.uin == MassSession.instance.massInfo.create_user)
		{
			transform.Find("top/doneTxt").gameObject.SetActive(true);
		}
		else
		{
			// Any other army counts as done once its progress reaches 1.
			transform.Find("top/doneTxt").gameObject.SetActive(ProgressUpdateManager.getProgress(uaData.progress_info) >= 1);
		}
	}
	
	public void onAcc()
	{
		var e = new QuickBuyData();
		var m = this.data as UnionArmy;
		e.pProgressInfo = m.progress_info;
		new QuickBuyCommand().excute(e);
		transform.Find("top/ShortProgressBar/accBtn").gameObject.AddComponent<DisableButton>();
	}
	
	public void onFold()
	{
		// A list that is hidden and has no data yet is left alone; otherwise its visibility is
		// toggled.
		if(!GetTUI<SwitchVisible>("list").isVisible && transform.Find("list").GetComponent<SimpleVList>().dataProvider == null)
			return;
		
		GetTUI<SwitchVisible>("list").switchVisble();
	}
	
	/// <summary>
	/// Joining is refused when the user created the mass, is its target, or already has an army in
	/// it. When buff 1 is active, the user is asked to confirm before continuing.
	/// </summary>
	public void onJoin()
	{
		if(MassSession.instance.massInfo.create_user == LoginService.Instance.userID)
		{
			Alert.Show(null, LM.getText("com@CannotMassSelf"), null, string.Empty);
			return;
		}
		
		if(MassSession.instance.massInfo.attack_user == LoginService.Instance.userID)
		{
			Alert.Show(null, LM.getText("com@CannotMassSelf"), null, string.Empty);
			return;
		}
		
		if(MassSession.instance.massInfo.add_army.Find((UnionArmy p)=>{ return p.uin == LoginService.Instance.userID;})!=null)
		{
			Alert.Show(null, LM.getText("com@CannotMassAgain"), null, string.Empty);
			return;
		}
		
		if(TInstanceWithEventDispatcher<BuffService>.GetInstance.GetBuffAdvancedVOByID(1).bIsActive)
		{
			Alert.Show(LM.getText("com@atkEndPeachBuff"), confirmJoin, null, null);
		}
		else
		{
			confirmJoin(null);
		}
	}
	
	/// <summary>
	/// Opens the troop view with the reason set for the mass's side and with the limit set to the
	/// mass's remaining soldier capacity. The march targets move_pos and attack_user.
	/// </summary>
	void confirmJoin(object param)
	{
		BattleTroopSession.instance.reason = isAtkMass ? SendTroopReasoinEnum.MassAtk : SendTroopReasoinEnum.MassDefend;
		BattleTroopSession.instance.reinforceMaxNum = MassSession.instance.CDCLeftArmyNum;
		var view = BattleTroopView.create();
		view.GetComponent<PreView>().preView = transform.root.gameObject;
		
			view.targetPos = MassSession.instance.massInfo.move_pos;
			view.targetUserID = MassSession.instance.massInfo.attack_user;
	}
	
	public void onUnlock()
	{
		var view = UnlockMassFieldView.create();
		view.GetComponent<PreView>().preView = transform.root.gameObject;
	} 
	
	/// <summary>
	/// Uses the same union-member test as MassSession, but massInfo must be non-null here.
	/// </summary>
	bool isAtkMass
	{
		get
		{
			var vo = MassSession.instance.massInfo;
			return LoginService.Instance.loginInfo.union_data.user_list.Find((DBUnionUser p)=>{return p.user_id == vo.create_user;}) != null;
		}
	}
	
	List<ArmyDesc> armyList
	{
		get
		{
			var ua = this.data as UnionArmy;
			return ua.army_list;
		}
	}
	
	/// <summary>
	/// Soldier total for this slot's army only, shown in supportTxt.
	/// </summary>
	public int massedNum
	{
		get
		{
			var ua = this.data as UnionArmy;
			int num = 0;
			ua.army_list.ForEach((ArmyDesc p)=>{
				num += p.soldier_num;
			});
			return num;
		}
	}
}
