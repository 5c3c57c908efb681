/*
 * Shows a confirmation panel for expelling one alliance member. Create instantiates the prefab,
 * and InitView stores the member and marks the view dirty, so the next Update draws the member's
 * name. Two service events keep the panel current, and member changes are applied only when they
 * concern the same user ID. The banish button sends a kick request carrying the typed reason and
 * closes the panel, while cancel just closes it.
 */
using UnityEngine;
using UnityEngine.UI;
using data;

public class AllianceBanishView : MonoBehaviour {
    private DBUnionUser m_pDBUnionUser;
    private InputField m_pInputField;
    private Text m_pNameText;
    private Text m_pNumText;
    private bool m_bInvalidate = false;
    public static AllianceBanishView Create() {
        GameObject tPrefab = (GameObject)Resources.Load<GameObject>("ui/alliance/alliancemember/AllianceBanishView");
        GameObject tGameObject = (GameObject)MonoBehaviour.Instantiate(tPrefab);
        AllianceBanishView tSelectView = tGameObject.GetComponent<AllianceBanishView>();
        return tSelectView;
    }
    /// <summary>
    /// Also called from OnMemberChange with the fresh record; the redraw waits for the next Update
    /// rather than running here.
    /// </summary>
    public void InitView(DBUnionUser pDBUnionUser) {
        m_pDBUnionUser = pDBUnionUser;
        m_bInvalidate = true;
    }
    void Awake() {
        m_pInputField = transform.Find("Panel/InputField").GetComponent<InputField>();
        m_pNameText = transform.Find("Panel/Text_Name").GetComponent<Text>();
        m_pNumText = transform.Find("Panel/Text_Num").GetComponent<Text>();
        // Listeners added here are removed in OnDestroy, so the shared service stops calling this
        // panel once it is gone.
        AllianceCreateAndJoinService.instance.addEventListener("ON_ALLIANCE_MEMBER_CHANGE", OnMemberChange);
        AllianceCreateAndJoinService.instance.addEventListener("ON_ALLIANCE_USER_SIMPLE_INFO_CHANGE", OnUserSimpleInfoChange);
    }

    private void OnUserSimpleInfoChange(TEvent pEvent) {
        m_bInvalidate = true;
    }

    private void OnMemberChange(TEvent pEvent) {
        DBUnionUser tDBUnionUser = pEvent.data as DBUnionUser;
        if (tDBUnionUser.user_id == m_pDBUnionUser.user_id) {
            InitView(tDBUnionUser);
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
        UserSimpleInfo tUserSimpleInfo = AllianceCreateAndJoinService.instance.getUserSimpleInfoByID(m_pDBUnionUser.user_id, true);
        if (tUserSimpleInfo != null) {
            m_pNameText.setText("AllianceBanishView@Text_Name", tUserSimpleInfo.name);
        }
    }

    public void OnTextChange() {
        // Typing 12 characters shows "12/150"; the count is only displayed here.
        m_pNumText.text = m_pInputField.text.Length.ToString() + "/150";
    }

	public void OnBanishBtnClick(){
        // When the player's own ID is involved in a mass, an alert appears and the panel stays
        // open with no request sent.
        if (AllianceCreateAndJoinService.instance.isInvoveInMass(LoginService.Instance.userID)) {
            Alert.Show(null,LM.getText("com@noLeaveWhenInMass2"));
            return;
        }
        AllianceMemberService.GetInstance.BanishMember (m_pDBUnionUser, m_pInputField.text);
        Destroy (this.gameObject);
	}

    public void OnCancelBtnClick() {
        Destroy(this.gameObject);
    }

    private void OnDestroy() {
        AllianceCreateAndJoinService.instance.removeEventListener("ON_ALLIANCE_MEMBER_CHANGE", OnMemberChange);
        AllianceCreateAndJoinService.instance.removeEventListener("ON_ALLIANCE_USER_SIMPLE_INFO_CHANGE", OnUserSimpleInfoChange);
    }
}
