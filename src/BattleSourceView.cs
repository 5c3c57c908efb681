/*
 * Popup for one resource node. Start fills names, amounts, icons, owner info and drops from the
 * node and its config VO. It shows only the buttons that fit an unowned node, the player's own
 * node or someone else's. Owner details arrive later through an ON_GET_USER_SIMPLE_INFO event. A
 * one-second coroutine recomputes the amount gathered from server time and closes the popup when
 * the tile's occupant changes or gathering completes. Button handlers open a follow-up view and
 * then call onClose, which destroys the popup and stops the coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using data;
using System.Collections.Generic;

public class BattleSourceView : MonoBehaviour
{
	/// <summary>
	/// Must be assigned before Start runs. BattleObjectSource sets it right after instantiating the
	/// prefab.
	/// </summary>
	public MapSouceNode data;
	private Text _numTxt;
	private Slider _bar;
	private Text _proTxt;
	private Image _sourceIcon;
	public BattleSourceVO sourceVO;
	private Coroutine _cor;
	private UserSimpleInfo _userInfo;


	/// <summary>
	/// True for config type 6, which also shows hintTxt and, on the player's own node, the cash
	/// progress bar.
	/// </summary>
	private bool isCashSource {
		get{ return sourceVO.type == 6;}
	}


	private void Start ()
	{
		_bar = transform.Find ("Panel/pro/TProgressBar").GetComponent<Slider> ();
		_proTxt = this.GetTText ("Panel/pro/Text");
		_sourceIcon = this.GetTImage ("Panel/pro/icon");
		_numTxt = transform.Find ("Panel/info/numInfo/numTxt").GetComponent<Text> ();
		
		// Without data, UI references are still cached, but nothing is filled in and no tick
		// coroutine starts.
		if (data == null) {
			return;
		}
		BattleSourceVO vo = BattleSourceConfProxy.instance.getBattleSourceVOByID (data.type);
		
		sourceVO = vo;
		
		
		this.GetTText ("Panel/nameTxt").text = vo.name;
		
		// The N0 format adds group separators, for example 12345 becomes "12,345" in an English
		// culture.
		_numTxt.GetComponent<Text> ().text = string.Format ("{0:N0}", data.leftnum);
		transform.Find ("Panel/info/numInfo/nameTxt").GetComponent<Text> ().text = LM.getText ("com@ResourceNum" + vo.type);
		transform.Find ("Panel/info/numInfo/Image").GetComponent<Image> ().sprite = TResources.loadSprite (vo.icon, "png");
		_sourceIcon.sprite = TResources.loadSprite (vo.icon, "png");
		
		
		// data.id 0 means unowned, and any other value is the occupant's user ID. The owner widget
		// is cleared until the reply arrives.
		if (data.id != 0) {
			transform.Find ("Panel/info/userInfo").GetComponent<UserInfoWithVIPAndRank> ().data = null;
			AllianceCreateAndJoinService.instance.addEventListener ("ON_GET_USER_SIMPLE_INFO", onGetUserInfo);
			AllianceCreateAndJoinService.instance.reqUserSimpleInfo (new List<int> (){data.id});
		} else {
			UserSimpleInfo info = new UserSimpleInfo ();
			info.name = LM.getText ("com@none");
			transform.Find ("Panel/info/userInfo").GetComponent<UserInfoWithVIPAndRank> ().data = info;
		}
		
		
		// Requires a non-zero id, so an unowned node never counts as the player's.
		bool isMyResource = LoginService.Instance.userID == data.id && data.id != 0;
		
		// Unowned shows info and occupy. Another player's node shows file and info, plus spy and
		// attack when that player is not an ally. The player's own node shows spy and recall.
		transform.Find ("Panel/btns/infoAndOccupy").gameObject.SetActive (data.id == 0 && !(isMyResource));
		transform.Find ("Panel/btns/fileAndInfo").gameObject.SetActive (data.id != 0 && !(isMyResource));
		transform.Find ("Panel/btns/spyAndAttack").gameObject.SetActive (data.id != 0 && !AllianceCreateAndJoinService.instance.getIsAllianceMember (data.id) && !(isMyResource));
		
		transform.Find ("Panel/btns/spyAndCallback").gameObject.SetActive (isMyResource);
		transform.Find ("Panel/hintTxt").gameObject.SetActive (vo.type == 6);
		
		transform.Find ("Panel/pro").gameObject.SetActive (isMyResource);
		
		transform.Find ("Panel/cashPro").gameObject.SetActive (isCashSource && isMyResource);
		
		
		
		// Occupy, spy and attack are enabled only inside the player's own kingdom.
		bool canOccupy = LoginService.Instance.userPosition.k == data.position.k;
		this.GetTButton ("Panel/btns/infoAndOccupy/occupyBtn").interactable = canOccupy;
		this.GetTButton ("Panel/btns/spyAndAttack/spyBtn").interactable = canOccupy;
		this.GetTButton ("Panel/btns/spyAndAttack/atkBtn").interactable = canOccupy;
		
		
		
		
		
		this.GetTUI<PosBtn> ("Panel/PosBtn").pos = data.position;
		
		
		refreshDrops (vo);
		
		
		_cor = StartCoroutine (tick ());
	}
	
	
	
	
	private void refreshDrops (BattleSourceVO vo)
	{
		List<DropItemVO> dropList = vo.dropItems;
		
		transform.Find ("Panel/drops").gameObject.SetActive (dropList.Count > 0);
		
		
		// Four drop slots exist, so drops beyond the fourth are not shown.
		for (int i = 0; i < 4; i++) {
			
			Transform dropRender = transform.Find ("Panel/drops/render" + i);
			
			if (i < dropList.Count) {
				
				dropRender.gameObject.SetActive (true);
				dropRender.Find ("icon").GetComponent<Image> ().sprite = TResources.loadSprite (dropList [i].icon, "png");
				dropRender.Find ("Text").GetComponent<Text> ().text = dropList [i].name;
				
			} else {
				dropRender.gameObject.SetActive (false);
			}
		}
		
		
		if (dropList.Count > 0) {
			
			
			
			
			this.GetTText ("Panel/descTxt").text = LM.getText ("com@fromMat:", vo.name);
			
			this.GetTText ("Panel/hintTxt").text = LM.getText ("com@sourceDropDesc:", vo.name, vo.name);
			
			
			
			
			
			transform.Find ("Panel/oTxt").gameObject.SetActive (false);
			
		} else {
			
			transform.Find ("Panel/oTxt").gameObject.SetActive (true);
		}
		
		
	}
	
	
	/// <summary>
	/// The listener is removed even if it was never added, which happens for unowned nodes.
	/// </summary>
	private void OnDestroy ()
	{
		AllianceCreateAndJoinService.instance.removeEventListener ("ON_GET_USER_SIMPLE_INFO", onGetUserInfo);
		
		if (_cor != null) {
			StopCoroutine (_cor);
		}
	}
	
	
	private void onGetUserInfo (TEvent e)
	{
		List<UserSimpleInfo> userList = e.data as List<UserSimpleInfo>;
		
		// Only the first entry of the reply is checked, and a reply for a different user is
		// ignored.
		if (data.id == userList [0].uin) {
			
			_userInfo = userList [0];
			
			transform.Find ("Panel/info/userInfo").GetComponent<UserInfoWithVIPAndRank> ().data = userList [0];
		}
	}
	
	
	private IEnumerator tick ()
	{
		
		// Waits one frame before the first check.
		yield return null;
		
		
		while (true) {
			
			
			if (data == null) {
				
				yield return new WaitForSeconds (1);
				
			} else if (LoginService.Instance.loginInfo == null) {
				
				yield return new WaitForSeconds (1);
				
			} else {
				
				Position pos = data.position;
				
				BattleMapInfoVO mapInfo = BattleService.Instance.getBattleMapInfo (pos.k, pos.x, pos.y);
				
				// Closes when the tile lookup fails or its occupant no longer matches the id this
				// popup opened with.
				if (mapInfo == null || mapInfo.sourceInfo == null || mapInfo.sourceInfo.id != data.id) {
					onClose ();
					yield break;
				}
				
				
				if (data.id == 0) {
					
					yield return new WaitForSeconds (1);
					
				} else {
					
					
					int passedTime = LoginService.Instance.serverTime - data.begintime;
					// The gather rate is per hour. With getspeed 3600 and 90 seconds passed,
					// gotNum is 90 * 3600 / 3600 = 90.
					int gotNum = (int)(passedTime * (data.getspeed * (1.0f) / 3600.0f));
					
					if (gotNum < 0) {
						gotNum = 0;
					}
					
					
					// Floored at zero. With leftnum 1000 and gotNum 90 it shows 910.
					int leftNum = Mathf.Max (0, data.leftnum - gotNum);
					
					
					
					_numTxt.text = string.Format ("{0:N0}", leftNum);
					
					
					
					if (LoginService.Instance.userID == data.id) {
						
						// Fraction of the capacity getnum gathered so far, shown only to the
						// occupant.
						_bar.value = gotNum * 1.0f / data.getnum;
						
						_proTxt.text = LM.getText ("BattleUnitAttributeView@Text_TransportCapacity", string.Format ("{0:N0}", gotNum) + "/" + string.Format ("{0:N0}", data.getnum));
						
					}
					
					
					
					if (isCashSource) {
						
						// Progress within the current unit. With getspeed 720 one unit takes 5
						// seconds, so after 12 seconds round is 2, 2 seconds have passed in it and
						// the bar shows 0.4.
						float secondsPerUnit = 3600.0f / data.getspeed;
						
						int round = (int)((LoginService.Instance.serverTime - data.begintime) * 1.0f / secondsPerUnit);
						
						float roundPassedTime = (LoginService.Instance.serverTime - data.begintime) * 1.0f - round * secondsPerUnit;
						
						
						transform.Find ("Panel/cashPro/TProgressBar").GetComponent<Slider> ().value = roundPassedTime / secondsPerUnit;
					}
					
					
					
					
					
					// Closes once the amount already collected (got) plus the newly gathered
					// amount reaches the capacity getnum.
					if (data.got + gotNum >= data.getnum) {
						onClose ();
						yield break;
					}
					
					
					
					yield return new WaitForSeconds (1);
				}
			}
		}
	}
	
	public void onOccupy ()
	{
		
		// Occupying someone else's node while buff 1 is active first shows an alert, with
		// confirmOccupy as its callback.
		if (data.id != 0 && TInstanceWithEventDispatcher<BuffService>.GetInstance.GetBuffAdvancedVOByID (1).bIsActive) {
			Alert.Show (LM.getText ("com@atkEndPeachBuff"), confirmOccupy);
		} else {
			confirmOccupy ();
		}
	}

	private void confirmOccupy (object param = null)
	{

		// Opens the troop dialog aimed at this node and sets the session up as a resource
		// collection of this config type.
		BattleTroopView view = BattleTroopView.create ();

		BattleTroopSession.instance.reason = SendTroopReasoinEnum.ARMY_ACTION;

		view.targetPos = data.position;

		BattleTroopSession.instance.armyActionType = ArmyActionType.COLLECT_RESOURCE;

		BattleTroopSession.instance.sourceType = sourceVO.type;

		onClose ();
	}
	
	
	public void onBack ()
	{
		
		// Recalls the army recorded in data.armyinst.
		BattleService.Instance.reqCallBack (data.armyinst);
		
		onClose ();
	}
	
	
	public void onUserInfo ()
	{
		
		
		// Before the owner info has arrived, -1 lets the details view look the server up itself.
		PlayerDetailsView.create ().initView (data.id, _userInfo != null ? _userInfo.server : -1, null);
		
		
		onClose ();
	}
	
	
	
	public void onSpy ()
	{
		BattleSpyView view = BattleSpyView.create ();
		
		if (_userInfo != null) {
			view.strName = _userInfo.name;
		} else {
			view.strName = string.Empty;
		}
		
		
		view.pos = data.position;
		
		view.uid = data.id;
		
		onClose ();
	}
	
	
	public void onInfo ()
	{
		BattleSourceVO vo = BattleSourceConfProxy.instance.getBattleSourceVOByID (data.type);
		
		
		// With configured drops it opens the drop detail view, and otherwise it shows a generic
		// alert.
		if (vo.dropItems.Count > 0) {
			MonsterDropDetailView.create ().data = vo;
			onClose ();
		} else {
			Alert.Show (null, LM.getText ("com@occupySourceGridInfoDetail"));
			onClose ();
		}
	}
	
	
	
	public void onClose ()
	{
		// Unity runs Destroy at the end of the frame, so stopping the coroutine afterwards still
		// takes effect.
		Destroy (gameObject);
		if (_cor != null) {
			StopCoroutine (_cor);
		}
		_cor = null;
	}
	
	
}
