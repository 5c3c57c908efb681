/*
 * Renders one rank group of the member list: a header with the rank's title and icon, and an inner
 * list of that rank's members. Empty groups remove themselves, and the info button opens a detail
 * view for the group's rank.
 */
using UnityEngine;
using UnityEngine.UI;
using data;
using System.Collections.Generic;

public class AllianceMemberViewRender : ARender {
    private Image m_pLevelImage;
    private SimpleVList m_pSimpleVList;
    private Text m_pTitleText;
    private int m_nLevel;
    void Awake() {
        m_pLevelImage = transform.Find("Panel_Head/Image").GetComponent<Image>();
        m_pSimpleVList = transform.GetComponent<SimpleVList>();
        m_pTitleText = transform.Find("Panel_Head/Text").GetComponent<Text>();
    }

    // Use this for initialization
    void Start() {
        refreshView();
        _needRefreshView = false;
    }

    protected override void refreshView() {
        List<DBUnionUser> tUserLevelData = (this.data as List<DBUnionUser>);
        if (tUserLevelData != null && tUserLevelData.Count > 0) {
            // The lists come grouped by rank, so every member shares one rank and the first entry
            // gives it.
            DBUnionUser tDBUnionUser = tUserLevelData[0];
            m_nLevel = tDBUnionUser.user_level;
            m_pTitleText.setText("AllianceAuthorityChangeView@Text_" + m_nLevel);
            m_pLevelImage.sprite = TResources.loadSprite("icon/alliance/allianceLevel/" + m_nLevel, "png");
            m_pSimpleVList.dataProvider = DataProviderUtil.getDataProvier(tUserLevelData);
        } else {
            // An empty rank, e.g. no members at rank 2, destroys the whole group row.
            Destroy(this.gameObject);
        }
    }
    public void OnInfoBtnClick() {
        ALAuthority2ndView.create().InitView(m_nLevel, transform.root.gameObject);
    }
}
