/*
 * Draws one list row for a group of alliance members, taking the title text and level icon from
 * the first member's user_level and feeding the whole group into a nested list.
 */
using data;
using UnityEngine;
using UnityEngine.UI;


public class AllianceResourceHelpViewRender : ARender
{
    private Image m_pLevelImage;
    private SimpleVList m_pSimpleVList;
    private Text m_pTitleText;

    void Awake()
    {
        m_pLevelImage = transform.Find("Panel_Head/Image").GetComponent<Image>();

        m_pSimpleVList = transform.GetComponent<SimpleVList>();

        m_pTitleText = transform.Find("Panel_Head/Text").GetComponent<Text>();
    }

    protected override void refreshView()
    {
        // The data must be a List<DBUnionUser>; any other value, or an empty list, destroys the
        // row instead.
        var pDataList = data as System.Collections.Generic.List<DBUnionUser>;

        if (pDataList != null && pDataList.Count > 0)
        {
            DBUnionUser pDBUnionUser = pDataList[0];

            // The title's text key is built from the level, such as
            // "AllianceAuthorityChangeView@Text_" followed by its number.
            LM.setText(m_pTitleText, "AllianceAuthorityChangeView@Text_" + pDBUnionUser.user_level);

            m_pLevelImage.sprite = TResources.loadSprite("icon/alliance/allianceLevel/" + pDBUnionUser.user_level);

            m_pSimpleVList.dataProvider = DataProviderUtil.getDataProvier(pDataList);
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
