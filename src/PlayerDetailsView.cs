/*
 * Shows one player's profile in a Unity panel: name, alliance badge, notice, power, VIP and
 * battle, hero, resource, other and ranking statistics, plus action buttons. Data arrives in a
 * chain of service events. initView sets userID, which requests hero info. receiveCmdRspHeroInfo
 * stores data, which requests the player's simple info. getUsersimpleInfoSuccess stores usInfo,
 * schedules refreshView and requests ranking info, and receiveRankInfo stores rankData, which
 * schedules refreshRankListView. Each handler drops replies for other players, so several open
 * profile views can share the global services. Listeners are added in Awake and removed in
 * OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class PlayerDetailsView : MonoBehaviour 
{
	// The calls below are written without "this.", which extension methods need.
	T GetTUI<T>(string path) where T : Component { return TExtensionMethods.GetTUI<T>(this, path); }
	Text GetTText(string path) { return TExtensionMethods.GetTText(this, path); }
	/// <summary>
	/// Click action for the head-panel button. refreshView sets it to goToAlliance or allianceGift
	/// depending on the relation to the viewer, and allianceORGift calls it.
	/// </summary>
	System.Action ALorGiftBtn;
	bool isInAlliance = false;
	bool isAllyAndNotSelf = false;
	/// <summary>
	/// Only assigned when isAllyAndNotSelf becomes true; otherwise it keeps any earlier value.
	/// </summary>
	data.DBUnionUser allyUnionUser;
	bool isSelf = false;
	data.UserSimpleInfo usInfo;
	/// <summary>
	/// Found in Awake, so Awake must run before initView, whose userID setter reads it.
	/// </summary>
	InputField inputfield;
	/// <summary>
	/// Base (server) key of the viewed player. It stays 0 until initView gets a positive
	/// playerBaseK or the simple-info reply supplies usInfo.server.
	/// </summary>
	int serverK = 0;
	
	/// <summary>
	/// Ranking definitions of type 0, the same type whose IDs reqRankInfo asks for; getRankList
	/// maps rank_id to a display name through this list.
	/// </summary>
	List<RankingListVO> ranklistVOList;

	/// <summary>
	/// Loads the prefab from Resources and returns its PlayerDetailsView; the caller then calls
	/// initView.
	/// </summary>
	public static PlayerDetailsView create()
	{
		var prefab = Resources.Load<GameObject>("ui/heroAndEquipment/PlayerDetailsView");
		var go = Instantiate(prefab) as GameObject;
		var view = go.GetComponent<PlayerDetailsView>();
		return view;
	}
	
	void Awake()
	{
        HeroService.GetInstance.AddEventListener ("RSP_CMD_RSP_HERO_INFO_SUCCESS", receiveCmdRspHeroInfo);
        HeroService.GetInstance.AddEventListener ("CHANGE_PLAYER_NOTICE", changeNotice);
        RankingListService.GetInstance.AddEventListener("ON_GET_SPECIAL_RANKING_LIST_SUCCESS", receiveRankInfo);
        ArchivesService.instance.addEventListener("HERO_HISTORY", receiveHeroHistory);
        AllianceCreateAndJoinService.instance.addEventListener("ON_GET_USER_SIMPLE_INFO", getUsersimpleInfoSuccess);
        AllianceCreateAndJoinService.instance.addEventListener("ON_CREATE_ALLIANCE", inviteSuccess);
        // Input for editing the player's own notice; the userID setter enables it only on the
        // viewer's own profile.
        inputfield = transform.Find("Panel/headPanel/Panel_1/Panel/rollingPanel/InputField").GetComponent<InputField>();
	}
	
	// Use this for initialization
	void Start () 
	{
		// All five bottom buttons stay disabled until getUsersimpleInfoSuccess accepts a reply for
		// this player.
		GetTUI<Button>("Panel/BtnPanel/Button_1").interactable = false;
		GetTUI<Button>("Panel/BtnPanel/Button_2").interactable = false;
		GetTUI<Button>("Panel/BtnPanel/Button_3").interactable = false;
		GetTUI<Button>("Panel/BtnPanel/Button_4").interactable = false;
		GetTUI<Button>("Panel/BtnPanel/Button_5").interactable = false;
		LM.setText(GetTText("ViewTopUI/nameTxt"), "com@playerData");
		// Power list and its button panel are hidden by default and shown again in refreshView
		// only on the viewer's own profile.
		transform.Find("Panel/dataMask/totalList/powerList").gameObject.SetActive(false);
		transform.Find("Panel/dataMask/totalList/infoBtnPanel").gameObject.SetActive(false);
		ranklistVOList = RankingListConfProxy.GetInstance.GetRankingListVOListByType(0);
	}
	
	/// <summary>
    /// 初始化
    /// </summary>
    /// <param name="uID">User I.</param>
    /// <param name="playerBaseK">Player base K. 如果这个值小于1则发消息服务器获取服务器K,反之不需要发送</param>
    public void initView(int uID, int playerBaseK = -1, GameObject preView = null)
    {
		// Assigning userID starts the request chain, so preView and the key must be in place
		// first. A playerBaseK of 0 or below leaves serverK at 0, and the rank request then waits
		// for the simple-info reply. For example, initView(1001, 7) sets serverK to 7, so ranking
		// info is requested as soon as hero info arrives.
		GetComponent<PreView>().preView = preView;
        userID = uID;
        uid    = uID;
        if (playerBaseK > 0)
        {
            serverK = playerBaseK;
        }
    }
	
	/// <summary>
	/// Copy of the viewed user ID, read only by the simple-info filter.
	/// </summary>
	int uid = 0;
	/// <summary>
	/// 获取玩家简单信息的回调 在这个回调函数中刷新界面
	/// </summary>
	/// <param name="e">E.</param>
	void getUsersimpleInfoSuccess(TEvent e)
	{
        // The reply can hold several users; only a non-empty list whose first entry is this player
        // is accepted.
        List<data.UserSimpleInfo> outData = e.data as List<data.UserSimpleInfo>;
		if (outData.Count > 0 && outData[0].uin == uid )
		{
            usInfo = outData[0];
			// Cancel-then-Invoke coalesces: two accepted replies 5 ms apart give one refreshView,
			// about 15 ms after the second.
			CancelInvoke("refreshView");
			Invoke("refreshView", 0.015f);
			GetTUI<Button>("Panel/BtnPanel/Button_1").interactable = true;
			GetTUI<Button>("Panel/BtnPanel/Button_2").interactable = true;
			GetTUI<Button>("Panel/BtnPanel/Button_3").interactable = true;
			GetTUI<Button>("Panel/BtnPanel/Button_4").interactable = true;
			GetTUI<Button>("Panel/BtnPanel/Button_5").interactable = true;
            // 设置基地serverk
            serverK = usInfo.server;
            // Ranking info is requested again with the server key from the reply, which may differ
            // from one passed to initView.
            reqRankInfo(userID, serverK);
        } 
	}
	
	int _userID;
	int userID
	{
		get{return _userID;}
		set
		{
            _userID = value;
			// Editing the notice is allowed only when the profile belongs to the logged-in player.
			if (_userID != LoginService.Instance.userID)
            {
                inputfield.interactable = false;
            }
            else
            {
                inputfield.interactable = true;
            }
            // Every assignment, even of the same value, sends a new hero-info request.
            reqCmdRspHeroInfo(_userID);
		}
	}
	
	data.CmdRspHeroInfo _data;
	data.CmdRspHeroInfo data
	{
		get{return _data;}
		set
		{
			_data = value;
            // Every assignment of hero info triggers a simple-info request for the current user;
            // getUsersimpleInfoSuccess continues the chain.
            AllianceCreateAndJoinService.instance.reqUserSimpleInfo(new List<int>() { _userID });
        }
	}

	List<data.CmdAllianceRankInfo> _rankData;
	List<data.CmdAllianceRankInfo> rankData
	{ 
		get{return _rankData;}
		set
		{
			_rankData = value;
			// Same 15 ms coalescing as refreshView, so a burst of ranking replies rebuilds the
			// rank list once.
			CancelInvoke("refreshRankListView");
			Invoke("refreshRankListView", 0.015f);
		}
	}
	
	void refreshView()
	{
		
		// A loading overlay covers the panel while it is rebuilt and is hidden again at the end of
		// this method.
		GetTUI<Transform>("ViewLoadingView").gameObject.SetActive(true);
		// The unread-comment badge on the chat button is shown only on the viewer's own profile
		// and only with a count above 0.
		if (userID == LoginService.Instance.userID)
        {
            if (LoginService.Instance.loginInfo.home_user_data.base_info.unread_speak_num > 0)
            {
                GetTUI<Transform>("Panel/BtnPanel/Button_4/Image").gameObject.SetActive(true);
                GetTUI<Text>("Panel/BtnPanel/Button_4/Image/Text").text = LoginService.Instance.loginInfo.home_user_data.base_info.unread_speak_num.ToString();
            }
            else
            {
                GetTUI<Transform>("Panel/BtnPanel/Button_4/Image").gameObject.SetActive(false);
            }
		}
		else
		{
			GetTUI<Transform>("Panel/BtnPanel/Button_4/Image").gameObject.SetActive(false);
        }


        #region head part
        if (this.data != null)
        {
            if (this.data.union_id > 0){isInAlliance = true;}
            else {isInAlliance = false;}
			// An ally is someone in the same union as the viewer who is not the viewer;
			// allyUnionUser is that member's record for the gift session, and it can be null if
			// the member is missing from user_list.
			if (LoginService.Instance.loginInfo.union_data != null && LoginService.Instance.loginInfo.union_data.union_id == this.data.union_id && this.data.user != LoginService.Instance.userID)
			{
				isAllyAndNotSelf = true;
				allyUnionUser = LoginService.Instance.loginInfo.union_data.user_list.Find(p => p.user_id == this.data.user);
			}
			else
			{
				isAllyAndNotSelf = false;
			}
            if (LoginService.Instance.userID == this.data.user){isSelf = true;}
            else {isSelf = false;}
            
			#region head name panel
			if (isInAlliance)
			{
                // Badge sprite by alliance rank: no usInfo uses "2", a rank below 1 uses "3", and
                // otherwise the rank itself, so rank 4 loads "icon/alliance/allianceLevel/4".
                var path = string.Empty;
                if ( usInfo == null ) 
                path = "2";
                else if (usInfo != null && usInfo.rank < 1) 
                path = "3";
                else 
                path = usInfo.rank.ToString();
                GetTUI<Image>("Panel/headPanel/Panel_1/Panel/namePanel/Image").sprite = TResources.loadSprite("icon/alliance/allianceLevel/" + path, "png");
                GetTUI<Text>("Panel/headPanel/Panel_1/Panel/namePanel/Text").text = "("+this.data.union_nick+")"+this.data.user_name;
            }
			else
			{
				transform.Find("Panel/headPanel/Panel_1/Panel/namePanel/Image").gameObject.SetActive(false);
                GetTUI<Text>("Panel/headPanel/Panel_1/Panel/namePanel/Text").text = this.data.user_name;
            }
            
            // Three cases: a member of another alliance gets a link to that alliance, a member of
            // the viewer's alliance gets the gift action, and anyone else, the viewer included,
            // gets no button.
            if (isInAlliance && !isAllyAndNotSelf && !isSelf)
            {
                LM.setText(GetTUI<Text>("Panel/headPanel/Panel_1/Button/Text"), "AllianceMainView@nameTxt");
                ALorGiftBtn = goToAlliance;
            }
            else if (isAllyAndNotSelf)
            {
                GetTUI<Image>("Panel/headPanel/Panel_1/Button").color = new Color(1, 1, 0.78f);
                LM.setText(GetTUI<Text>("Panel/headPanel/Panel_1/Button/Text"), "AllianceMemberSelectView@Button_Gift");
                ALorGiftBtn = allianceGift;
            }
            else
            {
                transform.Find("Panel/headPanel/Panel_1/Button").gameObject.SetActive(false);
            }
            // The notice goes into the scrolling bar; changeNotice later clears and refills it for
            // the own profile.
            transform.Find("Panel/headPanel/Panel_1/Panel/rollingPanel").GetComponent<RollNoticeBarScript>().AddMessage(this.data.notice, false);
			#endregion

            #region head info panel
            // "N0" adds group separators and no decimals, so 1234567 shows as 1,234,567 in the
            // current culture.
            GetTUI<Text>("Panel/headPanel/Panel_2/powerPanel/Panel/Text").text = ( this.data.score ).ToString("N0");
            GetTUI<Text>("Panel/headPanel/Panel_2/killPanel/Panel/Text").text = ( this.data.hero_count.army_destroy ).ToString("N0");
            GetTUI<Image>("Panel/headPanel/Panel_3/VIPPanel/Panel/Image").sprite = TResources.loadSprite("icon/vip/" + this.data.vip_level, "png");
            GetTUI<Text>("Panel/headPanel/Panel_3/VIPPanel/Panel/Text").text = this.data.vip_level.ToString();
            // Alliance points show only for alliance members; others get a blank.
            if (isInAlliance)
            { GetTUI<Text>("Panel/headPanel/Panel_3/point1Panel/Panel/Text").text = ( this.data.user_union_score ).ToString("N0"); }
            else
            { GetTUI<Text>("Panel/headPanel/Panel_3/point1Panel/Panel/Text").text = " "; }
            #endregion
            #region footer part
            // On the own profile button 3 reads Buff and the Manage button is hidden; on others it
            // reads Mail and Manage is shown.
            if (isSelf)
            {
                transform.Find("Panel/BtnPanel/Button_5").gameObject.SetActive(false);
                LM.setText(GetTUI<Text>("Panel/BtnPanel/Button_3/Text"), "com@Buff");
            }
            else
            {
                transform.Find("Panel/BtnPanel/Button_5").gameObject.SetActive(true);
                LM.setText(GetTUI<Text>("Panel/BtnPanel/Button_3/Text"), "com@mail");
            }
            #endregion
		#endregion		

		#region head img
		
		GetTUI<Image>("Panel/headPanel/Panel_1/headImg").sprite = TResources.loadSprite("icon/head/" + usInfo.user_pic, "png");
		#endregion
		
		#region battle data lsit
		// Each statistics list receives rows of [label, value] string arrays built by the matching
		// get*List method.
		SimpleVList battleList = transform.Find("Panel/dataMask/totalList/battleList").GetComponent<SimpleVList>();
		List<System.Array> battleProvider = new List<System.Array>();
		battleProvider = getBattleList();
		battleList.dataProvider = DataProviderUtil.getDataProvier(battleProvider);
		#endregion

		#region hero data list
		SimpleVList heroList = transform.Find("Panel/dataMask/totalList/heroList").GetComponent<SimpleVList>();
		List<System.Array> heroProvider = new List<System.Array>();
		heroProvider = getHeroList();
		heroList.dataProvider = DataProviderUtil.getDataProvier(heroProvider);
		#endregion

		#region resource data list
		SimpleVList resourceList = transform.Find("Panel/dataMask/totalList/resourceList").GetComponent<SimpleVList>();
		List<System.Array> resourceProvider = new List<System.Array>();
		resourceProvider = getResourceList();
		resourceList.dataProvider = DataProviderUtil.getDataProvier(resourceProvider);
		#endregion

		#region other data list
		SimpleVList otherList = transform.Find("Panel/dataMask/totalList/otherList").GetComponent<SimpleVList>();
		List<System.Array> otherProvider = new List<System.Array>();
		otherProvider = getOtherList();
		otherList.dataProvider = DataProviderUtil.getDataProvier(otherProvider);
        #endregion
        #region power data list
        // Power rows come from the logged-in player's own city data, and this list is made visible
        // only when isSelf is true.
        SimpleVList powerList = transform.Find("Panel/dataMask/totalList/powerList").GetComponent<SimpleVList>();
        List<System.Array> provider = getpowerList();
        powerList.dataProvider = DataProviderUtil.getDataProvier(provider);
        #endregion
        

		if (isSelf)
        {
            transform.Find("Panel/BtnPanel/Button_5").gameObject.SetActive(false);
   

            transform.Find("Panel/dataMask/totalList/powerList").gameObject.SetActive(true);
            transform.Find("Panel/dataMask/totalList/infoBtnPanel").gameObject.SetActive(true);
        }

		#region rank data list
		// rankData may not have arrived yet; refreshRankListView fills the rank list whenever it
		// does.
		if (rankData != null)
		{
			SimpleVList rankList = transform.Find("Panel/dataMask/totalList/rankList").GetComponent<SimpleVList>();
			List<System.Array> rankProvider = getRankList();
			rankList.dataProvider = DataProviderUtil.getDataProvier(rankProvider);
		} 
		#endregion
        }
		// The manage alert's invite button applies only when both the viewer and the viewed player
		// belong to alliances.
		if (LoginService.Instance.loginInfo.union_data != null && LoginService.Instance.loginInfo.union_data.union_id > 0 && this.data != null && this.data.union_id > 0) 
        {
			transform.Find("manageAlert/Panel/btn/Button_1").gameObject.SetActive(true);
			// 自己的信息
			int rank = 1;
			// The viewer's own rank defaults to 1 when their simple info is not found, which keeps
			// the invite disabled.
			data.UserSimpleInfo myUserSimpleInfo = AllianceCreateAndJoinService.instance.getUserSimpleInfoByID(LoginService.Instance.userID, true);
			if (myUserSimpleInfo != null) 
            {
				rank = myUserSimpleInfo.rank;
			}
			// Invite is enabled only for a viewer of rank 4 or more, on the same base server as
			// the target, when the target is in a different alliance.
			if (rank >= 4 && serverK == LoginService.Instance.loginInfo.home_user_data.base_info.base_k &&usInfo.union_id != LoginService.Instance.loginInfo.union_data.union_id)
			{
				GetTUI<Button>("manageAlert/Panel/btn/Button_1").interactable = true;
			}
			else
			{
				GetTUI<Button>("manageAlert/Panel/btn/Button_1").interactable = false;
			}
		}
		GetTUI<Transform>("ViewLoadingView").gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Rebuilds only the rank list, so ranking replies don't redo the whole panel.
	/// </summary>
	void refreshRankListView()
	{
		SimpleVList rankList = transform.Find("Panel/dataMask/totalList/rankList").GetComponent<SimpleVList>();
		List<System.Array> rankProvider = getRankList();
		rankList.dataProvider = DataProviderUtil.getDataProvier(rankProvider);
	}

	void reqCmdRspHeroInfo(int userID)
	{
		HeroService.GetInstance.reqHeroPropertyOrPlayerDetails(userID);
	}
	
	void reqRankInfo(int uID, int sk)
	{
		// Asks for the player's positions on all type-0 rankings, the same set whose names
		// ranklistVOList holds.
		RankingListService.GetInstance.GetSpecialRankingInfo(sk, uID, RankingListConfProxy.GetInstance.GetRankingListIDListByType(0));
	}

	// 对战情况
	List<System.Array> getBattleList()
	{
		List<System.Array> array = new List<System.Array>();
		var heroCount = data.hero_count;
		array.Add(new string[]{LM.getText("com@statsName06"), (heroCount.win_count).ToString()});
		array.Add(new string[]{LM.getText("com@statsName07"), (heroCount.lose_count).ToString()});		
		array.Add(new string[]{LM.getText("com@attackWin"), (heroCount.attack_win_count).ToString()});		
		array.Add(new string[]{LM.getText("com@attackFail"), (heroCount.attack_lose_count).ToString()});		
		array.Add(new string[]{LM.getText("com@defenceWin"), (heroCount.defence_win_count).ToString()});		
		array.Add(new string[]{LM.getText("com@defenceFail"), (heroCount.defence_lose_count).ToString()});
		// Division by a zero lose_count gives Infinity or NaN; judgeNaNorInfinity turns both into
		// "N/A".
		float winDevideLose = (float)heroCount.win_count/(float)heroCount.lose_count;
		array.Add(new string[]{LM.getText("com@WinFailB"), judgeNaNorInfinity(winDevideLose)});		
		array.Add(new string[]{LM.getText("com@scouts"), (heroCount.spy_count).ToString()});		
		array.Add(new string[]{LM.getText("com@statsName02"), (heroCount.army_destroy).ToString()});		
		array.Add(new string[]{LM.getText("com@rankName13"), (heroCount.defence_building_destroy).ToString()});		
		array.Add(new string[]{LM.getText("com@statsName03"), (heroCount.lose_army).ToString()});		
		array.Add(new string[]{LM.getText("com@trapLoss"), (heroCount.lose_defence_building).ToString()});
		// Kills divided by own troop losses, shown with three decimals through judgeNaNorInfinity.
		float troopBeKillDevideKill = (float)heroCount.army_destroy/(float)heroCount.lose_army;
		array.Add(new string[]{LM.getText("com@troopKillDeadB"), judgeNaNorInfinity(troopBeKillDevideKill)});		
		array.Add(new string[]{LM.getText("com@cureTroop"), (heroCount.repair_army).ToString()});		
		array.Add(new string[]{LM.getText("com@statsName05"), (heroCount.destory_city).ToString()});		
		array.Add(new string[]{LM.getText("com@cityBeDestroy"), (heroCount.be_destory).ToString()});
		return array;
	}

	// 武将相关
	List<System.Array> getHeroList()
	{
		List<System.Array> array = new List<System.Array>();
		var heroCount = data.hero_count;
		array.Add(new string[]{LM.getText("com@statsName12"), (heroCount.prison_hero_num).ToString()});
		array.Add(new string[]{LM.getText("com@statsName13"), (heroCount.kill_hero_num).ToString()});
		array.Add(new string[]{LM.getText("com@beEscape"), (heroCount.beescape_hero_num).ToString()});
		array.Add(new string[]{LM.getText("com@statsName14"), (heroCount.escape_hero_num).ToString()});
		array.Add(new string[]{LM.getText("com@beCaptured"), (heroCount.beprison_hero_num).ToString()});
		array.Add(new string[]{LM.getText("com@statsName15"), (heroCount.bekill_hero_num).ToString()});
		
		return array;
	}
	
	// 资源相关
	List<System.Array> getResourceList()
	{
		List<System.Array> array = new List<System.Array>();
		var heroCount = data.hero_count;
		// Each label joins the transfer text with a resource name; source1 to source5 line up with
		// ResourceName1 to ResourceName5.
		array.Add(new string[]{LM.getText("com@transmission")+LM.getText("com@ResourceName1"),   (heroCount.send_source1).ToString()});
		array.Add(new string[]{LM.getText("com@transmission")+LM.getText("com@ResourceName2"),   (heroCount.send_source2).ToString()});
		array.Add(new string[]{LM.getText("com@transmission")+LM.getText("com@ResourceName3"),   (heroCount.send_source3).ToString()});
		array.Add(new string[]{LM.getText("com@transmission")+LM.getText("com@ResourceName4"),   (heroCount.send_source4).ToString()});
		array.Add(new string[]{LM.getText("com@transmission")+LM.getText("com@ResourceName5"),   (heroCount.send_source5).ToString()});
		return array;
	}
	
	// 市场购买等
	List<System.Array> getOtherList()
	{
		List<System.Array> array = new List<System.Array>();
		var heroCount = data.hero_count;
        array.Add(new string[]{LM.getText("com@allianceHelp"),       (heroCount.union_help_times).ToString()});
		array.Add(new string[]{LM.getText("com@joinActive"),		 (heroCount.join_active).ToString()});
		array.Add(new string[]{LM.getText("com@statsName18"),		 (heroCount.source_get).ToString()});
		array.Add(new string[]{LM.getText("com@statsName20"),		 (heroCount.monster_kill).ToString()});
		return array;
	}
	
	/// <summary>
	/// One row per ranking reply entry: the ranking's name and the player's position, or the
	/// not-in-rank text when alliance_info is empty.
	/// </summary>
	List<System.Array> getRankList()
	{
		List<System.Array> array = new List<System.Array>();
		foreach (var carInfo in rankData)
		{
			if (carInfo.alliance_info.Count <= 0)
			{
				array.Add(new string[]{ranklistVOList.Find(p => p.nID == carInfo.rank_id).strName, LM.getText("com@notInRank")});
			}
			else
			{
				// Only the first alliance_info entry is read for the position.
				array.Add(new string[]{ranklistVOList.Find(p => p.nID == carInfo.rank_id).strName, carInfo.alliance_info[0].rank.ToString()});
			}
		}
		return array;
	}

	List<System.Array> getpowerList()
	{
		List<System.Array> array = new List<System.Array>();

		// Reads the login data's city counts, so the rows show the viewer's own scores whichever
		// profile is open.
		var cityCountData = LoginService.Instance.loginInfo.home_user_data.city_count;
        string[] nameStringArray = {LM.getText("com@researchPwoer"), LM.getText("com@armyPwoer"), LM.getText("com@buildingPwoer"), LM.getText("com@missionPwoer"), LM.getText("com@defencePwoer"), LM.getText("com@heroPwoer")};
        array.Add(new string[] { nameStringArray[0], cityCountData.reseach_score.ToString("N0") });
        array.Add(new string[] { nameStringArray[1], cityCountData.army_score.ToString("N0") });
        array.Add(new string[] { nameStringArray[2], cityCountData.building_score.ToString("N0") });
        array.Add(new string[] { nameStringArray[3], cityCountData.mission_score.ToString("N0") });
        array.Add(new string[] { nameStringArray[4], cityCountData.defence_score.ToString("N0") });
        array.Add(new string[] { nameStringArray[5], cityCountData.hero_score.ToString("N0") });

		return array;
	}
	
	/// <summary>
	/// Formats a ratio with three decimals, mapping Infinity, NaN and an exact 0 to "N/A". For
	/// example 3 wins and 2 losses give "1.500", 5 wins and 0 losses give "N/A", and 0 wins and 0
	/// losses give NaN and so "N/A".
	/// </summary>
	string judgeNaNorInfinity(float ff)
	{
		ff = !float.IsInfinity(ff) ? ff : 0;
		ff = !float.IsNaN(ff) ? ff : 0;
		
		if (ff == 0){return "N/A";}else{return ff.ToString("f3");}
	}
    #region 按钮点击函数
	/// <summary>
	/// UI entry for the head-panel button; runs whichever action refreshView stored.
	/// </summary>
	public void allianceORGift()
	{
		ALorGiftBtn();
	}

	/// <summary>
	/// Bound to the five bottom buttons by index; indices outside 1–5 do nothing.
	/// </summary>
	public void BtnPanelBtn(int i)
	{
		switch(i)
		{
		case 1://Archives
            gotoArchives();
			break;
		case 2://Hero
			Btn2HeroBtn();
			break;
		case 3://Buff or Mail
			button_3();
            break;        
		case 4://chat
            // The comment view receives the full hero info and this view's GameObject as the view
            // to return to.
            PlayerCommentView.create().initView(data.user, data, gameObject);
            break;
		case 5://Manage
			transform.Find("manageAlert").gameObject.SetActive(true);
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Chooses by isSelf as refreshView last set it, matching the button's Buff or Mail label.
	/// </summary>
	private void button_3()
	{
		if (isSelf)//buff
		{
			button3Buff();
		}
		else//mail
		{
			button3Mail();
		}
	}

	/// <summary>
	/// The reply comes back through receiveHeroHistory, which opens the archive or shows a
	/// no-record alert.
	/// </summary>
	public void gotoArchives()
	{
        ArchivesService.instance.reqHeroHistory(userID);
	}

	public void moreInformation()
	{
		PlayerDetailsInfoView.create();
    }

    #endregion
    #region 消息回调处理函数
    private void receiveCmdRspHeroInfo(TEvent e)
    {
        var info = e.data as data.CmdRspHeroInfo;
        // Replies for other players are ignored; a null payload passes this check and is stored as
        // data.
        if (info != null && info.user != userID)
        {
            return;
        }
        data = info;
        // With a known server key, ranking info is requested now instead of after the simple-info
        // reply.
        if (serverK >0)
        {
            reqRankInfo(userID, serverK);
        }
    }


    void receiveRankInfo(TEvent e)
    {
        // Each ranked entry carries the player's uin in alliance_id; a reply for another player,
        // asked by another profile view, is ignored.
        var info = e.data as List<data.CmdAllianceRankInfo>;
        if (info.Exists(r => r.alliance_info.Exists(a => a.alliance_id != userID)))
        {
            return;
        }
        // Assigning rankData schedules refreshRankListView.
        rankData = info;
    }

    void receiveHeroHistory(TEvent e)
    {
        List<data.HeroDieInfo> dieInfo = e.data as List<data.HeroDieInfo>;
        // An empty history shows an alert instead of opening the archive view.
        if (dieInfo.Count > 0)
        {
            PlayerDetailsArchivesView.create().initView(dieInfo, userID, gameObject);
        }
        else
        {
            Alert.Show(null, LM.getText("com@archivesNoRecord"));
        }
    }

    #endregion
    #region 点击按钮功能函数
    void goToAlliance()
    {
        // Opens the viewed player's alliance, passing this view's GameObject as the one to return
        // to.
        ALDetailsView.create().initView(data.union_id, gameObject);
    }
	
	void allianceGift()
	{
        // The gift session is built from the union member record found in refreshView before the
        // gift view opens.
        AllianceMemberGiftSession.GetInstance.CreateSession(allyUnionUser);
        AllianceMemberGiftView.Create().InitView(gameObject);
	}
	
	public void Btn2HeroBtn()
    {
        HeroPropertyView.create().initView(data.user, gameObject);
    }
	
	void button3Buff()
	{
        HeroBuffInfoView.create().initView(null, gameObject);
	}
	
	void button3Mail()
	{
        // The mail view gets a fresh object built only from data, not the usInfo field.
        data.UserSimpleInfo receiverInfo = new data.UserSimpleInfo();
        // Receiver ID, name and alliance are copied from the hero info.
        receiverInfo.uin = data.user;
        receiverInfo.name = data.user_name;
        receiverInfo.union_id = data.union_id;
        SendMailView.Create().InitViewWithUserSimpleInfo(receiverInfo, gameObject);
    }
	
	//close manageAlert
	public void closeManageAlert()
	{
        // Hides the manage alert that button 5 opened.
        transform.Find("manageAlert").gameObject.SetActive(false);
	}
	
	public void manageAlertInvite()
	{
        // Sends an alliance invite to the viewed player; the success event is handled by
        // inviteSuccess.
        AllianceCreateAndJoinService.instance.reqInviteUser(data.user);
	}
	//inviteCallback
	void inviteSuccess(TEvent e)
	{
        // Fires for every ON_CREATE_ALLIANCE event this view hears while it exists.
        Alert.Show(null, LM.getText("com@haveBennInvited"));
	}
    #endregion
	
	public void manageAlertAddDeleteContacts()
	{

	}
	
	public void manageAlertblockAndCancel()
	{

	}
	
	public void inputFieldEditEnd()
	{
		// A notice is submitted only when it is non-empty and differs from the current one.
		if (!string.IsNullOrEmpty(inputfield.text) && inputfield.text != LoginService.Instance.loginInfo.home_user_data.base_info.notice)
        {
            // The field stays disabled until changeNotice confirms the change and enables it
            // again.
            inputfield.interactable = false;
            HeroService.GetInstance.reqChangePlayerNotice(inputfield.text);
        }
	}
	
	void changeNotice(TEvent e)
	{
        // The notice changed is the logged-in player's; another player's profile open beneath
        // the own one is left as it is.
        if (userID != LoginService.Instance.userID)
        {
            return;
        }
        // The bar is cleared first so the old notice does not stay queued next to the new one.
        transform.Find("Panel/headPanel/Panel_1/Panel/rollingPanel").GetComponent<RollNoticeBarScript>().Clear();
        transform.Find("Panel/headPanel/Panel_1/Panel/rollingPanel").GetComponent<RollNoticeBarScript>().AddMessage(LoginService.Instance.loginInfo.home_user_data.base_info.notice);
        inputfield.text = string.Empty;
        inputfield.interactable = true;
		Alert.Show(null, LM.getText("com@changeSuccess"));
	}

    void OnDestroy()
    {
        // Removes the same six listeners Awake added; each pair must match or a destroyed view
        // would still receive events.
        HeroService.GetInstance.RemoveEventListener("RSP_CMD_RSP_HERO_INFO_SUCCESS", receiveCmdRspHeroInfo);
        HeroService.GetInstance.RemoveEventListener("CHANGE_PLAYER_NOTICE", changeNotice);
        RankingListService.GetInstance.RemoveEventListener("ON_GET_SPECIAL_RANKING_LIST_SUCCESS", receiveRankInfo);
        ArchivesService.instance.removeEventListener("HERO_HISTORY", receiveHeroHistory);
        AllianceCreateAndJoinService.instance.removeEventListener("ON_CREATE_ALLIANCE", inviteSuccess);
        AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO", getUsersimpleInfoSuccess);
    }
}
