/*
 * Resolves a mail recipient to a confirmed user or alliance, shows its name in a child Text, and
 * tints the background Image with SatisfyColor once confirmed or NotSatisfiedColor while not.
 * Setting nUserID, nAllianceID or strUserName clears the confirmed state and starts a lookup
 * through AllianceCreateAndJoinService. A user id is checked in a cache first and otherwise
 * requested, an alliance id is always requested, and a typed name is sent for a name check. Each
 * request adds an event listener that removes itself once a reply for the current value arrives
 * and then fills the info properties or the flag, and OnDestroy removes all four listeners. Awake
 * must run before any setter, since every setter writes to the cached Image and Text.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using data;

public class MailNameRender : MonoBehaviour 
{
    /// <summary>
    /// Tint applied when a lookup confirms the recipient or an info object is assigned directly;
    /// NotSatisfiedColor is applied on every reset.
    /// </summary>
    public Color SatisfyColor;
    public Color NotSatisfiedColor;

    /// <summary>
    /// Found in Awake: the Image on this GameObject and the Text on the child named "Text".
    /// </summary>
    private Image m_pBGImage;
    private Text m_pNameText;

    /// <summary>
    /// Last info objects assigned; SendMailPanel.SendMail reads them to pick the target id,
    /// checking the union one first.
    /// </summary>
    private UnionSimpleInfo m_pUnionSimpleInfo;
    private UserSimpleInfo m_pUserSimpleInfo;

    /// <summary>
    /// Every id or name setter resets this to false before its lookup, so it turns true only
    /// through an info setter or a name check whose flag is not 1.
    /// </summary>
    private bool m_bIsSatisfy;

    private int m_nAllianceID;
    private int m_nUserID;
    private string m_strUserName;

    /// <summary>
    /// Transaction index from reqUserSimpleInfo; success replies with a different transDex are
    /// ignored, so a reply for an earlier id cannot overwrite a later one.
    /// </summary>
    private uint m_uTransDex;

    public bool bIsSatisfy
    {
        get
        {
            return m_bIsSatisfy;
        }
    }

    public int nUserID
    {
        get
        {
            return m_nUserID;
        }
        // If the id is in the cache, OnSetUserID assigns pUserSimpleInfo synchronously, so the
        // reset colour and text are replaced before this setter returns.
        set
        {
            m_nUserID = value;
            m_pBGImage.color = NotSatisfiedColor;
            m_bIsSatisfy = false;
            LM.setText(m_pNameText, "com@UnKnowUser");
            OnSetUserID();
        }
    }

    public int nAllianceID
    {
        get
        {
            return m_nAllianceID;
        }
        set
        {
            m_nAllianceID = value;
            m_pBGImage.color = NotSatisfiedColor;
            m_bIsSatisfy = false;
            LM.setText(m_pNameText, "com@UnKnowUser");
            OnSetAllianceID();
        }
    }

    public string strUserName
    {
        get
        {
            return m_strUserName;
        }
        set
        {
            // Assigning the same name again after it was confirmed does nothing, so reopening the
            // editor and ending input unchanged sends no second check; the same name while still
            // unconfirmed is checked again.
            if (m_strUserName == value && m_bIsSatisfy)
                return;
            m_strUserName = value;
            m_pBGImage.color = NotSatisfiedColor;
            m_bIsSatisfy = false;
            OnSetUserName();
        }
    }

    public UserSimpleInfo pUserSimpleInfo
    {
        get
        {
            return m_pUserSimpleInfo;
        }
        // Confirms at once and copies uin into m_nUserID directly rather than through nUserID, so
        // no new lookup starts; the value is read field by field, so it must not be null.
        set
        {
            m_pUserSimpleInfo = value;
            m_pBGImage.color = SatisfyColor;
            m_bIsSatisfy = true;
            m_nUserID = m_pUserSimpleInfo.uin;
            m_pNameText.text = m_pUserSimpleInfo.name;
        }
    }

    public UnionSimpleInfo pUnionSimpleInfo
    {
        get
        {
            return m_pUnionSimpleInfo;
        }
        set
        {
            m_pUnionSimpleInfo = value;
            m_pBGImage.color = SatisfyColor;
            m_bIsSatisfy = true;
            m_nAllianceID = m_pUnionSimpleInfo.union_id;
            // Nick in parentheses, then the name: nick "AB" and name "Wolves" give "(AB) Wolves".
            m_pNameText.text =  "(" + m_pUnionSimpleInfo.union_nick + ") " + m_pUnionSimpleInfo.union_name;
        }
    }

    // Use this for initialization
    void Awake() {
        m_pBGImage = transform.GetComponent<Image>();
        m_pNameText = transform.Find("Text").GetComponent<Text>(); 
	}

    /// <summary>
    /// Alliance ids have no cache step; each assignment adds the listener and sends a request for a
    /// one-element list.
    /// </summary>
    private void OnSetAllianceID()
    {
        AllianceCreateAndJoinService.instance.addEventListener("ON_GET_ALLIANCE_SIMPLE_INFO", OnGetUnionSimpleInfo);

        AllianceCreateAndJoinService.instance.reqAllianceSimpleInfo(new List<int> { m_nAllianceID });
    }

    private void OnGetUnionSimpleInfo(TEvent pTEvent)
    {
        // The event data is expected to be a List<UnionSimpleInfo>.
        List<UnionSimpleInfo> pList = pTEvent.data as List<UnionSimpleInfo>;

        // Replies that do not hold the current alliance id (an older id's, or another component's)
        // leave the listener in place until the matching one arrives.
        if (!pList.Exists(p => p.union_id == m_nAllianceID))
            return;
        // The listener is removed before pUnionSimpleInfo is assigned, so that assignment cannot
        // re-enter this handler.
        AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_ALLIANCE_SIMPLE_INFO", OnGetUnionSimpleInfo);

        foreach (UnionSimpleInfo pInfo in pList)
        {
            if (pInfo.union_id == m_nAllianceID)
            {
                pUnionSimpleInfo = pInfo;
            }
        }
    }

    private void OnSetUserID()
    {
        // A non-null result confirms immediately; only a miss goes to the server.
        UserSimpleInfo pSimpleInfo = AllianceCreateAndJoinService.instance.getUserSimpleInfoByID(m_nUserID, false);

        if (pSimpleInfo != null)
        {
            pUserSimpleInfo = pSimpleInfo;
        }
        else
        {
            // Both success and fail listeners are added together, and whichever handler runs
            // removes both.
            AllianceCreateAndJoinService.instance.addEventListener("ON_GET_USER_SIMPLE_INFO", OnGetUserSimpleInfoSuccess);
            AllianceCreateAndJoinService.instance.addEventListener("ON_GET_USER_SIMPLE_INFO_FAIL", OnGetUserSimpleInfoFail);
            m_uTransDex = AllianceCreateAndJoinService.instance.reqUserSimpleInfo(new List<int> { m_nUserID });
        }
    }

    /// <summary>
    /// This handler does not compare transDex; it drops both listeners and leaves the label on the
    /// reset text.
    /// </summary>
    private void OnGetUserSimpleInfoFail(TEvent pTEvent)
    {
        AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO", OnGetUserSimpleInfoSuccess);
        AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO_FAIL", OnGetUserSimpleInfoFail);

        m_pBGImage.color = NotSatisfiedColor;
        m_bIsSatisfy = false;
    }

    private void OnGetUserSimpleInfoSuccess(TEvent pTEvent)
    {
        if (pTEvent.transDex != m_uTransDex)
            return;
        AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO", OnGetUserSimpleInfoSuccess);
        AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO_FAIL", OnGetUserSimpleInfoFail);

        List<UserSimpleInfo> pList = pTEvent.data as List<UserSimpleInfo>;

        // Only the entry whose uin equals the current id is applied; other entries in the reply
        // are skipped.
        foreach (UserSimpleInfo pInfo in pList)
        {
            if (pInfo.uin == m_nUserID)
            {
                pUserSimpleInfo = pInfo;
            }
        }
    }

    /// <summary>
    /// The typed name is shown at once while the check is pending, and the check is sent with the
    /// argument 3.
    /// </summary>
    private void OnSetUserName()
    {
        m_pNameText.text = m_strUserName;
        AllianceCreateAndJoinService.instance.addEventListener("ON_CHECK_USER_NAME_RESPONSE", OnCheckUserResponse);
        AllianceCreateAndJoinService.instance.reqCheckWordEnable(m_strUserName, 3);
    }

    private void OnCheckUserResponse(TEvent pTEvent)
    {
        CmdRspCheckName outMsg = pTEvent.data as CmdRspCheckName;

        // A reply for another name (one typed before) leaves the listener in place until the
        // current name's arrives.
        if (outMsg.name != m_strUserName)
            return;
        AllianceCreateAndJoinService.instance.removeEventListener("ON_CHECK_USER_NAME_RESPONSE", OnCheckUserResponse);

        // Confirms only when the response flag is not 1.
        if (outMsg.flag != 1)
        {
            m_pBGImage.color = SatisfyColor;
            m_bIsSatisfy = true;
            // The id comes from the response, so SendMail can fall back to nUserID when no info
            // object is set.
            m_nUserID = outMsg.user_id;
        }
        else
        {
            // The setter already applied NotSatisfiedColor, so flag 1 only needs to keep the state
            // unconfirmed.
            m_bIsSatisfy = false;
        }
    }

    /// <summary>
    /// A reply may still be pending when the component is destroyed, so every listener it could
    /// hold is removed here.
    /// </summary>
    private void OnDestroy()
    {
        AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_ALLIANCE_SIMPLE_INFO", OnGetUnionSimpleInfo);
        AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO", OnGetUserSimpleInfoSuccess);
        AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO_FAIL", OnGetUserSimpleInfoFail);
        AllianceCreateAndJoinService.instance.removeEventListener("ON_CHECK_USER_NAME_RESPONSE", OnCheckUserResponse);
    }
}
