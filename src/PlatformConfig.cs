/*
 * Holds platform identifiers and SDK keys as public fields that the constructor fills with
 * defaults. The purchase, analytics and support managers read them. The Apple purchase manager
 * overwrites TalkingData_ChannelID with its own label during init, so the value set here is only
 * the starting value.
 */
using UnityEngine;


public class PlatformConfig : TInstance<PlatformConfig>
{
    public PlatformConfig()
    {
        Apple_App_ID = string.Empty;
        Android_Package_Name = "com.valsato.eof";
        AppsFlyer_Dev_Key = "YOUR_APPSFLYER_DEV_KEY";
        TalkingData_AppID = "YOUR_TALKINGDATA_APP_ID";
        TalkingData_ChannelID = "OFFICIAL";
        // The TalkingData account type starts as anonymous.
        TalkingData_AccountType = AccountType.ANONYMOUS;
        Helpshift_API_Key = "YOUR_HELPSHIFT_API_KEY";
        Helpshift_Domain_Name = "YOUR_HELPSHIFT_DOMAIN";
        Helpshift_App_ID = "YOUR_HELPSHIFT_APP_ID";
        Translate_ClientId = "YOUR_TRANSLATE_CLIENT_ID";
        Translate_ClientSecret = "YOUR_TRANSLATE_CLIENT_SECRET";
    }
    
    public string Apple_App_ID;
    public string Android_Package_Name;
    public string AppsFlyer_Dev_Key;
    public string TalkingData_AppID;
    public string TalkingData_ChannelID;
    public AccountType TalkingData_AccountType;
    public string Helpshift_API_Key;
    public string Helpshift_Domain_Name;
    public string Helpshift_App_ID;
    public string Translate_ClientId;
    public string Translate_ClientSecret;
}
