/*
 * Renders one AllianceEventRankInfo list row: the member's rank icon, name and point total, looked
 * up through AllianceCreateAndJoinService by user id. A row with no data or no user info destroys
 * its own GameObject. The manage button opens AllianceMemberSelectView for the row's user.
 */
using UnityEngine;
using data;
using UnityEngine.UI;

public class EventAllianceRankRender : ARender
{
    private Image m_pIconImage;
    private Text m_pNameText;
    private Text m_pNumText;

    //---------------------------------------
    void Awake()
    {
        m_pIconImage = this.GetTImage("Image_Icon");
        m_pNameText = this.GetTText("Text_Name");
        m_pNumText = this.GetTText("Text_Num");
    }

    protected override void refreshView()
    {
        AllianceEventRankInfo pAllianceEventRankInfo = this.data as AllianceEventRankInfo;
        if (pAllianceEventRankInfo != null)
        {
            // On the logged-in player's own row, the child "Button" is made non-interactable, so
            // OnManageBtnClick cannot be triggered from it.
            if (pAllianceEventRankInfo.pDBUnionUser.user_id == LoginService.Instance.loginInfo.home_user_data.base_info.uin)
            {
                Transform pTransform = transform.Find("Button");
                if (pTransform != null)
                {
                    pTransform.GetComponent<Button>().interactable = false;
                }
            }

            UserSimpleInfo pInfo = AllianceCreateAndJoinService.instance.getUserSimpleInfoByID(pAllianceEventRankInfo.pDBUnionUser.user_id, true);
            if (pInfo != null)
            {
                // The icon path ends in the user's rank, so rank 3 loads
                // "icon/alliance/allianceLevel/3" as png. Points use N0 grouping, so 12345 shows
                // as "12,345" in an English culture.
                m_pIconImage.sprite = TResources.loadSprite("icon/alliance/allianceLevel/" + pInfo.rank, "png");
                m_pNameText.text = pInfo.name;
                m_pNumText.text = pAllianceEventRankInfo.nPoint.ToString("N0");
            }
            else
            {
                GameObject.Destroy(gameObject);
            }
        }
        else
        {
            GameObject.Destroy(gameObject);
        }
    }

    //-----------------------------
    public void OnManageBtnClick()
    {
        AllianceMemberSelectView.Create().InitView((this.data as AllianceEventRankInfo).pDBUnionUser, transform.root.gameObject);
    }
}
