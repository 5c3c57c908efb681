/*
 * Push-notification base class: it holds the device registration ID and chooses which local
 * reminders to schedule when the app pauses. The getter lazily creates a GoogleCloudMessageManager
 * when no instance exists. Platform subclasses fill in the registration ID and do the actual
 * scheduling by overriding the SetLocalNotification overloads and CleanLocalNotification. Login
 * reports a changed device ID to the server. On pause, reminders are built from progress entries,
 * the daily reward and active buffs; on resume, scheduled notifications are cleared again.
 */
using UnityEngine;
using System.Collections.Generic;
using data;

public class APushNotificationManager : TInstance<APushNotificationManager>
{
    #region 单例
    /// <summary>
    /// Double-checked locking: the outer null test skips the lock once an instance exists, and the
    /// inner test stops two threads that both passed the outer test from each creating an instance.
    /// </summary>
    public static new APushNotificationManager GetInstance
    {
        get
        {
            if (g_pInstance == null)
            {
                lock (g_pInstanceLock)
                {
                    if (g_pInstance == null)
                    {
                        g_pInstance = new GoogleCloudMessageManager();//Android
                    }
                }
            }
            return g_pInstance;
        }
    }

    #endregion //单例

    #region 成员变量
    protected int m_nLastNotificationID = 0;
    /// <summary>
    /// An empty string means no registration has arrived yet, and Login sends nothing while it
    /// stays empty.
    /// </summary>
    protected string m_strRegistrationID = string.Empty;
    #endregion

    #region 基础函数

    protected override void OnInitialize()
    {
        base.OnInitialize();
        // Clears notifications left over from an earlier pause before anything new is scheduled.
        CleanLocalNotification();

    }

    /// <summary>
    /// Subclasses call this hook after storing m_strRegistrationID; the base version only logs the
    /// ID.
    /// </summary>
    protected virtual void OnDeviceRegisted()
    {
        DebugUtil.Log("OnDeviceRegisted | " + m_strRegistrationID);
    }

    public virtual void Login()
    {
        data.DBBaseInfo pBaseInfo = LoginService.Instance.loginInfo.home_user_data.base_info;
        int nType = 0;
        #region ChannelID
        // The device type sent with the ID is always 1 here.
        nType = 1;
        #endregion
        if (!string.Equals(m_strRegistrationID, string.Empty))
        {
            // The request is sent only when the cached type or ID differs. For example, cached
            // type 0 with the same ID still sends; cached type 1 with the same ID sends nothing.
            if (pBaseInfo.device_type != nType || !string.Equals(pBaseInfo.device_id , m_strRegistrationID))
            {
                CsInfo pCsInfo = new CsInfo();
                pCsInfo.cmd = CmdID.ReqUpdateDeviceID;
                pCsInfo.ext_info1 = new CsExtInfo1();
                // The chained assignments write the new values into the cached base info as they
                // fill the request, so a later Login with the same ID finds no difference and
                // sends nothing.
                pCsInfo.ext_info1.req_update_deviceid = new CmdReqUpdateDeviceID() { new_device_id = pBaseInfo.device_id = m_strRegistrationID, type = pBaseInfo.device_type = nType };
                SocketWrapper.Instance.SendData(pCsInfo);
            }
        }
    }
    #endregion

    #region 本地推送设置   
    /// <summary>
    /// The base overloads schedule nothing and return 0 as the notification ID; platform subclasses
    /// override them.
    /// </summary>
    public virtual int SetLocalNotification(string strTitle, string strMessage, int nSeconds, bool bSoundEnable = true)
    {
        return 0;
    }

    public virtual int SetLocalNotification(NotificationBuilder pAndroidNotificationBuilder)
    {
        return 0;
    }
    public virtual int SetLocalNotification(LocalNotificationVO pLocalNotificationVO)
    {
        return 0;
    }
    /// <summary>
    /// 设置本地推送通知
    /// </summary>
    /// <param name="bIsPause"></param>
    public void OnApplicationPause(bool bIsPause)
    {
        // Pausing schedules reminders, and any exception is logged rather than thrown out of the
        // pause handler. Resuming clears them, so nothing stays queued while the app runs.
        if (bIsPause)
        {
            try
            {
                SetLocalProgressNotification();
            }
            catch (System.Exception e)
            {
                DebugUtil.LogError(e.Message);
            }
        }
        else
        {
            CleanLocalNotification();
        }
    }

    /// <summary>
    /// 清理现有通知栏
    /// </summary>
    protected virtual void CleanLocalNotification()
    {

    }

    void SetLocalProgressNotification()
    {
        // All three sources (progress, reward and buffs) are scheduled only when ProgressService
        // exists.
        if(ProgressService.hasInstance())
        {
            List<ProgressInfo> pProgressList = ProgressService.instance.getProgressList();
            foreach (ProgressInfo pProgressInfo in pProgressList)
            {
                if (pProgressInfo != null)
                    SetLocalNotification(new LocalNotificationVO(pProgressInfo).GetNotificationBuilderBuilder());
            }
            // A reward reminder is added only while today's prize boxes are not all collected.
            if (!PrizeBoxService.instance.haveGetAllToday)
            {
                DBReward pDBReward = LoginService.Instance.loginInfo.home_user_data.reward_info;
                if (pDBReward != null)
                    SetLocalNotification(new LocalNotificationVO(pDBReward).GetNotificationBuilderBuilder());
            }
            if (BuffService.HasInstance)
            {
                List<BuffAdvancedVO> pBuffAdvancedVO = BuffService.GetInstance.GetALLBuffAdvancedVO();
                foreach (BuffAdvancedVO pBuffItem in pBuffAdvancedVO)
                {
                    if (pBuffItem.bIsActive)
                    {
                        // Delay in seconds is end time minus server time, truncated to int. For
                        // example, end_time 5000 and serverTime 3200 give 1800.
                        int nBuffSecond = (int)(pBuffItem.pItemBuff.end_time - LoginService.Instance.serverTime);
                        SetLocalNotification(new LocalNotificationVO(pBuffItem, nBuffSecond).GetNotificationBuilderBuilder());
                    }
                }
            }
        }
    }

    #endregion
}
