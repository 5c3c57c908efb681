/*
 * Turns game-service events into on-screen feedback: short hints, alerts, award lists, notice
 * views and sounds. Start subscribes each handler to a named event on its service, and OnDestroy
 * removes the same subscriptions. Some handlers serve several events and branch on the event name.
 * Others pick their output from whether the payload is null. The hero level-up popup uses the
 * static _heroLvUp flag, which is set when an event arrives and cleared only when the popup
 * actually opens, so a later info update or scene load can retry it.
 */
using data;
using UnityEngine;
using System.Collections.Generic;

public class ListenEvent : MonoBehaviour
{
	/// <summary>
	/// Static, so the value outlives this component and carries into the next scene's instance. It
	/// stays true until OnLevelWasLoaded opens the level-up view, which means a failed check
	/// retries on the next hero info update or scene load.
	/// </summary>
	public static bool _heroLvUp;

	private void Start()
	{
		// Paired with the reset in OnDestroy, so the flag is true only while this component is
		// alive.
		TInstanceWithEventDispatcher<AllianceShopService>.GetInstance.bSceneLoad = true;
		// Every listener added here has a matching removal in OnDestroy; when adding a
		// subscription, add its removal there too, or the service keeps a delegate to a destroyed
		// component.
		BuildingService.instance.addEventListener("ON_BUILD_COMPLETE", onBuildUpdate);
		AcademyService.instance.addEventListener("ON_NEW_TEC", onTecUpdate);
		QuestService.instance.addEventListener("GET_QUEST_AWARD", onGetQuestAward);
		QuestService.instance.addEventListener("ON_QUEST_COMPLETE_BY_CLIENT", onQuestUpdate);
		AllianceHelpService.instance.addEventListener("ON_HELP_OTHER", onHelpOther);
		AllianceHelpService.instance.addEventListener("ON_OTHER_HELP", onOtherHelp);
		AllianceHelpService.instance.addEventListener("ON_I_SEND_HELP_REQUIRE", onISendHelpRequire);
		AllianceCreateAndJoinService.instance.addEventListener("ON_CREATE_ALLIANCE", onCreateAlliance);
		TInstanceWithEventDispatcher<HeroService>.GetInstance.AddEventListener("HERO_LEVEL_UP", onHeroLVUp);
		TInstanceWithEventDispatcher<HeroService>.GetInstance.AddEventListener("HERO_CHANGE_INFO_UPDATE", onHeroInfoUpdate);
		PrizeBoxService.instance.addEventListener("PRIZE_BOX", onGetPrizeBox);
		TInstanceWithEventDispatcher<BaseQuestService>.GetInstance.AddEventListener("BASE_QUEST_UPDATE", onBaseQuestUpdate);
		TInstanceWithEventDispatcher<MilitaryTroopService>.GetInstance.AddEventListener("ON_BUILD_TROOP", OnBuildTroop);
		TInstanceWithEventDispatcher<MilitaryTroopService>.GetInstance.AddEventListener("ON_REPAIR_TROOP", OnRepairTroop);
		TInstanceWithEventDispatcher<DefenceSystemService>.GetInstance.AddEventListener("ON_BUILD_DEFENCE", OnBuildDefence);
		// OnBuildTroop also handles the tactics event from the defence service, so tactics builds
		// play the troop build sounds.
		TInstanceWithEventDispatcher<DefenceSystemService>.GetInstance.AddEventListener("ON_BUILD_TACTICS", OnBuildTroop);
		TInstanceWithEventDispatcher<DefenceSystemService>.GetInstance.AddEventListener("ON_REPAIR_DEFENCE", OnRepairDefence);
		BattleService.Instance.addEventListener("ON_REINFORCE_ARRIVE", onReinforceArrive);
		TInstanceWithEventDispatcher<ShopService>.GetInstance.AddEventListener("ON_BUY_ITEM_FAIL", OnShopResult);
		TInstanceWithEventDispatcher<ShopService>.GetInstance.AddEventListener("ON_BUY_ITEM_SUCCESS", OnShopResult);
		TInstanceWithEventDispatcher<PackService>.GetInstance.AddEventListener("ON_USE_ITEM_FAIL", OnPackResult);
		TInstanceWithEventDispatcher<PackService>.GetInstance.AddEventListener("ON_USE_ITEM_SUCCESS", OnPackResult);
		TInstanceWithEventDispatcher<LoginGiftService>.GetInstance.AddEventListener("ON_GET_LOGIN_GIFT_FAIL", OnLoginGiftResult);
		TInstanceWithEventDispatcher<LoginGiftService>.GetInstance.AddEventListener("ON_GET_LOGIN_GIFT_SUCCESS", OnLoginGiftResult);
		AInAppPurchaseManager.GetInstance.AddEventListener("ON_PURCHASE_SUCCESS", OnPurchaseResult);
		AInAppPurchaseManager.GetInstance.AddEventListener("ON_PURCHASE_FAIL", OnPurchaseResult);
		TInstanceWithEventDispatcher<MailService>.GetInstance.AddEventListener("ON_MAIL_INFO_CHANGE", OnMailChange);
		TInstanceWithEventDispatcher<MailService>.GetInstance.AddEventListener("ON_SEND_MAIL_SUCCESS", OnMailChange);
		ServerGiftService.Instance.addEventListener("ON_GET_SYS_AWARD", onGetSysGift);
		TInstanceWithEventDispatcher<OnlineNoticeService>.GetInstance.AddEventListener("ON_RECEIVE_NOTICE", OnReceiveNotice);
		TInstanceWithEventDispatcher<EventService>.GetInstance.AddEventListener("ON_EVENT_CHANGE", OnEventChange);
	}

