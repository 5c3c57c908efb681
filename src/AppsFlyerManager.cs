/*
 * Sets up AppsFlyer tracking on initialise. It reads the dev key from PlatformConfig, routes
 * in-app validation and conversion-data callbacks to the "AppsFlyerTrackerCallbacks" object, and
 * tracks an app launch. After each login success it sets the player's uin as the customer user ID
 * and tracks a "Login" event; OnDispose removes that listener.
 */
using UnityEngine;


public class AppsFlyerManager : TInstance<AppsFlyerManager>
{
    public AppsFlyerManager()
    {
    }
    
    protected override void OnInitialize()
    {
        AppsFlyer.setAppsFlyerKey(TInstance<PlatformConfig>.GetInstance.AppsFlyer_Dev_Key);
        AppsFlyer.createValidateInAppListener("AppsFlyerTrackerCallbacks", "onInAppBillingSuccess", "onInAppBillingFailure");
        AppsFlyer.loadConversionData("AppsFlyerTrackerCallbacks", "didReceiveConversionData", "didReceiveConversionDataWithError");
        AppsFlyer.trackAppLaunch();
        LoginService.Instance.addEventListener("ON_LOGIN_SUCCESS", OnLogin);
        m_bIsInit = true;
    }
    
    private void OnLogin(TEvent pTEvent)
    {
        // Ignores logins that arrive before initialisation has run.
        if(!m_bIsInit)
        {
            return;
        }
        
        data.CmdRspLogin loginInfo = LoginService.Instance.loginInfo; 
        AppsFlyer.setCustomerUserID(loginInfo.home_user_data.base_info.uin.ToString());
        AppsFlyer.trackEvent("Login", loginInfo.home_user_data.base_info.uin.ToString());
    }
    
    protected override void OnDispose()
    {
        LoginService.Instance.removeEventListener("ON_LOGIN_SUCCESS", OnLogin);
        base.OnDispose();
    }
}
