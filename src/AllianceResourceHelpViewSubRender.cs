/*
 * Draws one member row with a level icon, the name and score from cached simple info, and a help
 * button that is hidden on the player's own row. A click opens the resource help popup aimed at
 * this member.
 */
using data;
using UnityEngine;
using UnityEngine.UI;


public class AllianceResourceHelpViewSubRender : ARender
{
    private Button m_pButton;
    private Image m_pIcon;
    private Text m_pName;
    private Text m_pPoint;

    void Awake()
    {
        m_pButton = transform.Find("Button").GetComponent<Button>();
        m_pIcon = transform.Find("Image_Icon").GetComponent<Image>();
        m_pName = transform.Find("Text_Name").GetComponent<Text>();
        m_pPoint = transform.Find("Text_Num").GetComponent<Text>();
    }

    protected override void refreshView()
    {
        DBUnionUser pDBUnionUser = this.data as DBUnionUser;

        m_pIcon.sprite = TResources.loadSprite("icon/alliance/allianceLevel/" + pDBUnionUser.user_level);

        UserSimpleInfo pUserSimpleInfo = AllianceCreateAndJoinService.instance.getUserSimpleInfoByID(pDBUnionUser.user_id, true);

        // When no simple info comes back, the name and score texts keep whatever they held before.
        if (pUserSimpleInfo != null)
        {
            m_pName.text = pUserSimpleInfo.name;

            m_pPoint.text = pUserSimpleInfo.score.ToString("N0");
        }

        // The player cannot help themselves, so the button is hidden when the row's user_id
        // matches the logged-in uin.
        if (pDBUnionUser.user_id == LoginService.Instance.loginInfo.home_user_data.base_info.uin)
        {
            m_pButton.gameObject.SetActive(false);
        }
        else
        {
            m_pButton.gameObject.SetActive(true);
        }
    }

    public void OnHelpBtnClick()
    {
        AllianceResourceHelpSelectView pView = AllianceResourceHelpSelectView.Create();

        // The root object is passed as the popup's preview.
        pView.InitView(this.data as DBUnionUser, transform.root.gameObject);
    }
}
