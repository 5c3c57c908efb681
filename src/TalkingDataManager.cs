/*
 * Forwards game events to the TalkingData analytics SDK. OnInitialize starts a session with IDs
 * from PlatformConfig and listens for login success, and OnLogin then registers the account. After
 * that, each reporting method sends its event only while both m_bIsInit and m_bIsLogin are true.
 * Pause and resume end and restart the session, and OnDispose ends it and removes the listener.
 */
using System.Collections.Generic;


using UnityEngine;

public class TalkingDataManager : TInstance<TalkingDataManager>
{
    /// <summary>
    /// Set by OnLogin. It is false before login, so purchase, item, quest, view and level reports
    /// are dropped until then.
    /// </summary>
    private bool m_bIsLogin;
    /// <summary>
    /// Name and timestamp of the level entered last, which OnLevelLoaded uses to report how long
    /// that level lasted.
    /// </summary>
    private string m_strLevelName;
    private uint m_uLevelStamp;
    public TalkingDataManager()
    {
    }
    protected override void OnInitialize()
    {
        TalkingDataGA.OnStart(TInstance<PlatformConfig>.GetInstance.TalkingData_AppID, TInstance<PlatformConfig>.GetInstance.TalkingData_ChannelID);

        LoginService.Instance.addEventListener("ON_LOGIN_SUCCESS", OnLogin);

        // m_bIsInit comes from the TInstance base; setting it here opens the gate the other
        // methods check.
        m_bIsInit = true;
        m_bIsLogin = false;
    }
    private void OnLogin(TEvent pTEvent)
    {
        // Sends uin as the account ID, plus login_name, level, and base_k as the game server; the
        // numbers become strings by concatenation with an empty string.
        if (m_bIsInit == false) return;

        data.CmdRspLogin pLoginInfo = LoginService.Instance.loginInfo;
        TDGAAccount pTDGAAccount = TDGAAccount.SetAccount(pLoginInfo.home_user_data.base_info.uin + "");
        pTDGAAccount.SetAccountType(TInstance<PlatformConfig>.GetInstance.TalkingData_AccountType);
        pTDGAAccount.SetAccountName(pLoginInfo.login_name);
        pTDGAAccount.SetLevel(pLoginInfo.home_user_data.base_info.level);
        pTDGAAccount.SetGameServer(pLoginInfo.home_user_data.base_info.base_k + "");
        m_bIsLogin = true;
    }
    /// <summary>
    /// The session is ended only if it was started, but the listener is removed in either case
    /// before the base cleanup.
    /// </summary>
    protected override void OnDispose()
    {
        if (m_bIsInit)
        {
            TalkingDataGA.OnEnd();
        }
        LoginService.Instance.removeEventListener("ON_LOGIN_SUCCESS", OnLogin);
        base.OnDispose();
    }
    public void OnApplicationPause(bool bIsPause)
    {
        if (m_bIsInit)
        {
            // Session calls are gated on m_bIsInit; a pause calls OnEnd and a resume calls
            // OnStart.
            if (bIsPause)
            {
                TalkingDataGA.OnEnd();
            }
            else
            {
                TalkingDataGA.OnStart(TInstance<PlatformConfig>.GetInstance.TalkingData_AppID, TInstance<PlatformConfig>.GetInstance.TalkingData_ChannelID);
            }
        }
    }
    public void OnChargeRequest(string strOrderID, ProductVO pProductVO, string strPlatform)
    {
        if (m_bIsInit && m_bIsLogin)
        {
            // Price and currency come from the product's purchase entry, and nCash is the amount
            // of virtual currency.
            TDGAVirtualCurrency.OnChargeRequest(strOrderID, pProductVO.nID.ToString(), pProductVO.pPurchaseIDVO.dPrice, pProductVO.pPurchaseIDVO.strCurrency, pProductVO.nCash, strPlatform);
        }
    }
    public void OnChargeSuccess(string strOrderID)
    {
        if (m_bIsInit && m_bIsLogin)
        {
            TDGAVirtualCurrency.OnChargeSuccess(strOrderID);
        }
    }
    public void OnBuyItem(data.DBItemInfo pDBItemInfo)
    {
        if (m_bIsInit && m_bIsLogin)
        {
            // The shop entry supplies the unit price, which is sent along with the item ID and
            // count.
            ShopItemVO pShopItemVO = ShopConfProxy.GetInstance.GetShopItemVOByID(pDBItemInfo.item_id);
            TDGAItem.OnPurchase(pDBItemInfo.item_id.ToString(), pDBItemInfo.item_num, pShopItemVO.nPrice);
        }
    }
    public void OnUseItem(UseItemData pUseItemData, int nNum = 1)
    {
        if (m_bIsInit && m_bIsLogin)
        {
            TDGAItem.OnUse(pUseItemData.pItemVO.nID.ToString(), nNum);
        }
    }
    public void OnSuggestQuestClick(BaseQuestVO pBaseQuestVO)
    {
        if (m_bIsInit && m_bIsLogin)
        {
            Dictionary<string, object> pDictionary = new Dictionary<string, object>();
            pDictionary.Add("BaseQuestID", pBaseQuestVO.nID.ToString());
            pDictionary.Add("UserLevel", LoginService.Instance.loginInfo.home_user_data.base_info.level.ToString());
            pDictionary.Add("Date", TimeUtil.GetTimeString());
            // Custom event carrying the quest ID, the player's level and a time string.
            TalkingDataGA.OnEvent("td_quest_counter", pDictionary);
        }
    }
    public void OnTranslateResult(RequestResult eTranslateResult)
    {
        if (m_bIsInit && m_bIsLogin)
        {
            Dictionary<string, object> pDictionary = new Dictionary<string, object>();
            pDictionary.Add("Result", eTranslateResult.ToString());
            pDictionary.Add("Date", TimeUtil.GetTimeString());
            TalkingDataGA.OnEvent("td_translate_counter", pDictionary);
        }
    }
    public void OnAdmAccessTokenResult(RequestResult eTranslateResult)
    {
        if (m_bIsInit && m_bIsLogin)
        {
            Dictionary<string, object> pDictionary = new Dictionary<string, object>();
            pDictionary.Add("Result", eTranslateResult.ToString());
            pDictionary.Add("Date", TimeUtil.GetTimeString());
            TalkingDataGA.OnEvent("td_admaccesstoken_counter", pDictionary);
        }
    }
    public void OnTutoStart(int nID)
    {
        if (m_bIsInit && m_bIsLogin)
        {
            // Tutorial steps are reported as missions named T_ plus the ID, for example T_5; base
            // quests use the M_ prefix below.
            TDGAMission.OnBegin("T_" + nID.ToString());
        }
    }
    public void OnTutoEnd(int nID)
    {
        if (m_bIsInit && m_bIsLogin)
        {
            TDGAMission.OnCompleted("T_" + nID.ToString());
        }
    }
    public void OnBaseQuestComplete(int nID)
    {
        if (m_bIsInit && m_bIsLogin)
        {
            TDGAMission.OnBegin("M_" + nID.ToString());
        }
    }
    public void OnBaseQuestGet(int nID)
    {
        if (m_bIsInit && m_bIsLogin)
        {
            TDGAMission.OnCompleted("M_" + nID.ToString());
        }
    }
    public void OnViewOpen(string strViewName)
    {
        // The warning log runs before the gate, so it appears even when nothing is sent.
        DebugUtil.LogWarning("TalkingData_View_" + strViewName);
        if (m_bIsInit && m_bIsLogin)
        {
            // Unity appends (Clone) to the names of instantiated objects. Stripping it makes
            // BlackListView(Clone), for example, report as td_view_BlackListView_counter.
            if (strViewName.IndexOf("(Clone)") != -1)
            {
                strViewName = strViewName.Replace("(Clone)", string.Empty);
            }

            Dictionary<string, object> pDictionary = new Dictionary<string, object>();
            pDictionary.Add("UserLevel", LoginService.Instance.loginInfo.home_user_data.base_info.level.ToString());
            TalkingDataGA.OnEvent("td_view_" + strViewName + "_counter", pDictionary);
        }
    }
    public void OnLevelLoaded(string strLevelName)
    {
        if (m_bIsInit && m_bIsLogin)
        {
            // A report is sent only when a previous level exists and the name has changed. With a
            // stamp of 1000 and a current time of 1090, Duration is 90 for the previous level.
            // Loading the same level again sends nothing but restarts the timer.
            if (string.IsNullOrEmpty(m_strLevelName) == false && strLevelName != m_strLevelName)
            {
                Dictionary<string, object> pDictionary = new Dictionary<string, object>();
                pDictionary.Add("Duration", (TimeUtil.GetTimeStamp() - m_uLevelStamp).ToString());
                pDictionary.Add("UserLevel", LoginService.Instance.loginInfo.home_user_data.base_info.level.ToString());
                TalkingDataGA.OnEvent("td_level_" + m_strLevelName + "_counter", pDictionary);
            }
            m_strLevelName = strLevelName;
            m_uLevelStamp = TimeUtil.GetTimeStamp();
        }
    }
}
