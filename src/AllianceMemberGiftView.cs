/*
 * Lists shop items that can be gifted to the member stored in AllianceMemberGiftSession, with one
 * item category per tab. Tab changes and user info events only set a dirty flag. The next Update
 * then redraws the heading with the member's name and reloads the list for the selected tab. The
 * session must already hold a member before the first refresh, since RefreshView reads its user
 * ID.
 */
using UnityEngine;
using UnityEngine.UI;
using data;

public class AllianceMemberGiftView : MonoBehaviour {
    private SimpleTab m_pSimpleTab;
    private SimpleVList m_pVList;
    private Text m_pInfoText;
    private bool m_bInvalidate = false;
    public static AllianceMemberGiftView Create() {
        GameObject tPrefab = (GameObject)Resources.Load<GameObject>("ui/alliance/alliancemember/AllianceMemberGiftView");
        GameObject tGameObject = (GameObject)MonoBehaviour.Instantiate(tPrefab);
        AllianceMemberGiftView tSelectView = tGameObject.GetComponent<AllianceMemberGiftView>();
        return tSelectView;
    }
    public void InitView(GameObject pPreView = null) {
        // Stores the given object on the PreView component; the list itself is filled on the next
        // Update.
        transform.GetComponent<PreView>().preView = pPreView;
        m_bInvalidate = true;
    }

	// Use this for initialization
	void Awake () {
        m_pInfoText = transform.Find("LayOut/Panel_Info/Text_Info").GetComponent<Text>();
        m_pSimpleTab = transform.Find("LayOut/TypeTab").GetComponent<SimpleTab>();
        m_pVList = transform.Find("LayOut/Panel/Mask/List").GetComponent<SimpleVList>();
        m_pSimpleTab.onTabChangeEvent += OnTabChange;

        AllianceCreateAndJoinService.instance.addEventListener("ON_ALLIANCE_USER_SIMPLE_INFO_CHANGE", OnUserSimpleInfoChange);
	}

    private void OnUserSimpleInfoChange(TEvent pEvent) {
        m_bInvalidate = true;
    }

    public void OnTabChange(int dex) {
        m_bInvalidate = true;
    }

    // Update is called once per frame
    void Update() {
        if (m_bInvalidate) {
            RefreshView();
        }
    }

    private void RefreshView() {
        m_bInvalidate = false;
        UserSimpleInfo tUserSimpleInfo = AllianceCreateAndJoinService.instance.getUserSimpleInfoByID(AllianceMemberGiftSession.GetInstance.pDBUnionUser.user_id, true);
        if (tUserSimpleInfo != null) {
            m_pInfoText.setText("AllianceMemberGiftView@Text_Info", tUserSimpleInfo.name);
        }

        // Tab indexes start at zero while shop types start at one, so the first tab (index 0) asks
        // for type 1.
        m_pVList.dataProvider = DataProviderUtil.getDataProvier(ShopConfProxy.GetInstance.GetShopItemVOsByType(m_pSimpleTab.selectedIndex + 1));
    }

    private void OnDestroy() {
        // Unity's null check also treats an already destroyed tab as null, so unhooking is skipped
        // then.
        if (m_pSimpleTab != null) {
            m_pSimpleTab.onTabChangeEvent -= OnTabChange;
        }
        AllianceCreateAndJoinService.instance.removeEventListener("ON_ALLIANCE_USER_SIMPLE_INFO_CHANGE", OnUserSimpleInfoChange);
    }
}