	/// <summary>
	/// Opens one event notice view for each entry in the list, so an event carrying three infos
	/// stacks three views.
	/// </summary>
	private void OnEventChange(TEvent pTEvent)
	{
		List<EventBaseInfo> list = pTEvent.data as List<EventBaseInfo>;
		foreach (EventBaseInfo eventBaseInfo in list)
		{
			EventNoticeView.Create().InitView(new EventAdvancedVO(eventBaseInfo));
		}
	}

	/// <summary>
	/// Shows the notice only when the payload really is an OnlineNoticeVO; any other payload is
	/// ignored.
	/// </summary>
	private void OnReceiveNotice(TEvent pTEvent)
	{
		OnlineNoticeVO onlineNoticeVO = pTEvent.data as OnlineNoticeVO;
		if (onlineNoticeVO != null)
		{
			NoticeView.Show(onlineNoticeVO.strMessage, TResources.loadSprite(onlineNoticeVO.strIcon, "png"));
		}
	}

	/// <summary>
	/// At most one sound plays per change. New c2c or report mail plays the receive-mail sound, and
	/// only when both are zero does a new self count play the system notice sound.
	/// </summary>
	private void OnMailChange(TEvent pTEvent)
	{
		string name;
		if ((name = pTEvent.name) != null)
		{
			switch (name)
			{
			case "ON_MAIL_INFO_CHANGE":
			{
				MailEvent mailEvent = pTEvent.data as MailEvent;
				if (mailEvent.nNewc2cNum > 0)
				{
					SoundManager.playSound(SoundManager.instance.reciveMailSound, 0f);
				}
				else if (mailEvent.nNewReportNum > 0)
				{
					SoundManager.playSound(SoundManager.instance.reciveMailSound, 0f);
				}
				else if (mailEvent.nNewSelfNum > 0)
				{
					SoundManager.playSound(SoundManager.instance.reciveSystemNoticeSound, 0f);
				}
				break;
			}
			case "ON_SEND_MAIL_SUCCESS":
				SoundManager.playSound(SoundManager.instance.sendMailSound, 0f);
				break;
			}
		}
	}

