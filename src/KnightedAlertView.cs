/*
 * Shows a one-off notice when a title is granted or taken away, then removes itself. Show builds a
 * bare GameObject and calls InitView. For title type 3, InitView formats a kingdom-based message
 * straight away; for other types it first collects the named players' profiles, fetching any that
 * are not cached. Once the profiles are ready, OnUserInfoReady may send one more MiracleService
 * request for the knighted IDs 998 and 999, so the king text can carry a kingdom and a remaining
 * time. Each path that yields a text hands it to NoticeView and destroys the GameObject.
 */
using data;
using UnityEngine;
using System.Collections.Generic;

public class KnightedAlertView  : MonoBehaviour {

    /// <summary>
    /// Maps a player ID to its cached profile, where a null value marks a profile still missing. It
    /// is only created for title types other than 3 and stays null for type 3.
    /// </summary>
    private Dictionary<int, UserSimpleInfo> m_pUserSimpleInfoDictionary;
    /// <summary>
    /// Title config looked up in InitView; its nType chooses the message flow, and its strName and
    /// strIcon feed every text and icon.
    /// </summary>
    private KnightedVO m_pKnightedVO;
    private int m_nKnightedID;
    private int m_nServerID;
    private int m_nUnKnightedID;
    /// <summary>
    /// Set from a reply's status_end_time minus the current server time, then formatted by
    /// OnKingShow.
    /// </summary>
    private long m_lLeftTime;
    /// <summary>
    /// Transaction index returned by reqUserSimpleInfo, compared with each reply so only the answer
    /// to this request is used.
    /// </summary>
    private uint m_uTransDex;

    /// <summary>
    /// Entry point: the component lives on its own new GameObject, which each finished path
    /// destroys, so callers keep no reference.
    /// </summary>
    public static void Show(int nTitleID, int nKnightedID, int nUnKnightedID)
    {
        GameObject gameObject = new GameObject("KnightedAlertView");
        KnightedAlertView knightedAlertView = gameObject.AddComponent<KnightedAlertView>();
        knightedAlertView.InitView(nTitleID, nKnightedID, nUnKnightedID);
    }

    /// <summary>
    /// Removes every listener this class may add, whether or not it was added, so a reply arriving
    /// after destruction does not call into this component. The alliance service is checked for
    /// existence before its listeners are removed.
    /// </summary>
    void OnDestroy()
    {
        if (AllianceCreateAndJoinService.hasIntance())
        {
            AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO", OnGetUserInfoSuccess);
            AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO_FAIL", OnGetUserInfoFail);
        }
        MiracleService.Instance.removeEventListener("ON_GET_BOSS_USER_DATA_FAIL", OnGetBossUserDataFail);
        MiracleService.Instance.removeEventListener("ON_GET_BOSS_USER_DATA_SUCCESS", OnGetBossUserDataSuccess);
        MiracleService.Instance.removeEventListener("ON_GET_MIRACLE_INFO_FAIL", OnGetMiracleInfoFail);
        MiracleService.Instance.removeEventListener("ON_GET_MIRACLE_INFO", OnGetMiracleInfoSuccess);
    }



    public void InitView(int nTitleID, int nKnightedID, int nUnKnightedID)
    {
        // The VO is used without a null check, so nTitleID must exist in the knighted config.
        m_pKnightedVO = KnightedConfProxy.GetInstance.GetKnightedVOByID(nTitleID);
        if (m_pKnightedVO.nType != 3)
        {
            m_nKnightedID = nKnightedID;
            m_nUnKnightedID = nUnKnightedID;
            m_pUserSimpleInfoDictionary = new Dictionary<int, UserSimpleInfo>();
            // An ID of 0 means no player on that side, and it is not added.
            if (m_nKnightedID != 0)
            {
                // Dictionary.Add throws if both IDs are equal and non-zero. A null value stored
                // here is collected below as a missing profile.
                m_pUserSimpleInfoDictionary.Add(m_nKnightedID, AllianceCreateAndJoinService.instance.getUserSimpleInfoByID(m_nKnightedID, false));
            }
            if (m_nUnKnightedID != 0)
            {
                m_pUserSimpleInfoDictionary.Add(m_nUnKnightedID, AllianceCreateAndJoinService.instance.getUserSimpleInfoByID(m_nUnKnightedID, false));
            }
            // Gathers every ID whose cached profile is null; e.g. knighted 101 cached and
            // unknighted 202 not cached yields [202].
            List<int> lstNoInfoUserID = new List<int>();
            foreach (KeyValuePair<int, UserSimpleInfo> pair in m_pUserSimpleInfoDictionary)
            {
                if (pair.Value == null)
                {
                    lstNoInfoUserID.Add(pair.Key);
                }
            }
            // The listeners go on before the request is sent so its reply can be handled; with
            // nothing missing, the flow continues synchronously.
            if (lstNoInfoUserID.Count > 0)
            {
                AllianceCreateAndJoinService.instance.addEventListener("ON_GET_USER_SIMPLE_INFO", OnGetUserInfoSuccess);
                AllianceCreateAndJoinService.instance.addEventListener("ON_GET_USER_SIMPLE_INFO_FAIL", OnGetUserInfoFail);
                m_uTransDex = AllianceCreateAndJoinService.instance.reqUserSimpleInfo(lstNoInfoUserID);
            }
            else
            {
                OnUserInfoReady();
            }
        }
        else if (m_pKnightedVO.nType == 3)
        {
            m_nKnightedID = nKnightedID;
            m_nUnKnightedID = nUnKnightedID;
            OnServerShow();
        }
    }

