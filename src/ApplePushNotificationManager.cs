/*
 * iOS subclass that takes its registration ID from the device token and schedules local
 * notifications through IOSNotificationController. Initialization listens for the token and then
 * requests notification permission. The token handler stores the token and sets m_bIsInit, and
 * Login does nothing until then. Each scheduling overload passes only the delay, message and sound
 * flag.
 */
using UnityEngine;
using data;

public class ApplePushNotificationManager : APushNotificationManager
{
    //IOS推送通知
    protected override void OnInitialize()
    {
        base.OnInitialize();
        // The token listener is attached before the permission request is made.
        ISN_Singleton<IOSNotificationController>.instance.addEventListener("device_token_received", OnTokenReceived);
        ISN_Singleton<IOSNotificationController>.instance.RequestNotificationPermissions();
    }

    protected override void OnDispose()
    {
        if (ISN_Singleton<IOSNotificationController>.HasInstance)
        {
            ISN_Singleton<IOSNotificationController>.instance.removeEventListener("device_token_received", OnTokenReceived);
            // The schedule-result handler is attached only in Login; removing a handler that was
            // never added to a C# event has no effect.
            ISN_Singleton<IOSNotificationController>.instance.OnNotificationScheduleResult -= OnNotificationScheduleResult;
        }
        base.OnDispose();
    }

    private void OnTokenReceived(UnionAssets.FLE.CEvent pCEvent)
    {
        // One-shot: the listener detaches on the first token, so later token events go unhandled.
        ISN_Singleton<IOSNotificationController>.instance.removeEventListener("device_token_received", OnTokenReceived);
        IOSNotificationDeviceToken token = pCEvent.data as IOSNotificationDeviceToken;
        // m_bIsInit gates Login, so the device-ID update waits for this token.
        m_bIsInit = true;
        m_strRegistrationID = token.tokenString;
        // The token is shown in an alert only when debug logging is enabled.
        if (DebugUtil.EnableLog)
            IOSMessage.Create("OnTokenReceived", m_strRegistrationID, LM.getText("com@OK"));

        OnDeviceRegisted();
    }

    private void OnNotificationScheduleResult(ISN_Result pISN_Result)
    {
        string info = string.Empty;
        if (pISN_Result.IsSucceeded)
        {
            info += "Notification was successfully scheduled\n allowed notifications types: \n";

            // AllowedNotificationsType is a bit mask; each type is tested with a bitwise AND, so
            // several names can be listed.
            if ((IOSNotificationController.AllowedNotificationsType & (int)NotificationType.Alert) != 0)
            {
                info += "Alert ";
            }

            if ((IOSNotificationController.AllowedNotificationsType & (int)NotificationType.Sound) != 0)
            {
                info += "Sound ";
            }

            if ((IOSNotificationController.AllowedNotificationsType & (int)NotificationType.Badge) != 0)
            {
                info += "Badge ";
            }
        }
        else
        {
            info += "Notification scheduling failed";
        }

        DebugUtil.Log("On Notification Schedule Result : " + info);
    }

    public override void Login()
    {
        if (m_bIsInit)
        {
            base.Login();  
            // Schedule results are logged only once Login has run after a token arrived.
            ISN_Singleton<IOSNotificationController>.instance.OnNotificationScheduleResult += OnNotificationScheduleResult;
        }
    }

    public override int SetLocalNotification(string strTitle, string strMessage, int nSeconds, bool bSoundEnable = true)
    {
        // The title is not passed; iOS scheduling here takes only the delay, message and sound
        // flag.
        return ISN_Singleton<IOSNotificationController>.instance.ScheduleNotification(nSeconds, strMessage, bSoundEnable);
    }

    public override int SetLocalNotification(NotificationBuilder pNotificationBuilder)
    {
        int nNotificationID = 0;
        if (pNotificationBuilder != null)
        {
            // A null builder schedules nothing and returns 0.
            nNotificationID = ISN_Singleton<IOSNotificationController>.instance.ScheduleNotification(pNotificationBuilder.Time, pNotificationBuilder.Message, pNotificationBuilder.SoundEnable);
        }
        return nNotificationID;
    }

    public override int SetLocalNotification(LocalNotificationVO pLocalNotificationVO)
    {
        int nNotificationID = 0;
        // A value object whose push flag is NO is skipped and 0 is returned.
        if (pLocalNotificationVO.nPushFlag != (int)em_INCLUDE.NO)
        {
            nNotificationID = ISN_Singleton<IOSNotificationController>.instance.ScheduleNotification(pLocalNotificationVO.nSecond, pLocalNotificationVO.strMessage, pLocalNotificationVO.bSoundEnable);
        }
        return nNotificationID;
    }

    protected override void CleanLocalNotification()
    {
        // Cancels every pending local notification; the base class calls this on initialize and on
        // resume.
        ISN_Singleton<IOSNotificationController>.instance.CancelAllLocalNotifications();
    }
}
