/*
 * Pop-up of actions on one alliance member: send a gift, write mail, change rank or banish.
 * InitView stores the member and the screen to return to. The next Update draws the rank icon and
 * name and enables the rank and banish buttons based on the viewer's own rank. Each action opens
 * its follow-up view, passing the member along, and destroys this pop-up.
 */
using UnityEngine;
using UnityEngine.UI;
using data;

public class AllianceMemberSelectView : MonoBehaviour {
    private Button m_pBanishButton;
    private Button m_pLevelButton;
    private DBUnionUser m_pDBUnionUser;
    /// <summary>
    /// Passed on to the gift and mail views; the rank and banish views are created without it.
    /// </summary>
    private GameObject m_pPreView;
    private Image m_pIcon;
    private Text m_pName;
    private bool m_bInvalidate = false;
    public static AllianceMemberSelectView Create() {
        GameObject tPrefab = (GameObject)Resources.Load<GameObject>("ui/alliance/alliancemember/AllianceMemberSelectView");
        GameObject tGameObject = (GameObject)MonoBehaviour.Instantiate(tPrefab);
        AllianceMemberSelectView tSelectView = tGameObject.GetComponent<AllianceMemberSelectView>();
        return tSelectView;
    }
    public void InitView(DBUnionUser pDBUnionUser, GameObject pPreView) {
        m_pDBUnionUser = pDBUnionUser;
        m_pPreView = pPreView;
        m_bInvalidate = true;
    }
    void Awake() {
        m_pBanishButton = transform.Find("Panel/Button_Banish").GetComponent<Button>();
        m_pIcon = transform.Find("Panel/Image_Icon").GetComponent<Image>();
        m_pLevelButton = transform.Find("Panel/Button_Level").GetComponent<Button>();
        m_pName = transform.Find("Panel/Text_Name").GetComponent<Text>();
        AllianceCreateAndJoinService.instance.addEventListener("ON_ALLIANCE_MEMBER_CHANGE", OnMemberChange);
        AllianceCreateAndJoinService.instance.addEventListener("ON_ALLIANCE_USER_SIMPLE_INFO_CHANGE", OnUserSimpleInfoChange);
    }

    private void OnUserSimpleInfoChange(TEvent pEvent) {
        m_bInvalidate = true;
    }

    private void OnMemberChange(TEvent pEvent) {
        DBUnionUser tDBUnionUser = pEvent.data as DBUnionUser;
        // Events about other members are ignored; a match reloads the stored record and keeps the
        // same return screen.
        if (tDBUnionUser.user_id == m_pDBUnionUser.user_id) {
            InitView(tDBUnionUser, m_pPreView);
        }
    }

    // Update is called once per frame
    void Update() {
        if (m_bInvalidate) {
            RefreshView();
        }
    }
    private void RefreshView() {
        m_bInvalidate = false;
        m_pIcon.sprite = TResources.loadSprite("icon/alliance/allianceLevel/" + m_pDBUnionUser.user_level, "png");
        UserSimpleInfo tUserSimpleInfo = AllianceCreateAndJoinService.instance.getUserSimpleInfoByID(m_pDBUnionUser.user_id, true);
        if (tUserSimpleInfo != null) {
            m_pName.text = tUserSimpleInfo.name;
        }
        // Reads the logged-in player's own rank from the alliance member list.
        int nLevel = AllianceMemberService.GetInstance.GetMyAllianceUser().user_level;
        // Rank changes need the viewer at rank 3 or above and strictly above the target: viewer 3
        // with target 2 enables the button, viewer 3 with target 3 does not.
        if (nLevel < 3 || m_pDBUnionUser.user_level >= nLevel) {
            m_pLevelButton.interactable = false;
        } else {
            m_pLevelButton.interactable = true;
        }
        // Banishing needs rank 4 or above and a higher rank than the target, so a rank 3 viewer
        // can change a rank 2 member's rank but cannot banish them.
        if (nLevel < 4 || m_pDBUnionUser.user_level >= nLevel) {
            m_pBanishButton.interactable = false;
        } else {
            m_pBanishButton.interactable = true;
        }
    }

    public void OnGiftBtnClick() {
        // The session must hold the member before the gift view is created, because that view
        // reads the session when it refreshes.
        AllianceMemberGiftSession.GetInstance.CreateSession(m_pDBUnionUser);
        AllianceMemberGiftView.Create().InitView(m_pPreView);
        Destroy(this.gameObject);
    }

    public void OnMessageBtnClick() {
        // When no info object comes back, the mail view is opened with just the user ID.
        UserSimpleInfo tUserSimpleInfo = AllianceCreateAndJoinService.instance.getUserSimpleInfoByID(m_pDBUnionUser.user_id, false);
        if (tUserSimpleInfo != null) {
            SendMailView.Create().InitViewWithUserSimpleInfo(tUserSimpleInfo, m_pPreView);
        } else {
            SendMailView.Create().InitViewWithUserID(m_pDBUnionUser.user_id, m_pPreView);
        }
        Destroy(this.gameObject);
    }

    public void OnLevelBtnClick() {
        AllianceAuthorityChangeView.Create().InitView(m_pDBUnionUser);
        Destroy(this.gameObject);
    }

    public void OnBanishBtnClick() {
        AllianceBanishView.Create().InitView(m_pDBUnionUser);
        Destroy(this.gameObject);
    }

    public void OnCloseBtnClick() {
        Destroy(this.gameObject);
    }

    private void OnDestroy() {
        AllianceCreateAndJoinService.instance.removeEventListener("ON_ALLIANCE_MEMBER_CHANGE", OnMemberChange);
        AllianceCreateAndJoinService.instance.removeEventListener("ON_ALLIANCE_USER_SIMPLE_INFO_CHANGE", OnUserSimpleInfoChange);
    }
}