    private void OnGetUserInfoFail(TEvent pEvent)
    {
        AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO", OnGetUserInfoSuccess);
        AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO_FAIL", OnGetUserInfoFail);
        // On failure the view is destroyed and no notice is shown.
        Destroy(gameObject);
    }

    private void OnGetUserInfoSuccess(TEvent pEvent)
    {
        // Replies to other requests share this event name; they are ignored and the listeners stay
        // in place.
        if (pEvent.transDex != m_uTransDex)
        {
            return;
        }
        AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO", OnGetUserInfoSuccess);
        AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO_FAIL", OnGetUserInfoFail);
        // Only IDs already in the dictionary are updated, so other users in the list are skipped.
        // IDs missing from the reply stay null and later fall back to the numeric ID in the text.
        List<UserSimpleInfo> lstUserSimpleInfo = pEvent.data as List<UserSimpleInfo>;
        foreach (UserSimpleInfo pUserSimpleInfo in lstUserSimpleInfo)
        {
            if (m_pUserSimpleInfoDictionary.ContainsKey(pUserSimpleInfo.uin))
            {
                m_pUserSimpleInfoDictionary[pUserSimpleInfo.uin] = pUserSimpleInfo;
            }
        }
        OnUserInfoReady();
    }

    /// <summary>
    /// For title type 0, the knighted IDs 998 and 999 trigger one extra MiracleService request
    /// whose handlers end in OnKingShow or OnPersonShow; every other case goes straight to
    /// OnPersonShow.
    /// </summary>
    private void OnUserInfoReady()
    {
        if (m_pKnightedVO.nType == 0)
        {
            if (m_nKnightedID == 998)
            {
                if (m_nKnightedID != 0 && m_pUserSimpleInfoDictionary.ContainsKey(m_nKnightedID))
                {
                    MiracleService.Instance.addEventListener("ON_GET_MIRACLE_INFO", OnGetMiracleInfoSuccess);
                    MiracleService.Instance.addEventListener("ON_GET_MIRACLE_INFO_FAIL", OnGetMiracleInfoFail);
                    // Asks for the info of the server stored in the profile for ID 998. The
                    // profile is read without a null check, so it must have been fetched.
                    MiracleService.Instance.reqMiracleInfo(m_pUserSimpleInfoDictionary[m_nKnightedID].server);
                    // Returning here leaves the next step to the reply handlers.
                    return;
                }
            }
            else if (m_nKnightedID == 999)
            {
                if (m_nKnightedID != 0)
                {
                    MiracleService.Instance.addEventListener("ON_GET_BOSS_USER_DATA_SUCCESS", OnGetBossUserDataSuccess);
                    MiracleService.Instance.addEventListener("ON_GET_BOSS_USER_DATA_FAIL", OnGetBossUserDataFail);
                    MiracleService.Instance.reqGetBossUserData();
                    return;
                }
            }
        }
        OnPersonShow();
    }

    private void OnGetBossUserDataFail(TEvent pTEvent)
    {
        MiracleService.Instance.removeEventListener("ON_GET_BOSS_USER_DATA_SUCCESS", OnGetBossUserDataSuccess);
        MiracleService.Instance.removeEventListener("ON_GET_BOSS_USER_DATA_FAIL", OnGetBossUserDataFail);
        // A failed lookup still shows the plain person notice rather than nothing.
        OnPersonShow();
    }

