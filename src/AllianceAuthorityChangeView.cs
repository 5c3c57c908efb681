/*
 * Dialog that changes one alliance member's authority level. Buttons at indexes 0 to 3 stand for
 * levels 1 to 4, and m_nSelectLevel holds the chosen level minus one. InitView,
 * SetAllianceAuthorityLevel and the two service events only set a dirty flag; Update redraws once
 * per frame while the flag is set. OnChangeBtnClick sends the selected level plus one to
 * AllianceMemberService and closes the dialog.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using data;

public class AllianceAuthorityChangeView : MonoBehaviour {

    private DBUnionUser m_pDBUnionUser;
    private List<Button> m_pButtonList;
    private Text m_pNameText;
    private bool m_bInvalidate;
    /// <summary>
    /// Zero-based: level 3 is stored as 2.
    /// </summary>
    private int m_nSelectLevel;

    public static AllianceAuthorityChangeView Create()
    {
        GameObject pPrefab = Resources.Load<GameObject>("ui/alliance/alliancemember/AllianceAuthorityChangeView");
        GameObject go = Instantiate(pPrefab) as GameObject;
        AllianceAuthorityChangeView pView = go.GetComponent<AllianceAuthorityChangeView>();
        return pView;
    }

    public void InitView(DBUnionUser pDBUnionUser)
    {
        m_pDBUnionUser = pDBUnionUser;
        SetAllianceAuthorityLevel(m_pDBUnionUser.user_level - 1);
    }

    void Awake()
    {
        m_pButtonList = new List<Button>();
        m_pNameText = transform.Find("Panel/Text_Name").GetComponent<Text>();
        // Panel_1 to Panel_4 give the buttons at list indexes 0 to 3.
        for (int i = 1; i <= 4; i++)
        {
            m_pButtonList.Add(transform.Find("Panel/Panel_Table/Panel_" + i).Find("Button").GetComponent<Button>());
        }
        AllianceCreateAndJoinService.instance.addEventListener("ON_ALLIANCE_MEMBER_CHANGE", OnMemberChange);
        AllianceCreateAndJoinService.instance.addEventListener("ON_ALLIANCE_USER_SIMPLE_INFO_CHANGE", OnUserSimpleInfoChange);
    }

    void OnUserSimpleInfoChange(TEvent pEvent)
    {
        m_bInvalidate = true;
    }

    /// <summary>
    /// Reinitialises only when the changed member is the one shown, which also resets the selection
    /// to that member's level.
    /// </summary>
    private void OnMemberChange(TEvent pEvent)
    {
        DBUnionUser pDBUnionUser = pEvent.data as DBUnionUser;
        if (pDBUnionUser.user_id == m_pDBUnionUser.user_id)
        {
            InitView(pDBUnionUser);
        }
    }

    /// <summary>
    /// The flag batches any number of changes within a frame into one RefreshView.
    /// </summary>
    void Update()
    {
        if (m_bInvalidate)
        {
            RefreshView();
        }
    }

    void RefreshView()
    {
        m_bInvalidate = false;
        UserSimpleInfo pUserInfo = AllianceCreateAndJoinService.instance.getUserSimpleInfoByID(m_pDBUnionUser.user_id);
        // The name text is updated only when the service already holds that user's info.
        if (pUserInfo != null)
        {
            LM.setText(m_pNameText, "AllianceAuthorityChangeView@Text_Name", pUserInfo.name, m_pDBUnionUser.user_level);
        }
        int nSelfLevel = TInstanceWithEventDispatcher<AllianceMemberService>.GetInstance.GetMyAllianceUser().user_level;
        
        // The selected level's button is disabled, and so is every index at or above the player's
        // own level minus one. For example, with an own level of 4, indexes 3 and up are disabled,
        // so only levels 1 to 3 can be chosen.
        for (int i = 0; i < 4; i++)
        {
            if (i == m_nSelectLevel)
            {
                m_pButtonList[i].interactable = false;
            }
            else
            {
                m_pButtonList[i].interactable = true;
            }

            if(i >= nSelfLevel - 1)
            {
                m_pButtonList[i].interactable = false;
            }
        }
    }

    public void SetAllianceAuthorityLevel(int nLevel)
    {
        m_nSelectLevel = nLevel;
        m_bInvalidate = true;
    }

    public void OnCloseBtnClick()
    {
        Destroy(gameObject);
    }

    public void OnChangeBtnClick()
    {
        // Adds one to turn the zero-based index back into a level.
        TInstanceWithEventDispatcher<AllianceMemberService>.GetInstance.ChengeAuthority(m_pDBUnionUser,m_nSelectLevel + 1);
        Destroy(gameObject);
    }

    void OnDestroy()
    {
        AllianceCreateAndJoinService.instance.removeEventListener("ON_ALLIANCE_MEMBER_CHANGE", OnMemberChange);
        AllianceCreateAndJoinService.instance.removeEventListener("ON_ALLIANCE_USER_SIMPLE_INFO_CHANGE", OnUserSimpleInfoChange);
    }
}