	/// <summary>
	/// On success, plays a sound, shows a hint for the bought product if it is known, then chains
	/// two award lists. The main list opens first, and when it closes its callback opens the extra
	/// list. The failure case does nothing.
	/// </summary>
	private void OnPurchaseResult(TEvent pTEvent)
	{
		string name;
		if ((name = pTEvent.name) != null)
		{
			switch (name)
			{
			case "ON_PURCHASE_SUCCESS":
			{
				SoundManager.playSound(SoundManager.instance.purchaseSuccessSound, 0f);
				InAPPPurchaseEvent inAPPPurchaseEvent = pTEvent as InAPPPurchaseEvent;
				if (inAPPPurchaseEvent.pProductVO != null)
				{
					GameHint.show(LM.getText("com@PayVerifyComplete", inAPPPurchaseEvent.pProductVO.strTitle), TResources.loadSprite("icon/resource/6", "png"), 0f, true);
				}
				CmdRspGetBuyResult info = inAPPPurchaseEvent.data as CmdRspGetBuyResult;
				if (info.award_list.Count > 0)
				{
					// The last argument, info, is handed back as pParam in the callback, so both
					// names point at the same response inside the lambda. The extra award list is
					// shown only after the main list's callback fires, and only when it is
					// non-empty.
					ShowAwardListView.Create().InitView(LM.getText("com@PayVerifyComplete1"), info.award_list, delegate(object pParam)
					{
						CmdRspGetBuyResult cmdRspGetBuyResult = pParam as CmdRspGetBuyResult;
						if (cmdRspGetBuyResult.ext_award_list.Count > 0)
						{
							ShowAwardListView.Create().InitView(LM.getText("com@PurchaseGift"), info.ext_award_list, null, null);
						}
					}, info);
				}
				break;
			}
			case "ON_PURCHASE_FAIL":
				break;
			}
		}
	}

	/// <summary>
	/// The success payload is read as the list of awarded items; failure shows a plain alert with
	/// no payload used.
	/// </summary>
	private void OnLoginGiftResult(TEvent pTEvent)
	{
		string name;
		if ((name = pTEvent.name) != null)
		{
			switch (name)
			{
			case "ON_GET_LOGIN_GIFT_SUCCESS":
				ShowAwardListView.Create().InitView(LM.getText("LoginGift@Success"), pTEvent.data as List<AwardInfo>, null, null);
				break;
			case "ON_GET_LOGIN_GIFT_FAIL":
				Alert.Show(null, LM.getText("LoginGift@Fail"), null, string.Empty);
				break;
			}
		}
	}

	/// <summary>
	/// Resolves the reinforcing army's owner through the alliance service by uin. No hint appears
	/// if the payload or the user lookup is null.
	/// </summary>
	private void onReinforceArrive(TEvent e)
	{
		DBFriendArmyInfo dBFriendArmyInfo = e.data as DBFriendArmyInfo;
		if (dBFriendArmyInfo != null)
		{
			UserSimpleInfo userSimpleInfoByID = AllianceCreateAndJoinService.instance.getUserSimpleInfoByID(dBFriendArmyInfo.uin, true);
			if (userSimpleInfoByID != null)
			{
				GameHint.show(LM.getText("com@allianceArrive", userSimpleInfoByID.name), null, 0f, true);
			}
		}
	}

	/// <summary>
	/// The default hint text names the used item, but a non-empty award list replaces it and forces
	/// bShowGameHint on. Without awards, the hint appears only if the sender already set
	/// bShowGameHint.
	/// </summary>
	private void OnPackResult(TEvent pTEvent)
	{
		string name;
		if ((name = pTEvent.name) != null)
		{
			switch (name)
			{
			case "ON_USE_ITEM_SUCCESS":
			{
				PackData.PackEvent packEvent = pTEvent as PackData.PackEvent;
				ItemVO itemVOByID = TInstance<ItemConfProxy>.GetInstance.GetItemVOByID((packEvent.data as DBItemInfo).item_id);
				string text = LM.getText("com@UseSuccess", itemVOByID.strName);
				if (packEvent.pAwardList != null && packEvent.pAwardList.Count > 0)
				{
					packEvent.bShowGameHint = true;
					text = LM.getText("com@GetUnionGiftSuccess");
					// Award names are joined with commas and no trailing comma. For example,
					// awards A and B give the prefix text followed by "A,B".
					for (int i = 0; i < packEvent.pAwardList.Count; i++)
					{
						AwardVO awardVO = new AwardVO(packEvent.pAwardList[i]);
						text += awardVO.name;
						if (i < packEvent.pAwardList.Count - 1)
						{
							text += ",";
						}
					}
				}
				if (packEvent.bShowGameHint)
				{
					GameHint.show(text, TResources.loadSprite(itemVOByID.strIcon, "png"), 0f, true);
				}
				break;
			}
			case "ON_USE_ITEM_FAIL":
				Alert.Show(null, LM.getText("com@UseFail"), null, string.Empty);
				break;
			}
		}
	}

