/*
 * Wraps the Helpshift SDK. Initialise installs the SDK with the API key, domain and app ID from
 * PlatformConfig and listens for login success, which logs the player into Helpshift with uin,
 * user name and login name. The three show methods open the conversation, the FAQs and the
 * rate-app prompt; each does nothing until initialisation has set m_bIsInit.
 */
using UnityEngine;

using Helpshift;

public class HelpShiftManager : TInstance<HelpShiftManager>
{
    public HelpShiftManager()
    {
    }
    
    protected override void OnInitialize()
    {
        DebugUtil.Log("HelpShiftManager OnInitialize");
        HelpshiftSdk.getInstance().install(TInstance<PlatformConfig>.GetInstance.Helpshift_API_Key, TInstance<PlatformConfig>.GetInstance.Helpshift_Domain_Name, TInstance<PlatformConfig>.GetInstance.Helpshift_App_ID);
        LoginService.Instance.addEventListener("ON_LOGIN_SUCCESS", OnLogin);
        m_bIsInit = true;
    }
    
    protected override void OnDispose()
    {
        DebugUtil.Log("HelpShiftManager OnDispose");
        LoginService.Instance.removeEventListener("ON_LOGIN_SUCCESS", OnLogin);
        base.OnDispose();
    }
    
    void OnLogin(TEvent pTEvent)
    {
        if(!m_bIsInit)
        {
            return;
        }
        data.CmdRspLogin loginInfo = LoginService.Instance.loginInfo; 
        HelpshiftSdk.getInstance().login(loginInfo.home_user_data.base_info.uin.ToString(), loginInfo.home_user_data.base_info.user_name, loginInfo.login_name);
    }

    public void ShowConversation()
    {
        if(!m_bIsInit)
        {
            return;
        }
        HelpshiftSdk.getInstance().showConversation();
    }
    
    public void ShowFAQ()
    {
        if(!m_bIsInit)
        {
            return;
        }
        
        HelpshiftSdk.getInstance().showFAQs();
    }

    public void ShowReviewReminder()
    {
        if(!m_bIsInit)
        {
            return;
        }
        
        // The rating link is a market URL built from the configured Android package name.
        HelpshiftSdk.getInstance().showAlertToRateAppWithURL("market://details?id=" + TInstance<PlatformConfig>.GetInstance.Android_Package_Name);
    }
}
