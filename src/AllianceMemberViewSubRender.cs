/*
 * Renders one member row inside a rank group: rank icon, name, score and an action button that
 * opens AllianceMemberSelectView for that member. It listens for member changes, removing itself
 * when its member is no longer in the alliance list and otherwise flagging a redraw.
 */
using UnityEngine;
using UnityEngine.UI;
using data;

public class AllianceMemberViewSubRender : ARender {
    private Button m_pButton;
    private Image m_pIcon;
    private Text m_pName;
    private Text m_pPoint;
    void Awake() {
        m_pButton = transform.Find("Button").GetComponent<Button>();
        m_pIcon = transform.Find("Image_Icon").GetComponent<Image>();
        m_pName = transform.Find("Text_Name").GetComponent<Text>();
        m_pPoint = transform.Find("Text_Num").GetComponent<Text>();
        AllianceCreateAndJoinService.instance.addEventListener("ON_ALLIANCE_MEMBER_CHANGE", OnMemberChange);
    }

    private void OnMemberChange(TEvent pTEvent) {
        DBUnionUser tDBUnionUser = pTEvent.data as DBUnionUser;
        // The row is destroyed only when the event is about this row's member and that member can
        // no longer be found. Any other change, including one about another member, just flags a
        // redraw.
        if (tDBUnionUser.user_id == (this.data as DBUnionUser).user_id &&
            AllianceMemberService.GetInstance.GetAllianceUserDataByID((this.data as DBUnionUser).user_id) == null) {
            Destroy(this.gameObject);
        } else {
            _needRefreshView = true;
        }
    }

    protected override void refreshView() {
        DBUnionUser tDBUnionUser = (this.data as DBUnionUser);
        m_pIcon.sprite = TResources.loadSprite("icon/alliance/allianceLevel/" + tDBUnionUser.user_level, "png");
        UserSimpleInfo tUserSimpleInfo = AllianceCreateAndJoinService.instance.getUserSimpleInfoByID(tDBUnionUser.user_id, true);
        if (tUserSimpleInfo != null) {
            m_pName.text = tUserSimpleInfo.name;
            m_pPoint.text = tUserSimpleInfo.score.ToString("N0");
        }
        // The action button is hidden on the logged-in player's own row and shown on every other
        // row.
        if (tDBUnionUser.user_id == LoginService.Instance.loginInfo.home_user_data.base_info.uin) {
            m_pButton.gameObject.SetActive(false);
        } else {
            m_pButton.gameObject.SetActive(true);
        }
    }

    public void OnBtnClick() {
        AllianceMemberSelectView.Create().InitView(this.data as DBUnionUser, transform.root.gameObject);
    }

    void OnDestroy() {
        AllianceCreateAndJoinService.instance.removeEventListener("ON_ALLIANCE_MEMBER_CHANGE", OnMemberChange);
    }
}