	/// <summary>
	/// Only a successful buy whose event has bShowGameHint set shows a hint with the item's name
	/// and icon.
	/// </summary>
	private void OnShopResult(TEvent pTEvent)
	{
		string name;
		if ((name = pTEvent.name) != null)
		{
			switch (name)
			{
			case "ON_BUY_ITEM_SUCCESS":
			{
				ShopData.ShopEvent shopEvent = pTEvent as ShopData.ShopEvent;
				if (shopEvent.bShowGameHint)
				{
					ItemVO itemVOByID = TInstance<ItemConfProxy>.GetInstance.GetItemVOByID((shopEvent.data as DBItemInfo).item_id);
					GameHint.show(LM.getText("com@BuySuccess", itemVOByID.strName), TResources.loadSprite(itemVOByID.strIcon, "png"), 0f, true);
				}
				break;
			}
			case "ON_BUY_ITEM_FAIL":
				Alert.Show(null, LM.getText("com@BuyFail"), null, string.Empty);
				break;
			}
		}
	}

	/// <summary>
	/// The four build and repair handlers share one rule: a null payload plays the "finish" sound,
	/// and any non-null payload plays the "begin" sound.
	/// </summary>
	private void OnRepairDefence(TEvent pTEvent)
	{
		if (pTEvent.data == null)
		{
			SoundManager.playSound(SoundManager.instance.defenceFinishRepairSound, 0f);
		}
		else
		{
			SoundManager.playSound(SoundManager.instance.defenceBeginRepairSound, 0f);
		}
	}

	private void OnBuildDefence(TEvent pTEvent)
	{
		if (pTEvent.data == null)
		{
			SoundManager.playSound(SoundManager.instance.defenceFinishBuildSound, 0f);
		}
		else
		{
			SoundManager.playSound(SoundManager.instance.defenceBeginBuildSound, 0f);
		}
	}

	private void OnRepairTroop(TEvent pTEvent)
	{
		if (pTEvent.data == null)
		{
			SoundManager.playSound(SoundManager.instance.troopFinishRepairSound, 0f);
		}
		else
		{
			SoundManager.playSound(SoundManager.instance.troopBeginRepairSound, 0f);
		}
	}

	private void OnBuildTroop(TEvent pTEvent)
	{
		if (pTEvent.data == null)
		{
			SoundManager.playSound(SoundManager.instance.troopFinishBuildSound, 0f);
		}
		else
		{
			SoundManager.playSound(SoundManager.instance.troopBeginBuildSound, 0f);
		}
	}

	/// <summary>
	/// Invoke calls by method name after one second, so renaming popBaseQuestAlert silently stops
	/// the alert. Each update schedules its own call.
	/// </summary>
	private void onBaseQuestUpdate(TEvent e)
	{
		base.Invoke("popBaseQuestAlert", 1f);
	}

	private void popBaseQuestAlert()
	{
		GameHint.show(LM.getText("com@missionFinish", LM.getText("com@baseMission")), TResources.loadSprite("icon/questicon/1", "png"), 1f, true);
	}

	/// <summary>
	/// Ignores level-ups when there is no hero or the hero is at level 1 or below. Otherwise it
	/// marks a pending popup and checks again after 0.3 seconds, by name through Invoke.
	/// </summary>
	private void onHeroLVUp(TEvent e)
	{
		if (!TInstanceWithEventDispatcher<HeroService>.GetInstance.hasHero || TInstanceWithEventDispatcher<HeroService>.GetInstance.heroInfo.hero_level <= 1)
		{
			return;
		}
		ListenEvent._heroLvUp = true;
		base.Invoke("checkHeroLvUp", 0.3f);
	}

