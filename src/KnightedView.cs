/*
 * Screen listing titles for a server and type, with an overlord info panel for types 1 and 4.
 * InitView records the server, type, and optional boss and boss alliance. It then opens a
 * KnightedSession, picks which panels show, and flags a refresh. Update then runs RefreshView once
 * to fill the info panel. The session's change event refills the title list, and matching
 * appointment notices rebuild the session. Destroying the view removes its listeners and disposes
 * the session.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using data;

public class KnightedView : MonoBehaviour
{
    private GameObject m_pInfoPanel;
    private GameObject m_pNonePanel;
    private GameObject m_pPanel1;
    private GameObject m_pPanel2;
    private Image m_pIconImage;
    private Image m_pRankImage;
    private Image m_pVipLevelImage;
    private KingdomVO m_pKingdomVO;
    private RollNoticeBarScript m_pNoticeRollNoticeBarScript;
    private SimpleVList m_pSimpleVList;
    private Text m_pAllianceNameText;
    private Text m_pLeaderNameText;
    private Text m_pTitleText;
    /// <summary>
    /// Optional. A union_id of 0 counts as no alliance, the same as null.
    /// </summary>
    private UnionSimpleInfo m_pBossUnion = null;
    private UserSimpleInfo m_pUnionBoss = null;
    /// <summary>
    /// Set by InitView and cleared by RefreshView, so each InitView causes one refresh.
    /// </summary>
    private bool m_bInvalidate;

    private int m_nServer;
    private int m_nType;

    static public KnightedView Create()
    {
        GameObject pPrefab = Resources.Load<GameObject>("ui/knighted/KnightedView");
        GameObject pViewGO = (UnityEngine.Object.Instantiate(pPrefab) as GameObject);
        return pViewGO.GetComponent<KnightedView>();
    }
    
    /// <summary>
    /// 加载UI,初始化数据
    /// </summary>
    public void InitView(int nType, int nServer = 0, UserSimpleInfo pUnionBoss = null, UnionSimpleInfo pBossUnion = null, GameObject pPreView = null)
    {
        m_nServer = nServer;
        m_nType = nType;
        // Null for an unknown server, in which case RefreshView leaves the title text unchanged.
        m_pKingdomVO = KingdomProxy.instance.getKingdomVOByID(m_nServer);
        m_pBossUnion = pBossUnion;
        m_pUnionBoss = pUnionBoss;

        TInstanceWithEventDispatcher<KnightedSession>.GetInstance.CreateSession(m_nServer, m_nType);

        transform.GetComponent<PreView>().preView = pPreView;

        // Only types 1 and 4 show the overlord panels; the info panel needs the leader or
        // the alliance, otherwise the empty panel shows.
        if (m_nType == 1 || m_nType == 4)
        {
            m_pPanel1.SetActive(true);
            m_pPanel2.SetActive(true);

            // For example, no boss with an alliance of union_id 7 shows the info panel, while no
            // boss with union_id 0 shows the empty panel.
            if (m_pUnionBoss == null && (m_pBossUnion == null || m_pBossUnion.union_id == 0))
            {
                m_pNonePanel.SetActive(true);
                m_pInfoPanel.SetActive(false);
            }
            else
            {
                m_pNonePanel.SetActive(false);
                m_pInfoPanel.SetActive(true);
            }
        }
        else
        {
            // Other types hide all four panels, so RefreshView skips the info section.
            m_pPanel1.SetActive(false);
            m_pPanel2.SetActive(false);
            m_pInfoPanel.SetActive(false);
            m_pNonePanel.SetActive(false);
        }

        m_bInvalidate = true;
    }

    void Awake()
    {
        m_pAllianceNameText = transform.Find("Panel/Panel_Info/Panel_1/Text").GetComponent<Text>();
        m_pIconImage = transform.Find("Panel/Panel_Info/Panel_2/Image_Icon").GetComponent<Image>();
        m_pInfoPanel = transform.Find("Panel/Panel_Info").gameObject;
        m_pLeaderNameText = transform.Find("Panel/Panel_Info/Panel_2/Text_Name").GetComponent<Text>();
        m_pNonePanel = transform.Find("Panel/Panel_None").gameObject;
        m_pNoticeRollNoticeBarScript = transform.Find("Panel/Panel_Info/Panel_2/Panel/Mask").GetComponent<RollNoticeBarScript>();
        m_pPanel1 = this.GetTGameObject("Panel/Panel_1");
        m_pPanel2 = this.GetTGameObject("Panel/Panel_2");
        m_pRankImage = transform.Find("Panel/Panel_Info/Panel_2/Image_Rank").GetComponent<Image>();
        m_pSimpleVList = transform.Find("Panel/Panel_List/Mask/List").GetComponent<SimpleVList>();
        m_pTitleText = transform.Find("ViewTopUI/nameTxt").GetComponent<Text>();
        m_pVipLevelImage = transform.Find("Panel/Panel_Info/Panel_2/Image_VipLevel").GetComponent<Image>();

        // Listeners attach in Awake, before InitView opens the session, so they are in place for
        // its change events.
        TInstanceWithEventDispatcher<KnightedSession>.GetInstance.AddEventListener("ON_SESSION_CHANGE", OnSessionChange);
        TInstanceWithEventDispatcher<KnightedService>.GetInstance.AddEventListener(KnightedService.ON_KNIGHTED_CHANGE, OnInfoChange);
    }

    private void OnInfoChange(TEvent pEvent)
    {
        CmdRspNoticeAppointed pInfo = pEvent.data as CmdRspNoticeAppointed;

        // Uses the same notice-to-view type mapping as KnightedSelectView.
        if (pInfo.type == 1 && (m_nType == 1 || m_nType == 4))
        {
            TInstanceWithEventDispatcher<KnightedSession>.GetInstance.CreateSession(m_nServer, m_nType);
        }
        else if (pInfo.type == 2 && (m_nType == 2 || m_nType == 3))
        {
            TInstanceWithEventDispatcher<KnightedSession>.GetInstance.CreateSession(m_nServer, m_nType);
        }
    }

    private void OnSessionChange(TEvent pEvent)
    {
        m_pSimpleVList.dataProvider = DataProviderUtil.getDataProvier(TInstanceWithEventDispatcher<KnightedSession>.GetInstance.pKnightedAdvancedVOList);
    }

    void Update()
    {
        // Deferring the work to Update means several InitView calls within one frame lead to a
        // single refresh.
        if (m_bInvalidate)
        {
            RefreshView();
        }
    }

    /// <summary>
    /// 刷新UI
    /// </summary>
    private void RefreshView()
    {
        m_bInvalidate = false;

        if (m_pKingdomVO != null)
        {
            m_pTitleText.text = m_pKingdomVO.name2;
        }

        // activeSelf is as InitView left it, so the info section fills only when that panel is
        // showing.
        if (m_pInfoPanel.activeSelf)
        {
            // A boss player takes priority. The alliance tag and name are shown when the alliance
            // has a nonzero union_id, otherwise just the name.
            if (m_pUnionBoss != null)
            {
                if (m_pBossUnion != null && m_pBossUnion.union_id != 0)
                {
                    LM.setText(m_pAllianceNameText, "com@KnightedBoss", m_pBossUnion.union_name);
                    m_pLeaderNameText.text = "[" + m_pBossUnion.union_nick + "] " + m_pUnionBoss.name;
                }
                else
                {
                    m_pAllianceNameText.text = string.Empty;
                    m_pLeaderNameText.text = m_pUnionBoss.name;
                }

                // Adds to the roll bar without clearing it, so each refresh adds the boss notice
                // again.
                m_pNoticeRollNoticeBarScript.AddMessage(m_pUnionBoss.notice);
                m_pIconImage.sprite = TResources.loadSprite("icon/hero/head/" + m_pUnionBoss.hero_id);
                // Both branches use a fixed level of 5 in the rank sprite path.
                m_pRankImage.sprite = TResources.loadSprite("icon/alliance/allianceLevel/" + 5);
                m_pVipLevelImage.sprite = TResources.loadSprite("icon/vip/" + m_pUnionBoss.vip);
            }
            else if (m_pBossUnion != null && m_pBossUnion.union_id != 0)
            {
                // With only an alliance, the alliance's boss name and slogan image are shown and
                // the VIP badge is hidden.
                LM.setText(m_pAllianceNameText, "com@KnightedBoss", m_pBossUnion.union_name);
                m_pLeaderNameText.text = m_pBossUnion.union_boss_name;
                m_pIconImage.sprite = TResources.loadSprite("icon/alliance/slogan/" + m_pBossUnion.union_pic);
                m_pRankImage.sprite = TResources.loadSprite("icon/alliance/allianceLevel/" + 5);
                m_pVipLevelImage.gameObject.SetActive(false);
            }
        }
    }

    void OnDestroy()
    {
        TInstanceWithEventDispatcher<KnightedService>.GetInstance.RemoveEventListener(KnightedService.ON_KNIGHTED_CHANGE, OnInfoChange);
        TInstanceWithEventDispatcher<KnightedSession>.GetInstance.RemoveEventListener("ON_SESSION_CHANGE", OnSessionChange);
        // Disposes the shared session singleton.
        TInstanceWithEventDispatcher<KnightedSession>.GetInstance.Dispose();
    }

    public void OnInfoBtnClick()
    {
        // Opens the info screen with this view as its previous screen and isBack set to true.
        PreView pPreView = MiracleInfoView.create().GetComponent<PreView>();
        pPreView.preView = this.gameObject;
        pPreView.isBack = true;
    }
}
