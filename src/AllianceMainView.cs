/*
 * Shows the player's alliance summary screen using the alliance data that LoginService holds.
 * Awake caches widget references, subscribes to gift, review and notice events, and lets only
 * members of level 4 or higher edit the notice. InitView sets the return view and raises a dirty
 * flag, so the next Update runs RefreshView once. RefreshView fills the leader, power, member
 * count, flag, name and notice. If the leader's name is not cached, it requests the name and
 * matches the reply by transaction index. Button handlers open child views that return here, and
 * OnDestroy removes every listener this view added.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class AllianceMainView : MonoBehaviour {

   
    private Button m_pProposerBtn;             								
    private Image m_pAllianceFlag;               									
    private NumPanel m_pGiftNumPanel;              									
    private NumPanel m_pReviewPanel;              									
    private RollNoticeBarScript m_pRollText;              			
    private Text m_pAllianceNameText;          									
    private Text m_pCityNameText;              										
    private Text m_pCityPositionText;              
    private Text m_pCityPowerText;             										
    private Text m_pGiftLevelText;             										
    private Text m_pLeaderNameText;            										
    private Text m_pMemberNumText;             										
    private Text m_pPowerText;        
	/// <summary>
	/// Dirty flag for the whole screen. Only InitView sets it and RefreshView clears it, so each
	/// InitView call leads to exactly one rebuild on the next frame.
	/// </summary>
	private bool m_bInvalidate;
	/// <summary>
	/// Transaction index returned by the leader-name request. OnGetUserSimpleInfoSuccess uses it to
	/// ignore replies that belong to other requests on the shared service.
	/// </summary>
	private uint m_uTransDex;

	/// <summary>
	/// Loads the prefab from Resources, instantiates it and returns its component. Callers must
	/// still call InitView, because nothing else sets the dirty flag and the view would stay
	/// unfilled.
	/// </summary>
	public static AllianceMainView Create ()
	{
		GameObject pfb = Resources.Load<GameObject> ("ui/alliance/AllianceMainView");
		GameObject go = Instantiate (pfb) as GameObject;
		return go.GetComponent<AllianceMainView> ();
	}

	public void InitView(GameObject pPreView = null){
        // The PreView component stores which view to return to. The default argument lets callers
        // pass no previous view.
        transform.GetComponent<PreView>().preView = pPreView;
		m_bInvalidate = true;
	}

    /// <summary>
    /// Editor for the alliance notice. Its interactable state also works as a lock while a notice
    /// change request is pending.
    /// </summary>
    InputField inputField;

    void Awake()
    {
        // All paths are fixed to the prefab hierarchy. If a node is renamed, Find returns null and
        // the chained GetComponent call throws.
        m_pAllianceFlag = transform.Find("Panel/Panel_Top/Image_Flag").GetComponent<Image>();
        m_pAllianceNameText = transform.Find("Panel/Panel_Top/Text_Name").GetComponent<Text>();
        m_pCityPowerText = transform.Find("Panel/Panel_Info/Text_PowerValue").GetComponent<Text>();
        m_pGiftLevelText = transform.Find("Panel/Panel_Top/Text_GiftLevel").GetComponent<Text>();
        m_pGiftNumPanel = transform.Find("Panel/Panel_Top/Button_Gift/Panel").GetComponent<NumPanel>();
        m_pReviewPanel = this.GetTUI<NumPanel>("Panel/Panel_Bottom/List/Button_Review/Panel");
        m_pLeaderNameText = transform.Find("Panel/Panel_Info/Text_LeaderName").GetComponent<Text>();
        m_pMemberNumText = transform.Find("Panel/Panel_Info/Text_MemberNum").GetComponent<Text>();
        m_pPowerText = transform.Find("Panel/Panel_Info/Text_PowerValue").GetComponent<Text>();
        m_pProposerBtn = transform.Find("Panel/Panel_Center/Button_Proposer").GetComponent<Button>();
        m_pRollText = transform.Find("Panel/Panel_Top/TextMask").GetComponent<RollNoticeBarScript>();
        inputField = transform.Find("Panel/Panel_Top/TextMask/InputField").GetComponent<InputField>();
        // The three gift events share one handler that re-reads the unopened gift count, so their
        // payloads are never read.
        TInstanceWithEventDispatcher<AllianceGiftService>.GetInstance.AddEventListener("ON_RECEIVE_ALLIANCE_GIFT", this.OnGiftChange);
        TInstanceWithEventDispatcher<AllianceGiftService>.GetInstance.AddEventListener("ON_OPEN_GIFT_SUCCESS", this.OnGiftChange);
        TInstanceWithEventDispatcher<AllianceGiftService>.GetInstance.AddEventListener("ON_CLEAN_GIFT_SUCCESS", this.OnGiftChange);
        AllianceReviewService.GetInstance.addEventListener("ON_REVIEW_NUM_CHANGE", this.OnReviewChange);
        AllianceCreateAndJoinService.instance.addEventListener("ALLIANCE_NOTICE_CHANGE", changeNotice);
        // Looks up the current user's level in the member list. If the user is not listed, the
        // level stays 0 and editing stays off. For example, level 4 or 5 enables the field and
        // level 3 disables it.
        var nUserLevel = 0;
        foreach (var item in LoginService.Instance.loginInfo.union_data.user_list)
        {
            if (item.user_id == LoginService.Instance.userID) {
                nUserLevel = item.user_level;
            }
        }
        if (nUserLevel >= 4)
        {
            inputField.interactable = true;
        }
        else
        {
            inputField.interactable = false;
        }

	}

    /// <summary>
    /// Ignores its event argument, so RefreshView can call it with null to fill the review badge.
    /// </summary>
    private void OnReviewChange(TEvent pTEvent)
    {
        m_pReviewPanel.SetNum(AllianceReviewService.GetInstance.GetUneadReviewNum());
    }

    /// <summary>
    /// Like OnReviewChange, it ignores its argument and reads the current unopened gift count from
    /// the gift service.
    /// </summary>
    private void OnGiftChange(TEvent pEvent)
    {
        m_pGiftNumPanel.SetNum(TInstanceWithEventDispatcher<AllianceGiftService>.GetInstance.GetUnOpenGiftNum());
    }

    

	/// <summary>
	/// Number of pending join requests. It returns 0 when LoginService has no instance or when the
	/// login or union data is null.
	/// </summary>
	private int msgNum
	{
		get{
			int n = 0;
			if(LoginService.hasInstance && LoginService.Instance.loginInfo != null && LoginService.Instance.loginInfo.union_data != null){
				n += LoginService.Instance.loginInfo.union_data.join_id_list.Count;
			}
			return n;
		}
	}

	/// <summary>
	/// Polls the dirty flag once per frame, so several invalidations in one frame cost a single
	/// refresh.
	/// </summary>
	private void Update()
	{
		if(m_bInvalidate){
			RefreshView();
		}
	}

	private void RefreshView(){
		// The flag is cleared first, so an InitView call during this refresh still schedules
		// another pass.
		m_bInvalidate = false;

		data.UserSimpleInfo pInfo = AllianceCreateAndJoinService.instance.getUserSimpleInfoByID(LoginService.Instance.loginInfo.union_data.union_boss,false);
		// A cached leader name is used at once. Otherwise the name is filled later by
		// OnGetUserSimpleInfoSuccess.
		if(pInfo != null) {
				m_pLeaderNameText.text = pInfo.name;
		
		}
		else {
			// The listeners are added before the request is sent, so a reply dispatched during
			// reqUserSimpleInfo still reaches them.
			AllianceCreateAndJoinService.instance.addEventListener("ON_GET_USER_SIMPLE_INFO",this.OnGetUserSimpleInfoSuccess);
			AllianceCreateAndJoinService.instance.addEventListener("ON_GET_USER_SIMPLE_INFO_FAIL",this.OnGetUserSimpleInfoFail);
		
			m_uTransDex = AllianceCreateAndJoinService.instance.reqUserSimpleInfo(new List<int>{LoginService.Instance.loginInfo.union_data.union_boss});
		}
		
		List<data.DBUnionUser> pUserList = LoginService.Instance.loginInfo.union_data.user_list;
		// Alliance power is the sum of member scores. For example, scores 1200, 3400 and 500 give
		// 5100, which N0 formats with group separators and no decimals in the current culture.
		int nPower = 0;
		foreach(data.DBUnionUser pDBUnionUser in pUserList) {
			nPower += pDBUnionUser.score;
		}
		
		
		m_pPowerText.text = nPower.ToString("N0");
		
		m_pMemberNumText.text = pUserList.Count.ToString();
		m_pAllianceFlag.sprite = TResources.loadSprite("icon/alliance/slogan/" + LoginService.Instance.loginInfo.union_data.union_pic);
		// Shows the nickname in brackets before the name, so nick ABC and name Dragons become
		// "(ABC)Dragons".
		m_pAllianceNameText.text = "(" + LoginService.Instance.loginInfo.union_data.union_nick + ")" + LoginService.Instance.loginInfo.union_data.union_name;
		// Adds the current notice to the rolling bar on every refresh. changeNotice clears the bar
		// before it adds a new notice.
		m_pRollText.AddMessage(LoginService.Instance.loginInfo.union_data.notice);
		// The handlers are called directly to fill the gift and review badges before any service
		// event arrives.
		OnGiftChange(null);
		OnReviewChange(null);
		LM.setText(m_pGiftLevelText, "AllianceGiftView@Text_Level", TInstanceWithEventDispatcher<AllianceGiftService>.GetInstance.GetAllianceGiftLevel());
		if(msgNum > 0){
			m_pProposerBtn.interactable = true;
		}else{
			m_pProposerBtn.interactable = true;
		}
		LM.setText(m_pCityPowerText, "BattleUnitAttributeView@Text_Power", nPower);

		if(LoginService.Instance.loginInfo.union_data != null){
			// The leader gets a different Leave label from other members. This matches
			// OnLeaveBtnClick, which opens a different view for the leader.
			if(LoginService.Instance.loginInfo.union_data.union_boss == LoginService.Instance.userID){
				this.GetTText("Panel/Panel_Bottom/List/Button_Leave/Text").text = LM.getText("com@Authority_11");
			}else{
				this.GetTText("Panel/Panel_Bottom/List/Button_Leave/Text").text = LM.getText("com@AllianceLeave");
			}
		}
	}

	/// <summary>
	/// On failure both listeners are removed and the leader name is left as it was.
	/// </summary>
	private void OnGetUserSimpleInfoFail(TEvent pTEvent){
		AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO",this.OnGetUserSimpleInfoSuccess);
		AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO_FAIL",this.OnGetUserSimpleInfoFail);
	}

	/// <summary>
	/// Every reply on the shared event reaches this handler, so a reply with another transaction
	/// index is skipped and the listeners stay attached.
	/// </summary>
	private void OnGetUserSimpleInfoSuccess(TEvent pTEvent){
		if(pTEvent.transDex != m_uTransDex) {
			return; 
		}
		
		
		AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO",this.OnGetUserSimpleInfoSuccess);
		AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO_FAIL",this.OnGetUserSimpleInfoFail);
		List<data.UserSimpleInfo> pInfoList = pTEvent.data as List<data.UserSimpleInfo>;
		// The reply is searched for the current boss id, and the name is set only if that entry is
		// present.
		data.UserSimpleInfo leader = pInfoList.Find((data.UserSimpleInfo pInfo)=>{
			return pInfo.uin == LoginService.Instance.loginInfo.union_data.union_boss;
		});
		if(leader != null) {
			m_pLeaderNameText.text = leader.name;
		}
	}

	/// <summary>
	/// Opens the shop with this object as its return view. Some handlers use this object as the
	/// return view, while others use transform.root.gameObject.
	/// </summary>
	public void OnShopBtnClick ()
	{
		AllianceShopMainView pView = AllianceShopMainView.Create();
		pView.InitView(gameObject);
	}

    public void OnReviewBtnClick()
    {
        AllianceReviewView pView = AllianceReviewView.Create();
        pView.InitView(gameObject,0);
    }

	public void OnResourceHelpBtnClick () 
	{
		AllianceResourceHelpView view = AllianceResourceHelpView.Create();
		view.InitView(gameObject);
	}
	public void OnReinforceBtnClick ()
	{
		AllianceReinforceView view = AllianceReinforceView.create();
		view.transform.GetComponent<PreView>().preView = transform.root.gameObject;
	}

	public void OnHelpBtnClick () 
	{
		AllianceHelpView view = AllianceHelpView.create();
		view.transform.GetComponent<PreView>().preView = transform.root.gameObject;
	}



	public void OnMemberBtnClick()
	{
		AllianceMemberView view = AllianceMemberView.Create();
		view.InitView(gameObject);
	}

	public void OnWarBtnClick ()
	{
		MassListView view = MassListView.create();
		view.transform.GetComponent<PreView>().preView = transform.root.gameObject;
	}


	public void OnInfoBtnClick ()
	{
		ALSummaryStatsView pView = ALSummaryStatsView.create();
		// Passes the alliance id and the player's base_k value to the summary view.
		pView.initView(LoginService.Instance.loginInfo.union_data.union_id,LoginService.Instance.loginInfo.home_user_data.base_info.base_k,gameObject);
	}


	public void OnManageBtnClick ()
	{
		ALManageView view = ALManageView.create();
		view.initView(this.gameObject);
	}


	/// <summary>
	/// Does nothing without union data. A user involved in a mass gets an alert and cannot leave.
	/// The leader gets the dissolve view, and other members get the quit confirmation.
	/// </summary>
	public void OnLeaveBtnClick ()
	{
        if (LoginService.Instance.loginInfo.union_data != null)
        {
            if (AllianceCreateAndJoinService.instance.isInvoveInMass(LoginService.Instance.userID))
            {
                Alert.Show(null, LM.getText("com@noLeaveWhenInMass"), null);
                return;
            }
            if (LoginService.Instance.loginInfo.union_data.union_boss == LoginService.Instance.userID)
            {
                ALDissolveView pView = ALDissolveView.create();
                pView.transform.GetComponent<PreView>().preView = transform.root.gameObject;
            }
            else
            {
                ConfirmQuitAllianceView view = ConfirmQuitAllianceView.create();
                view.transform.GetComponent<PreView>().preView = transform.root.gameObject;
            }
        }
        
        
	}


	public void OnSendALLBtnClick ()
	{
		
		if(LoginService.Instance.loginInfo.union_data != null){
			// Copies the alliance id, name, nick and picture into a UnionSimpleInfo so the mail
			// view can address the whole alliance.
			data.UnionSimpleInfo info = new data.UnionSimpleInfo();
			data.DBUnionData union = LoginService.Instance.loginInfo.union_data;
			info.union_id = union.union_id;
			info.union_name = union.union_name;
			info.union_nick = union.union_nick;
			info.union_pic = union.union_pic;
			
			
			SendMailView view = SendMailView.Create();
			view.InitViewWithUnionSimpleInfo(info,transform.root.gameObject);
		}
		
	}

	public void OnProposerBtnClick () 
	{
		AllianceManageInviteView view = AllianceManageInviteView.create();
		view.transform.GetComponent<PreView>().preView = transform.root.gameObject;
	}


	public void OnGiftBtnClick ()
	{
        AllianceGiftView pView = AllianceGiftView.Create();
		pView.InitView(gameObject);
	}

    public void inputFieldEditEnd()
    {
        // A request is sent only when the text is not empty and differs from the current notice.
        // Editing is locked until changeNotice unlocks it.
        if (!string.IsNullOrEmpty(inputField.text) && inputField.text != LoginService.Instance.loginInfo.union_data.notice)
        {
            inputField.interactable = false;
            AllianceCreateAndJoinService.instance.reqChangeAllianceNotice(inputField.text);
        }
    }

    /// <summary>
    /// Handles ALLIANCE_NOTICE_CHANGE. The roll bar is cleared first so the old notice does not
    /// keep scrolling. The field is then emptied and unlocked, and success is reported.
    /// </summary>
    private void changeNotice(TEvent e)
    {
        transform.Find("Panel/Panel_Top/TextMask").GetComponent<RollNoticeBarScript>().Clear();
        transform.Find("Panel/Panel_Top/TextMask").GetComponent<RollNoticeBarScript>().AddMessage(LoginService.Instance.loginInfo.union_data.notice);
        inputField.text = string.Empty;
        inputField.interactable = true;
        Alert.Show(null, LM.getText("com@changeSuccess"), null);
    }

    /// <summary>
    /// Removes the leader-name pair as well as the Awake listeners, which covers a view closed
    /// while that request is still pending.
    /// </summary>
    void OnDestroy()
    {
        AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO", this.OnGetUserSimpleInfoSuccess);
        AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO_FAIL", this.OnGetUserSimpleInfoFail);

        TInstanceWithEventDispatcher<AllianceGiftService>.GetInstance.RemoveEventListener("ON_RECEIVE_ALLIANCE_GIFT", this.OnGiftChange);
		TInstanceWithEventDispatcher<AllianceGiftService>.GetInstance.RemoveEventListener("ON_OPEN_GIFT_SUCCESS", this.OnGiftChange);
		TInstanceWithEventDispatcher<AllianceGiftService>.GetInstance.RemoveEventListener("ON_CLEAN_GIFT_SUCCESS", this.OnGiftChange);

		AllianceReviewService.GetInstance.removeEventListener("ON_REVIEW_NUM_CHANGE", this.OnReviewChange);
        AllianceCreateAndJoinService.instance.removeEventListener("ALLIANCE_NOTICE_CHANGE", changeNotice);
    }
}