	/// <summary>
	/// Retries the pending popup after hero info changes, since the skill counts the check needs
	/// may arrive in this later update.
	/// </summary>
	private void onHeroInfoUpdate(TEvent e)
	{
		if (ListenEvent._heroLvUp)
		{
			base.Invoke("checkHeroLvUp", 0.3f);
		}
	}

	/// <summary>
	/// Reuses the scene-load check so that a level-up and a scene load go through the same
	/// conditions.
	/// </summary>
	private void checkHeroLvUp()
	{
		OnLevelWasLoaded(1);
	}

	/// <summary>
	/// Unity also calls this after a scene loads, so a pending popup can appear on entering the
	/// building scene. The view opens only when all of these hold: a level-up is pending, the hero
	/// is above level 1, fight or work skill points remain unspent (for example fight_total_skill 5
	/// and fight_use_skill 3 leave 2), the loaded scene is "BuildingScene", and no CityMonsterFight
	/// instance exists. If any fails, the flag stays set.
	/// </summary>
	private void OnLevelWasLoaded(int level)
	{
		DBHeroInfo heroInfo = TInstanceWithEventDispatcher<HeroService>.GetInstance.heroInfo;
		if (ListenEvent._heroLvUp && heroInfo != null && heroInfo.hero_level > 1 && (heroInfo.fight_total_skill - heroInfo.fight_use_skill > 0 || heroInfo.work_total_skill - heroInfo.work_use_skill > 0) && Application.loadedLevelName == "BuildingScene" && CityMonsterFight.instance == null)
		{
			HeroLevelUpView.create();
			ListenEvent._heroLvUp = false;
		}
	}