    private void OnGetBossUserDataSuccess(TEvent pTEvent)
    {
        MiracleService.Instance.removeEventListener("ON_GET_BOSS_USER_DATA_SUCCESS", OnGetBossUserDataSuccess);
        MiracleService.Instance.removeEventListener("ON_GET_BOSS_USER_DATA_FAIL", OnGetBossUserDataFail);
        BossUserData pBossUserData = pTEvent.data as BossUserData;
        // Only status 1 gets the timed king text; e.g. status_end_time 5000 and serverTime 4400
        // give m_lLeftTime 600, with m_nServerID taken from position.k.
        if (pBossUserData.status == 1)
        {
            m_lLeftTime = pBossUserData.status_end_time - LoginService.Instance.serverTime;
            m_nServerID = pBossUserData.position.k;
            OnKingShow();
        }
        else
        {
            OnPersonShow();
        }
    }

    private void OnGetMiracleInfoFail(TEvent pTEvent)
    {
        MiracleService.Instance.removeEventListener("ON_GET_MIRACLE_INFO", OnGetMiracleInfoSuccess);
        MiracleService.Instance.removeEventListener("ON_GET_MIRACLE_INFO_FAIL", OnGetMiracleInfoFail);
        OnPersonShow();
    }

    /// <summary>
    /// Mirrors OnGetBossUserDataSuccess, reading the same fields from CenterData.
    /// </summary>
    private void OnGetMiracleInfoSuccess(TEvent pTEvent)
    {
        MiracleService.Instance.removeEventListener("ON_GET_MIRACLE_INFO", OnGetMiracleInfoSuccess);
        MiracleService.Instance.removeEventListener("ON_GET_MIRACLE_INFO_FAIL", OnGetMiracleInfoFail);
        CenterData pCenterData = pTEvent.data as CenterData;
        if (pCenterData.status == 1)
        {
            m_lLeftTime = pCenterData.status_end_time - LoginService.Instance.serverTime;
            m_nServerID = pCenterData.position.k;
            OnKingShow();
        }
        else
        {
            OnPersonShow();
        }
    }

    /// <summary>
    /// Builds the player message. The default text, localized com@Knighted followed by the title
    /// name, is kept when no branch matches, e.g. when both IDs are 0 or a needed ID is absent from
    /// the dictionary. Each player name falls back to its numeric ID while the profile is still
    /// null.
    /// </summary>
    private void OnPersonShow()
    {
        UserSimpleInfo pKnightedUserSimpleInfo = null;
        UserSimpleInfo pUnKnightedUserSimpleInfo = null;
        string strTxt = LM.getText("com@Knighted") + m_pKnightedVO.strName;
        // Type 0 uses the king wording and names only the knighted player; the unknighted ID is
        // not used.
        if (m_pKnightedVO.nType == 0)
        {
            if (m_nKnightedID != 0 && m_pUserSimpleInfoDictionary.ContainsKey(m_nKnightedID))
            {
                pKnightedUserSimpleInfo = m_pUserSimpleInfoDictionary[m_nKnightedID];
                strTxt = LM.getText("com@KnightedKing", pKnightedUserSimpleInfo != null ? pKnightedUserSimpleInfo.name : m_nKnightedID.ToString(), m_pKnightedVO.strName);
            }
        }
        else
        {
            // Other types pick the template by which side is non-zero: granted only, removed only,
            // or both.
            if (m_nKnightedID != 0 && m_nUnKnightedID == 0)
            {
                if (m_pUserSimpleInfoDictionary.ContainsKey(m_nKnightedID))
                {
                    pKnightedUserSimpleInfo = m_pUserSimpleInfoDictionary[m_nKnightedID];
                    strTxt = LM.getText("com@KnightedNotice1", m_pKnightedVO.strName, pKnightedUserSimpleInfo != null ? pKnightedUserSimpleInfo.name : m_nKnightedID.ToString());
                }
            }
            else if (m_nKnightedID == 0 && m_nUnKnightedID != 0)
            {
                if (m_pUserSimpleInfoDictionary.ContainsKey(m_nUnKnightedID))
                {
                    pUnKnightedUserSimpleInfo = m_pUserSimpleInfoDictionary[m_nUnKnightedID];
                    strTxt = LM.getText("com@UnKnightedNotice1", pUnKnightedUserSimpleInfo != null ? pUnKnightedUserSimpleInfo.name : m_nUnKnightedID.ToString(), m_pKnightedVO.strName);

                }
            }
            else if (m_nKnightedID != 0 && m_nUnKnightedID != 0)
            {
                if (m_pUserSimpleInfoDictionary.ContainsKey(m_nKnightedID) && m_pUserSimpleInfoDictionary.ContainsKey(m_nUnKnightedID))
                {
                    pKnightedUserSimpleInfo = m_pUserSimpleInfoDictionary[m_nKnightedID];
                    pUnKnightedUserSimpleInfo = m_pUserSimpleInfoDictionary[m_nUnKnightedID];
                    strTxt = LM.getText("com@KnightedAndUnKnightedNotice1", m_pKnightedVO.strName, pKnightedUserSimpleInfo != null ? pKnightedUserSimpleInfo.name : m_nKnightedID.ToString(), pUnKnightedUserSimpleInfo != null ? pUnKnightedUserSimpleInfo.name : m_nUnKnightedID.ToString());
                }
            }
        }
        // The icon comes from the title config for every wording.
        NoticeView.Show(strTxt, TResources.loadSprite(m_pKnightedVO.strIcon, "png"));

        Destroy(gameObject);
    }

