/*
 * Brings up a set of managers once, and starts and tears down per-session game services around
 * login and logout. Login starts the alliance services when the player already belongs to an
 * alliance, and it listens for alliance creation and leaving to start or dispose them later.
 * Logout disposes the alliance services, drops those listeners and disposes each session service
 * that has an instance.
 */
using UnityEngine;

using data;

public class NotificationRegistrationManager : TInstance<NotificationRegistrationManager>
{
    public NotificationRegistrationManager()
    {

    }

    /// <summary>
    /// Runs when the singleton initializes: the push notification manager and three other managers
    /// are initialized before m_bIsInit is set.
    /// </summary>
    protected override void OnInitialize()
    {
        DebugUtil.Log("NotificationRegistrationManager - Initialize");
        APushNotificationManager.GetInstance.Initialize();
        TInstance<TalkingDataManager>.GetInstance.Initialize();
        TInstance<AppsFlyerManager>.GetInstance.Initialize();
        TInstance<HelpShiftManager>.GetInstance.Initialize();
        m_bIsInit = true;
    }

    /// <summary>
    /// Expects LoginService.Instance.loginInfo to be non-null, because its union_data is read
    /// without a check.
    /// </summary>
    public void Login()
    {
        DebugUtil.Log("NotificationRegistrationManager - Login");
        if (LoginService.Instance.loginInfo.union_data != null)
        {
            BeginAllianceRegister();
        }
        // These listeners keep the alliance services in step with membership changes made during
        // the session.
        AllianceCreateAndJoinService.instance.addEventListener("ON_CREATE_ALLIANCE", OnCreateAlliance);
        AllianceCreateAndJoinService.instance.addEventListener("ON_LEAVE_ALLIANCE", OnLeaveAlliance);

		// Session services start here rather than in OnInitialize, which ties them to a logged-in
		// player; Logout disposes them again.
		TInstanceWithEventDispatcher<MailService>.GetInstance.Initialize();
		TInstanceWithEventDispatcher<KnightedService>.GetInstance.Initialize();
        TInstanceWithEventDispatcher<RadarService>.GetInstance.Initialize();
		TInstanceWithEventDispatcher<BaseQuestService>.GetInstance.Initialize();
		TInstanceWithEventDispatcher<BuffService>.GetInstance.Initialize();
		TInstanceWithEventDispatcher<EventService>.GetInstance.Initialize();
        APushNotificationManager.GetInstance.Login();
		TInstanceWithEventDispatcher<HackBaseService>.GetInstance.Initialize();
		TInstanceWithEventDispatcher<HeroService>.GetInstance.Initialize();
        TInstanceWithEventDispatcher<VIPService>.GetInstance.Initialize();
        TInstanceWithEventDispatcher<OnlineNoticeService>.GetInstance.Initialize();
    }
    public void Logout()
    {
        DebugUtil.Log("NotificationRegistrationManager - Logout");
        // Alliance services are cleaned first, so they are disposed even when the player never
        // left the alliance during the session.
        CleanAllianceRegister();
        // Listeners are removed only when the alliance service still has an instance.
        if (AllianceCreateAndJoinService.hasIntance())
        {
            AllianceCreateAndJoinService.instance.removeEventListener("ON_CREATE_ALLIANCE", OnCreateAlliance);
            AllianceCreateAndJoinService.instance.removeEventListener("ON_LEAVE_ALLIANCE", OnLeaveAlliance);
        }
        // Each service is disposed only if it currently has an instance.
        if (TInstanceWithEventDispatcher<MailService>.HasInstance) TInstanceWithEventDispatcher<MailService>.GetInstance.Dispose();
		if (TInstanceWithEventDispatcher<HackBaseService>.HasInstance) TInstanceWithEventDispatcher<HackBaseService>.GetInstance.Dispose();
		if (TInstanceWithEventDispatcher<HeroService>.HasInstance) TInstanceWithEventDispatcher<HeroService>.GetInstance.Dispose();
        if (TInstanceWithEventDispatcher<VIPService>.HasInstance) TInstanceWithEventDispatcher<VIPService>.GetInstance.Dispose();
		if (TInstanceWithEventDispatcher<KnightedService>.HasInstance) TInstanceWithEventDispatcher<KnightedService>.GetInstance.Dispose();
        if (TInstanceWithEventDispatcher<RadarService>.HasInstance) TInstanceWithEventDispatcher<RadarService>.GetInstance.Dispose();
		if (TInstanceWithEventDispatcher<BaseQuestService>.HasInstance) TInstanceWithEventDispatcher<BaseQuestService>.GetInstance.Dispose();
		if (TInstanceWithEventDispatcher<BuffService>.HasInstance) TInstanceWithEventDispatcher<BuffService>.GetInstance.Dispose();
		if (TInstanceWithEventDispatcher<EventService>.HasInstance) TInstanceWithEventDispatcher<EventService>.GetInstance.Dispose();
        if (TInstanceWithEventDispatcher<OnlineNoticeService>.HasInstance) TInstanceWithEventDispatcher<OnlineNoticeService>.GetInstance.Dispose();
    }

    /// <summary>
    /// Creating an alliance starts the same alliance services as logging in while already a member.
    /// </summary>
    private void OnCreateAlliance(TEvent pEvent)
    {
        BeginAllianceRegister();
    }

    /// <summary>
    /// Leaving an alliance disposes those services, using the same cleanup as Logout.
    /// </summary>
    private void OnLeaveAlliance(TEvent pEvent)
    {
        CleanAllianceRegister();
    }

    /// <summary>
    /// Starts the alliance's gift, member and shop services.
    /// </summary>
    private void BeginAllianceRegister()
    {
        TInstanceWithEventDispatcher<AllianceGiftService>.GetInstance.Initialize();
        TInstanceWithEventDispatcher<AllianceMemberService>.GetInstance.Initialize();
		TInstanceWithEventDispatcher<AllianceShopService>.GetInstance.Initialize();
    }

    /// <summary>
    /// Disposes each of the three alliance services that has an instance, so calling it when none
    /// were started does nothing.
    /// </summary>
    private void CleanAllianceRegister()
    {
        if (TInstanceWithEventDispatcher<AllianceGiftService>.HasInstance) TInstanceWithEventDispatcher<AllianceGiftService>.GetInstance.Dispose();
        if (TInstanceWithEventDispatcher<AllianceMemberService>.HasInstance) TInstanceWithEventDispatcher<AllianceMemberService>.GetInstance.Dispose();
		if (TInstanceWithEventDispatcher<AllianceShopService>.HasInstance) TInstanceWithEventDispatcher<AllianceShopService>.GetInstance.Dispose();
    }
}