	private void OnDestroy()
	{
		// Each removal below runs only when its service reports an instance, so services without
		// an instance are skipped.
		TInstanceWithEventDispatcher<AllianceShopService>.GetInstance.bSceneLoad = false;
		if (AllianceCreateAndJoinService.hasIntance())
		{
			AllianceCreateAndJoinService.instance.removeEventListener("ON_CREATE_ALLIANCE", onCreateAlliance);
		}
		if (QuestService.hasInstance())
		{
			QuestService.instance.removeEventListener("GET_QUEST_AWARD", onGetQuestAward);
		}
		if (BuildingService.hasInstance())
		{
			BuildingService.instance.removeEventListener("ON_BUILD_COMPLETE", onBuildUpdate);
		}
		if (AcademyService.hasInsatnce())
		{
			AcademyService.instance.removeEventListener("ON_NEW_TEC", onTecUpdate);
		}
		if (QuestService.hasInstance())
		{
			QuestService.instance.removeEventListener("ON_QUEST_COMPLETE_BY_CLIENT", onQuestUpdate);
		}
		if (AllianceHelpService.hasInstance())
		{
			AllianceHelpService.instance.removeEventListener("ON_HELP_OTHER", onHelpOther);
		}
		if (AllianceHelpService.hasInstance())
		{
			AllianceHelpService.instance.removeEventListener("ON_OTHER_HELP", onOtherHelp);
		}
		if (AllianceHelpService.hasInstance())
		{
			AllianceHelpService.instance.removeEventListener("ON_I_SEND_HELP_REQUIRE", onISendHelpRequire);
		}
		if (TInstanceWithEventDispatcher<HeroService>.HasInstance)
		{
			TInstanceWithEventDispatcher<HeroService>.GetInstance.RemoveEventListener("HERO_LEVEL_UP", onHeroLVUp);
			TInstanceWithEventDispatcher<HeroService>.GetInstance.RemoveEventListener("HERO_CHANGE_INFO_UPDATE", onHeroInfoUpdate);
		}
		if (PrizeBoxService.hasInstance())
		{
			PrizeBoxService.instance.removeEventListener("PRIZE_BOX", onGetPrizeBox);
		}
		if (TInstanceWithEventDispatcher<BaseQuestService>.HasInstance)
		{
			TInstanceWithEventDispatcher<BaseQuestService>.GetInstance.RemoveEventListener("BASE_QUEST_UPDATE", onBaseQuestUpdate);
		}
		if (TInstanceWithEventDispatcher<MilitaryTroopService>.HasInstance)
		{
			TInstanceWithEventDispatcher<MilitaryTroopService>.GetInstance.RemoveEventListener("ON_BUILD_TROOP", OnBuildTroop);
			TInstanceWithEventDispatcher<MilitaryTroopService>.GetInstance.RemoveEventListener("ON_REPAIR_TROOP", OnRepairTroop);
		}
		if (TInstanceWithEventDispatcher<DefenceSystemService>.HasInstance)
		{
			TInstanceWithEventDispatcher<DefenceSystemService>.GetInstance.RemoveEventListener("ON_BUILD_DEFENCE", OnBuildDefence);
			TInstanceWithEventDispatcher<DefenceSystemService>.GetInstance.RemoveEventListener("ON_BUILD_TACTICS", OnBuildTroop);
			TInstanceWithEventDispatcher<DefenceSystemService>.GetInstance.RemoveEventListener("ON_REPAIR_DEFENCE", OnRepairDefence);
		}
		if (TInstanceWithEventDispatcher<ShopService>.HasInstance)
		{
			TInstanceWithEventDispatcher<ShopService>.GetInstance.RemoveEventListener("ON_BUY_ITEM_FAIL", OnShopResult);
			TInstanceWithEventDispatcher<ShopService>.GetInstance.RemoveEventListener("ON_BUY_ITEM_SUCCESS", OnShopResult);
		}
		if (BattleService.hasInstance())
		{
			BattleService.Instance.removeEventListener("ON_REINFORCE_ARRIVE", onReinforceArrive);
		}
		if (TInstanceWithEventDispatcher<PackService>.HasInstance)
		{
			TInstanceWithEventDispatcher<PackService>.GetInstance.RemoveEventListener("ON_USE_ITEM_FAIL", OnPackResult);
			TInstanceWithEventDispatcher<PackService>.GetInstance.RemoveEventListener("ON_USE_ITEM_SUCCESS", OnPackResult);
		}
		if (TInstanceWithEventDispatcher<LoginGiftService>.HasInstance)
		{
			TInstanceWithEventDispatcher<LoginGiftService>.GetInstance.RemoveEventListener("ON_GET_LOGIN_GIFT_FAIL", OnLoginGiftResult);
			TInstanceWithEventDispatcher<LoginGiftService>.GetInstance.RemoveEventListener("ON_GET_LOGIN_GIFT_SUCCESS", OnLoginGiftResult);
		}
		if (TInstanceWithEventDispatcher<AInAppPurchaseManager>.HasInstance)
		{
			AInAppPurchaseManager.GetInstance.RemoveEventListener("ON_PURCHASE_SUCCESS", OnPurchaseResult);
			AInAppPurchaseManager.GetInstance.RemoveEventListener("ON_PURCHASE_FAIL", OnPurchaseResult);
		}
		if (TInstanceWithEventDispatcher<MailService>.HasInstance)
		{
			TInstanceWithEventDispatcher<MailService>.GetInstance.RemoveEventListener("ON_MAIL_INFO_CHANGE", OnMailChange);
			TInstanceWithEventDispatcher<MailService>.GetInstance.RemoveEventListener("ON_SEND_MAIL_SUCCESS", OnMailChange);
		}
		if (ServerGiftService.hasInstance)
		{
			ServerGiftService.Instance.removeEventListener("ON_GET_SYS_AWARD", onGetSysGift);
		}
		if (TInstanceWithEventDispatcher<OnlineNoticeService>.HasInstance)
		{
			TInstanceWithEventDispatcher<OnlineNoticeService>.GetInstance.RemoveEventListener("ON_RECEIVE_NOTICE", OnReceiveNotice);
		}
		if (TInstanceWithEventDispatcher<EventService>.HasInstance)
		{
			TInstanceWithEventDispatcher<EventService>.GetInstance.RemoveEventListener("ON_EVENT_CHANGE", OnEventChange);
		}
	}

