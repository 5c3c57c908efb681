/*
 * Panel showing the current holder of a special position: leader name with alliance tag, map
 * position, notice text and icon. Create instantiates the prefab, whose Awake caches the child
 * widgets before InitView runs. InitView picks a panel from the passed player and alliance, then
 * requests boss user data. Both InitView and the success reply only set m_bInvalidate, and Update
 * redraws on the next frame. The buttons open further views and pass this object as the one to
 * return to.
 */
using data;
using UnityEngine;
using UnityEngine.UI;

public class KnightedEmperorView : MonoBehaviour
{
    private BossUserData m_pBossUserData;
    private GameObject m_pInfoPanel;
    private GameObject m_pNonePanel;
    private Image m_pIconImage;
    private RollNoticeBarScript m_pNoticeRollNoticeBarScript;
    private Text m_pLeaderNameText;
    private Text m_pPositionText;
    private UnionSimpleInfo m_pBossUnion;
    private UserSimpleInfo m_pUnionBoss;
    /// <summary>
    /// Dirty flag: set when inputs change and cleared by RefreshView, so drawing happens at most
    /// once per Update however many changes arrived.
    /// </summary>
    private bool m_bInvalidate = false;
    private int m_nServer;

    public static KnightedEmperorView Create()
    {
        GameObject go = (GameObject)Resources.Load("ui/knighted/KnightedEmperorView");
        // Instantiate runs Awake on the new active object, so the cached widget references exist
        // before InitView is called.
        return (GameObject.Instantiate(go) as GameObject).GetComponent<KnightedEmperorView>();
    }

    public void InitView(int nServer, UserSimpleInfo pUnionBoss = null, UnionSimpleInfo pBossUnion = null, GameObject pPreView = null)
    {
        m_nServer = nServer;
        m_pBossUnion = pBossUnion;
        m_pUnionBoss = pUnionBoss;
        transform.GetComponent<PreView>().preView = pPreView;
        // Both the player and the alliance are needed for the info panel; RefreshView can still
        // switch to it later from the server data.
        if (m_pUnionBoss == null || m_pBossUnion == null)
        {
            m_pNonePanel.SetActive(true);
            m_pInfoPanel.SetActive(false);
        }
        else
        {
            m_pNonePanel.SetActive(false);
            m_pInfoPanel.SetActive(true);
        }
        MiracleService.Instance.addEventListener("ON_GET_BOSS_USER_DATA_SUCCESS", OnGetBossUserDataSuccess);
        MiracleService.Instance.addEventListener("ON_GET_BOSS_USER_DATA_FAIL", OnGetBossUserDataFail);
        MiracleService.Instance.reqGetBossUserData();
        m_bInvalidate = true;
    }

    private void OnGetBossUserDataFail(TEvent pEvent)
    {
        MiracleService.Instance.removeEventListener("ON_GET_BOSS_USER_DATA_SUCCESS", OnGetBossUserDataSuccess);
        MiracleService.Instance.removeEventListener("ON_GET_BOSS_USER_DATA_FAIL", OnGetBossUserDataFail);
        // Only an alert is shown; the panels and texts stay as InitView set them.
        Alert.Show(null, LM.getText("com@GetKnightedFail"), null, string.Empty);
    }

    private void OnGetBossUserDataSuccess(TEvent pEvent)
    {
        MiracleService.Instance.removeEventListener("ON_GET_BOSS_USER_DATA_SUCCESS", OnGetBossUserDataSuccess);
        MiracleService.Instance.removeEventListener("ON_GET_BOSS_USER_DATA_FAIL", OnGetBossUserDataFail);
        m_pBossUserData = pEvent.data as BossUserData;
        m_bInvalidate = true;
    }

    void Awake()
    {
        m_pIconImage = transform.Find("Panel/Panel_Info/Panel_Desc/Image_Icon").GetComponent<Image>();
        m_pInfoPanel = transform.Find("Panel/Panel_Info").gameObject;
        m_pLeaderNameText = transform.Find("Panel/Panel_Info/Panel_Desc/Text_Name").GetComponent<Text>();
        m_pNonePanel = transform.Find("Panel/Panel_None").gameObject;
        m_pPositionText = transform.Find("Panel/Panel_Info/Panel_Desc/Text_Position").GetComponent<Text>();
        m_pNoticeRollNoticeBarScript = transform.Find("Panel/Panel_Info/Panel_Title/Mask").GetComponent<RollNoticeBarScript>();
    }

    void Update()
    {
        if (m_bInvalidate)
        {
            RefreshView();
        }

    }

    private void RefreshView()
    {
        m_bInvalidate = false;
        // Boss data with a non-zero union_id turns the info panel on; nothing here turns it off
        // again.
        if (m_pBossUserData != null && m_pBossUserData.union_id != 0)
        {
            m_pNonePanel.SetActive(false);
            m_pInfoPanel.SetActive(true);
        }
        if (m_pInfoPanel.activeSelf)
        {
            if (m_pBossUserData != null && m_pBossUserData.union_id != 0)
            {
                m_pPositionText.text = PositionUtil.getStr(m_pBossUserData.position);
            }
            if (m_pUnionBoss != null && m_pUnionBoss.uin != 0)
            {
                if (m_pBossUnion != null && m_pBossUnion.union_id != 0)
                {
                    m_pLeaderNameText.text = "[" + m_pBossUnion.union_nick + "] " + m_pUnionBoss.name;
                }
                else
                {
                    m_pLeaderNameText.text = m_pUnionBoss.name;
                }
                // Without server data the position falls back to the player's server, e.g. server
                // 7 shows "K : 7".
                if (m_pBossUserData == null && m_pUnionBoss.uin != 0)
                {
                    m_pPositionText.text = "K : " + m_pUnionBoss.server;
                }
                // Runs on every refresh that has a player, so the notice is handed to the roll bar
                // again each time.
                m_pNoticeRollNoticeBarScript.AddMessage(m_pUnionBoss.notice, false);
                m_pIconImage.sprite = TResources.loadSprite("icon/hero/head/" + m_pUnionBoss.hero_id, "png");
            }
            else if (m_pBossUnion != null && m_pBossUnion.union_id != 0)
            {
                m_pLeaderNameText.text = m_pBossUnion.union_boss_name;
                if (m_pBossUserData == null)
                {
                    m_pPositionText.text = string.Empty;
                }
                m_pIconImage.sprite = TResources.loadSprite("icon/alliance/slogan/" + m_pBossUnion.union_pic, "png");
            }
        }
    }

    public void OnEmpireKnightedBtnClick()
    {
        // Opens KnightedView with first argument 3 and the current server, with this panel as the
        // view to return to.
        KnightedView.Create().InitView(3, m_nServer, null, null, gameObject);
    }

    public void OnKingKnightedBtnClick()
    {
        // Same as the empire button but with first argument 2.
        KnightedView.Create().InitView(2, m_nServer, null, null, gameObject);
    }

    public void OnInfoBtnClick()
    {
        // Links the info view back to this panel and sets isBack.
        PreView kPreView = MiracleInfoView.create().GetComponent<PreView>();
        kPreView.preView = gameObject;
        kPreView.isBack = true;
    }
}