    /// <summary>
    /// Builds the type 3 message, resolving each non-zero ID as a kingdom through KingdomProxy and
    /// falling back to the ID text when no kingdom is found.
    /// </summary>
    private void OnServerShow()
    {
        KingdomVO pKnightedKingdomVO = null;
        KingdomVO pUnKnightedKingdomVO = null;
        string strTxt = LM.getText("com@Knighted") + m_pKnightedVO.strName;
        // The removed-only case uses the players' UnKnightedNotice1 text, filled with the removed
        // kingdom.
        if (m_nKnightedID != 0 && m_nUnKnightedID == 0)
        {
            pKnightedKingdomVO = KingdomProxy.instance.getKingdomVOByID(m_nKnightedID);
            strTxt = LM.getText("com@KnightedNotice2", m_pKnightedVO.strName, pKnightedKingdomVO != null ? pKnightedKingdomVO.name : m_nKnightedID.ToString());
        }
        else if (m_nKnightedID == 0 && m_nUnKnightedID != 0)
        {
            pUnKnightedKingdomVO = KingdomProxy.instance.getKingdomVOByID(m_nUnKnightedID);
            strTxt = LM.getText("com@UnKnightedNotice1", pUnKnightedKingdomVO != null ? pUnKnightedKingdomVO.name : m_nUnKnightedID.ToString(), m_pKnightedVO.strName);
        }
        else if (m_nKnightedID != 0 && m_nUnKnightedID != 0)
        {
            pKnightedKingdomVO = KingdomProxy.instance.getKingdomVOByID(m_nKnightedID);
            pUnKnightedKingdomVO = KingdomProxy.instance.getKingdomVOByID(m_nUnKnightedID);
            strTxt = LM.getText("com@KnightedAndUnKnightedNotice2", m_pKnightedVO.strName, pKnightedKingdomVO != null ? pKnightedKingdomVO.name : m_nKnightedID.ToString(), pUnKnightedKingdomVO != null ? pUnKnightedKingdomVO.name : m_nUnKnightedID.ToString());
        }
        NoticeView.Show(strTxt, TResources.loadSprite(m_pKnightedVO.strIcon, "png"));

        Destroy(gameObject);
    }

    /// <summary>
    /// Builds the timed king message from the kingdom for m_nServerID and the left time cast to int
    /// for DateUtil.getTimeStr. The kingdom's name is read without a null check, so m_nServerID
    /// must name a known kingdom. This method reads the dictionary, so it is only reached from the
    /// type 0 flow.
    /// </summary>
    private void OnKingShow()
    {
        UserSimpleInfo pUserSimpleInfo = null;
        KingdomVO pKingdomVO = KingdomProxy.instance.getKingdomVOByID(m_nServerID);
        string strTxt = LM.getText("com@Knighted") + m_pKnightedVO.strName;
        if (m_pUserSimpleInfoDictionary.ContainsKey(m_nKnightedID))
        {
            pUserSimpleInfo = m_pUserSimpleInfoDictionary[m_nKnightedID];
            strTxt = LM.getText("com@KnightedKingWithTime", pUserSimpleInfo != null ? pUserSimpleInfo.name : m_nKnightedID.ToString(), m_pKnightedVO.strName, pKingdomVO.name, DateUtil.getTimeStr((int)m_lLeftTime));
        }
        NoticeView.Show(strTxt, TResources.loadSprite(m_pKnightedVO.strIcon, "png"));
        Destroy(gameObject);
    }


}