	/// <summary>
	/// Chooses "created" text when the current user is the union boss and "joined" text otherwise.
	/// Both alerts open the alliance main view from their callback.
	/// </summary>
	private void onCreateAlliance(TEvent e)
	{
		if (LoginService.Instance.loginInfo.union_data.union_boss == LoginService.Instance.userID)
		{
			Alert.Show(delegate(object p)
			{
				AllianceMainView.Create().InitView(null);
			}, LM.getText("com@createdAlliance", LoginService.Instance.loginInfo.union_data.union_name), null, string.Empty);
		}
		else
		{
			Alert.Show(delegate(object p)
			{
				AllianceMainView.Create().InitView(null);
			}, LM.getText("com@joinedAlliance", LoginService.Instance.loginInfo.union_data.union_name), null, string.Empty);
		}
	}

	private void onHelpOther(TEvent e)
	{
		GameHint.show(LM.getText("com@helpSucess"), TResources.loadSprite("icon/other/Alliance_Help", "png"), 0f, true);
	}

	private void onISendHelpRequire(TEvent E)
	{
		GameHint.show(LM.getText("com@sentHelpRequire"), TResources.loadSprite("icon/other/Alliance_Help", "png"), 0f, true);
	}

	/// <summary>
	/// The helper shown is the last uin in uin_list. type selects the text: 1, 3 and 4 name a
	/// building from the build config, 2 names a technology, and 5 and 6 use text without a target
	/// name. Any other type, or a user that cannot be found, shows nothing.
	/// </summary>
	private void onOtherHelp(TEvent e)
	{
		UnionHelpInfo unionHelpInfo = e.data as UnionHelpInfo;
		int num = unionHelpInfo.uin_list[unionHelpInfo.uin_list.Count - 1];
		UserSimpleInfo userSimpleInfoByID = AllianceCreateAndJoinService.instance.getUserSimpleInfoByID(num, true);
		if (userSimpleInfoByID != null)
		{
			if (unionHelpInfo.type == 1)
			{
				string name = BuildConfProxy.instance.getBuildAdvancedVOByID(unionHelpInfo.id).name;
				GameHint.show(LM.getText("com@helpedYouBuild", userSimpleInfoByID.name, name), TResources.loadSprite("icon/other/Alliance_Help", "png"), 0f, true);
			}
			else if (unionHelpInfo.type == 2)
			{
				string name2 = TecConfProxy.instance.getTecAdvancedVOByID(unionHelpInfo.id).name;
				GameHint.show(LM.getText("com@helpedYouResearch", userSimpleInfoByID.name, name2), TResources.loadSprite("icon/other/Alliance_Help", "png"), 0f, true);
			}
			else if (unionHelpInfo.type == 3)
			{
				string name3 = BuildConfProxy.instance.getBuildAdvancedVOByID(unionHelpInfo.id).name;
				GameHint.show(LM.getText("com@helpYouUpgrade", userSimpleInfoByID.name, name3), TResources.loadSprite("icon/other/Alliance_Help", "png"), 0f, true);
			}
			else if (unionHelpInfo.type == 4)
			{
				string name4 = BuildConfProxy.instance.getBuildAdvancedVOByID(unionHelpInfo.id).name;
				GameHint.show(LM.getText("com@helpYouDestruct", userSimpleInfoByID.name, name4), TResources.loadSprite("icon/other/Alliance_Help", "png"), 0f, true);
			}
			else if (unionHelpInfo.type == 5)
			{
				GameHint.show(LM.getText("com@helpYouFixTroop", userSimpleInfoByID.name), TResources.loadSprite("icon/other/Alliance_Help", "png"), 0f, true);
			}
			else if (unionHelpInfo.type == 6)
			{
				GameHint.show(LM.getText("com@helpYouFixDefence", userSimpleInfoByID.name), TResources.loadSprite("icon/other/Alliance_Help", "png"), 0f, true);
			}
		}
	}

