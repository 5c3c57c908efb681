/*
 * Android subclass that registers the device for cloud messaging and schedules local notifications
 * through AndroidNotificationManager. Initialization attaches the registration and message
 * listeners, then starts registration. On success it stores the registration ID and sets
 * m_bIsInit; on failure it clears m_bIsInit and schedules a local notification one second out.
 * Login, once registered, sends the device update and asks for the ID of the notification that
 * launched the app.
 */
using UnityEngine;
using System.Collections.Generic;
using data;

public class GoogleCloudMessageManager : APushNotificationManager
{
    protected override void OnInitialize()
    {
        base.OnInitialize();

        // The listeners are attached before InitPushNotifications and RgisterDevice, so
        // registration callbacks reach these handlers.
        SA_Singleton<GoogleCloudMessageService>.instance.addEventListener("cloud_message_service_registration_failed", OnRegFailed);
        SA_Singleton<GoogleCloudMessageService>.instance.addEventListener("cloud_message_service_registration_recived", OnRegstred);
        SA_Singleton<GoogleCloudMessageService>.instance.addEventListener("cloud_message_loaded", OnMessageLoaded);

        SA_Singleton<GoogleCloudMessageService>.instance.InitPushNotifications();
        SA_Singleton<GoogleCloudMessageService>.instance.RgisterDevice();
    }

    protected override void OnDispose()
    {
        if (SA_Singleton<GoogleCloudMessageService>.HasInstance)
        {
            SA_Singleton<GoogleCloudMessageService>.instance.removeEventListener("cloud_message_service_registration_failed", OnRegFailed);
            SA_Singleton<GoogleCloudMessageService>.instance.removeEventListener("cloud_message_service_registration_recived", OnRegstred);
            SA_Singleton<GoogleCloudMessageService>.instance.removeEventListener("cloud_message_loaded", OnMessageLoaded);
        }
        base.OnDispose();
    }

    void OnRegFailed()
    {
        m_bIsInit = false;
        // Fallback after failed registration: a localized notification with a 1-second delay.
        SetLocalNotification(LM.getText("com@LocalNotification1"), LM.getText("com@LocalNotification2"), 1, true);   
        DebugUtil.Log("Reg Failed GCM Registration failed :(");
    }


    void OnRegstred()
    {
        m_bIsInit = true;
        // The ID is read from the service singleton at callback time, not from event data.
        m_strRegistrationID = SA_Singleton<GoogleCloudMessageService>.instance.registrationId;
        OnDeviceRegisted();
    }

    private void OnNotificationIdLoaded(int nNotificationid)
    {
        // An ID of -1 ends the handler without loading pending notifications or logging.
        if (nNotificationid == -1)
        {
            return;
        }

        List<LocalNotificationTemplate> settedNotifications = SA_Singleton<AndroidNotificationManager>.instance.LoadPendingNotifications(false);

        foreach(LocalNotificationTemplate pNotification in settedNotifications)
        {
            if(pNotification.id == nNotificationid)
            {
                
            }
        }

        DebugUtil.Log("App was laucnhed with notification id: " + nNotificationid);
    }

    private void OnMessageLoaded()
    {
        DebugUtil.Log("Last GCM Message: " + SA_Singleton<GoogleCloudMessageService>.instance.lastMessage);
    }

    public override void Login()
    {
        if (m_bIsInit)
        {
            base.Login();  
            //安卓特有的推送
            SA_Singleton<AndroidNotificationManager>.instance.OnNotificationIdLoaded += OnNotificationIdLoaded;
            SA_Singleton<AndroidNotificationManager>.instance.LocadAppLaunchNotificationId();
        }
    }

    public override int SetLocalNotification(string strTitle, string strMessage, int nSeconds, bool bSoundEnable = true)
    {
        int nNotificationID = 0;
        // Unlike the iOS version, the title is passed through to Android scheduling.
        nNotificationID = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification(strTitle, strMessage, nSeconds, bSoundEnable);
        return nNotificationID;
    }

    public override int SetLocalNotification(NotificationBuilder pNotificationBuilder)
    {
        int nNotificationID = 0;
        if (pNotificationBuilder != null)
        {
            // A null builder schedules nothing and returns 0.
            nNotificationID = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification(pNotificationBuilder);
        }
        return nNotificationID;
    }

    public override int SetLocalNotification(LocalNotificationVO pLocalNotificationVO)
    {
        int nNotificationID = 0;
        if (pLocalNotificationVO.nPushFlag != (int)em_INCLUDE.NO)
        {
            // The value object is turned into a builder first; a push flag of NO skips scheduling
            // and returns 0.
            nNotificationID = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification(pLocalNotificationVO.GetNotificationBuilderBuilder());
        }
        return nNotificationID;
    }

    protected override void CleanLocalNotification()
    {
        // Cancels every pending local notification; the base class calls this on initialize and on
        // resume.
        SA_Singleton<AndroidNotificationManager>.instance.CancelAllLocalNotifications();
    }

}