	/// <summary>
	/// The payload is unboxed as an int and cast to MissionKind; a null payload shows nothing. The
	/// union mission hint also needs login info and union data, so it is skipped when the user has
	/// no union data.
	/// </summary>
	private void onQuestUpdate(TEvent e)
	{
		if (e.data != null)
		{
			MissionKind missionKind = (MissionKind)((int)e.data);
			if (missionKind == MissionKind.DAY_MISSION)
			{
				GameHint.show(LM.getText("com@missionFinish", LM.getText("com@dayMission")), TResources.loadSprite("icon/other/questType1", "png"), 0f, true);
			}
			else if (missionKind == MissionKind.UNION_MISSION && LoginService.Instance.loginInfo != null && LoginService.Instance.loginInfo.union_data != null)
			{
				GameHint.show(LM.getText("com@missionFinish", LM.getText("com@unionMission")), TResources.loadSprite("icon/other/questType2", "png"), 0f, true);
			}
			else if (missionKind == MissionKind.VIP_MISSION)
			{
				GameHint.show(LM.getText("com@missionFinish", LM.getText("com@vipMission")), TResources.loadSprite("icon/other/questType3", "png"), 0f, true);
			}
		}
	}

	/// <summary>
	/// status 0 shows a hint with the building's configured name and icon and plays the end sound,
	/// but only when the config lookup succeeds. Any other status plays the start sound. A null or
	/// non-building payload does nothing.
	/// </summary>
	private void onBuildUpdate(TEvent e)
	{
		BuildingBaseInfo buildingBaseInfo = e.data as BuildingBaseInfo;
		if (buildingBaseInfo != null && buildingBaseInfo.status == 0)
		{
			BuildAdvancedVO buildAdvancedVOByID = BuildConfProxy.instance.getBuildAdvancedVOByID(buildingBaseInfo.type);
			if (buildAdvancedVOByID != null)
			{
				GameHint.show(buildAdvancedVOByID.name + LM.getText("com@complete"), TResources.loadSprite(buildAdvancedVOByID.icon, "png"), 0f, false);
				SoundManager.playSound(SoundManager.instance.endBuildSound, 0f);
			}
		}
		if (buildingBaseInfo != null && buildingBaseInfo.status != 0)
		{
			SoundManager.playSound(SoundManager.instance.startBuildSound, 0f);
		}
	}

	private void onTecUpdate(TEvent e)
	{
		// The payload is unboxed as an int technology id; no hint appears when the config has no
		// entry for it.
		TecAdvancedVO tecAdvancedVOByID = TecConfProxy.instance.getTecAdvancedVOByID((int)e.data);
		if (tecAdvancedVOByID != null)
		{
			GameHint.show(tecAdvancedVOByID.name + LM.getText("com@complete"), TResources.loadSprite(tecAdvancedVOByID.icon, "png"), 0f, true);
		}
	}

	/// <summary>
	/// Each award description is followed by " | ", including the last one. Two awards X and Y give
	/// "X | Y | " inside the localized template, and an empty list inserts an empty string.
	/// </summary>
	private void onGetQuestAward(TEvent e)
	{
		List<AwardInfo> list = e.data as List<AwardInfo>;
		string str = string.Empty;
		for (int i = 0; i < list.Count; i++)
		{
			AwardVO awardVO = new AwardVO(list[i]);
			str = str + awardVO.awardDesc + " | ";
		}
		str = LM.getText("com@youGetAwardByQuest", str);
		GameHint.show(str, TResources.loadSprite("icon/other/questType0", "png"), 0f, true);
	}

	private void onGetPrizeBox(TEvent e)
	{
	}

	/// <summary>
	/// Acts only when some reward id was granted. The last id in got_id picks the description whose
	/// name titles the award list, and the response's award_list fills it.
	/// </summary>
	private void onGetSysGift(TEvent e)
	{
		CmdRspGetSysRward cmdRspGetSysRward = e.data as CmdRspGetSysRward;
		if (cmdRspGetSysRward != null && cmdRspGetSysRward.reward_info.got_id.Count > 0)
		{
			List<AwardInfo> award_list = cmdRspGetSysRward.award_list;
			int num = cmdRspGetSysRward.reward_info.got_id[cmdRspGetSysRward.reward_info.got_id.Count - 1];
			ShowAwardListView.Create().InitView(ServerGiftProxy.instance.getDescVOByID(num).name, award_list, null, null);
		}
	}
}
