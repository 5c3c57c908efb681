/*
 * Renders one title entry in a list and handles taps on it. refreshView shows the holder's name,
 * the title's icon and name, and rolling buff descriptions. The description is colored as a debuff
 * when any first parameter is negative. onClickRender reads the shared KnightedSession. When a
 * target is set, a tap asks KnightedService to grant this title to that target, first confirming
 * through an alert when the title already has a holder. With no target, a tap opens the holder's
 * player details or moves the map to the holder's kingdom.
 */
using UnityEngine;
using UnityEngine.UI;
using data;

public class KnightedRender : ARender
{
    /// <summary>
    /// These colors are assigned on the component. DeBuffColor replaces BuffColor when any first
    /// parameter is negative.
    /// </summary>
    public Color BuffColor;
    public Color DeBuffColor;

    private Image m_pIconImage;
    private RollNoticeBarScript m_pRollNoticeBarScript;
    private Text m_pDescText;
    private Text m_pNameText;
    private Text m_pTitleText;

    // Use this for initialization
    void Awake()
    {
        // Finds the child widgets by path once. refreshView and the click handler use them without
        // null checks.
        m_pDescText = this.GetTText("Panel/Desc_Panel/Text");
        m_pIconImage = this.GetTImage("Image_Icon");
        m_pNameText = this.GetTText("Panel/Text_Name");
        m_pRollNoticeBarScript = this.GetTUI<RollNoticeBarScript>("Panel/Desc_Panel");
        m_pTitleText = this.GetTText("Panel/Text_Title");
    }

    override protected void refreshView()
    {
        // Any data that is not a KnightedAdvancedVO leaves the view unchanged.
        KnightedAdvancedVO pKnightedAdvancedVO = data as KnightedAdvancedVO;
        if (pKnightedAdvancedVO != null)
        {
            // A uin of 0 counts as having no player holder and falls through to the server check.
            // For example, union_id 12 with nick ABC and the name Bob shows "[ABC] Bob".
            if(pKnightedAdvancedVO.pUserSimpleInfo != null && pKnightedAdvancedVO.pUserSimpleInfo.uin != 0)
            {
                m_pNameText.gameObject.SetActive(true);
                if (pKnightedAdvancedVO.pUnionSimpleInfo != null && pKnightedAdvancedVO.pUnionSimpleInfo.union_id != 0)
                {
                    m_pNameText.text = "[" + pKnightedAdvancedVO.pUnionSimpleInfo.union_nick + "] " + pKnightedAdvancedVO.pUserSimpleInfo.name;
                }
                else
                {
                    m_pNameText.text = pKnightedAdvancedVO.pUserSimpleInfo.name;
                }
                
            }
            else if(pKnightedAdvancedVO.nServer != 0)
            {
                m_pNameText.gameObject.SetActive(true);
                // A player holder takes precedence. A server ID alone shows that kingdom's name,
                // and with neither the name label is hidden.
                m_pNameText.text = KingdomProxy.instance.getKingdomNameByID(pKnightedAdvancedVO.nServer);
            }
            else
            {
                m_pNameText.gameObject.SetActive(false);
            }

            // Clearing first keeps repeated refreshes from stacking old buff lines on this reused
            // render.
            m_pRollNoticeBarScript.Clear();
            m_pRollNoticeBarScript.AddMessage(pKnightedAdvancedVO.pKnightedVO.pBuffDescList);

            m_pIconImage.sprite = TResources.loadSprite(pKnightedAdvancedVO.pKnightedVO.strIcon);
            m_pTitleText.text = pKnightedAdvancedVO.pKnightedVO.strName;
            // The color is reset to BuffColor first because the render may have shown a debuff
            // entry before.
            m_pDescText.color = BuffColor;

            // A single negative value switches the whole description to DeBuffColor. For example,
            // values 10 and -5 give DeBuffColor.
            foreach (int nValue in pKnightedAdvancedVO.pKnightedVO.pParamList1)
            {
                if (nValue < 0)
                {
                    m_pDescText.color = DeBuffColor;
                }
            }
        }
    }

    override public void onClickRender()
    {
        KnightedAdvancedVO pKnightedAdvancedVO = data as KnightedAdvancedVO;

        // A nonzero session target means the list was opened to pick a title for someone.
        // Otherwise a tap only shows the current holder.
        if (TInstanceWithEventDispatcher<KnightedSession>.GetInstance.nTargetID != 0)
        {
            // Session type 3 pairs with a kingdom target and every other type pairs with a hero
            // target. A mismatch between the target kind and the type does nothing.
            if (TInstanceWithEventDispatcher<KnightedSession>.GetInstance.pTargetInfo is CmdRspHeroInfo && TInstanceWithEventDispatcher<KnightedSession>.GetInstance.nType != 3)
            {
                CmdRspHeroInfo pInfo = TInstanceWithEventDispatcher<KnightedSession>.GetInstance.pTargetInfo as CmdRspHeroInfo;
                // A title that already has a holder needs confirmation. An empty title is granted
                // at once.
                if (pKnightedAdvancedVO.nUserID != 0 && pKnightedAdvancedVO.pUserSimpleInfo != null)
                {
                    // When the holder is the target, the cancel text is shown. Otherwise the
                    // change text names the current holder. Both alerts send the same Knighted
                    // request on OK.
                    if (pKnightedAdvancedVO.nUserID == pInfo.user)
                    {
                        // The alert passes this.gameObject back as pParam, so OK adds
                        // DisableButton to this render before sending the request.
                        Alert.Show(LM.getText("com@KnightedCancleInfo", pInfo.user_name, pKnightedAdvancedVO.pKnightedVO.strName), delegate(object pParam)
                            {
                                (pParam as GameObject).AddComponent<DisableButton>();
                                TInstanceWithEventDispatcher<KnightedService>.GetInstance.Knighted(pInfo.user, pKnightedAdvancedVO.pKnightedVO);
                            }, null, this.gameObject, LM.getText("com@OK"), LM.getText("com@cancelLabel"));
                    }
                    else
                    {
                        Alert.Show(LM.getText("com@KnightedChangeInfo1", pInfo.user_name, pKnightedAdvancedVO.pKnightedVO.strName, pKnightedAdvancedVO.pUserSimpleInfo.name), delegate(object pParam)
                        {
                            (pParam as GameObject).AddComponent<DisableButton>();
                            TInstanceWithEventDispatcher<KnightedService>.GetInstance.Knighted(pInfo.user, pKnightedAdvancedVO.pKnightedVO);
                        }, null, this.gameObject, LM.getText("com@OK"), LM.getText("com@cancelLabel"));
                    }
                }
                else
                {
                    // The button is disabled before sending, as in the confirmed paths.
                    this.gameObject.AddComponent<DisableButton>();
                    TInstanceWithEventDispatcher<KnightedService>.GetInstance.Knighted(pInfo.user, pKnightedAdvancedVO.pKnightedVO);
                }
            }
            else if (TInstanceWithEventDispatcher<KnightedSession>.GetInstance.pTargetInfo is KingdomVO && TInstanceWithEventDispatcher<KnightedSession>.GetInstance.nType == 3)
            {
                KingdomVO pTargetVO = TInstanceWithEventDispatcher<KnightedSession>.GetInstance.pTargetInfo as KingdomVO;
                // The holder's kingdom must be known to KingdomProxy for the confirmation path.
                // Otherwise the title is granted directly.
                KingdomVO pKingdomVO = KingdomProxy.instance.getKingdomVOByID(pKnightedAdvancedVO.nServer);
                if (pKnightedAdvancedVO.nServer != 0 && pKingdomVO != null)
                {
                    // Matching server IDs mean the target kingdom already holds this title.
                    if (pKnightedAdvancedVO.nServer == pTargetVO.id)
                    {
                        Alert.Show(LM.getText("com@KnightedCancleInfo", pTargetVO.name, pKnightedAdvancedVO.pKnightedVO.strName), delegate(object pParam)
                        {
                            (pParam as GameObject).AddComponent<DisableButton>();
                            TInstanceWithEventDispatcher<KnightedService>.GetInstance.Knighted(pTargetVO.id, pKnightedAdvancedVO.pKnightedVO);
                        }, null, this.gameObject, LM.getText("com@OK"), LM.getText("com@cancelLabel"));
                    }
                    else
                    {
                        Alert.Show(LM.getText("com@KnightedChangeInfo2", pTargetVO.name, pKnightedAdvancedVO.pKnightedVO.strName, pKingdomVO.name), delegate(object pParam)
                        {
                            (pParam as GameObject).AddComponent<DisableButton>();
                            TInstanceWithEventDispatcher<KnightedService>.GetInstance.Knighted(pTargetVO.id, pKnightedAdvancedVO.pKnightedVO);
                        }, null, this.gameObject, LM.getText("com@OK"), LM.getText("com@cancelLabel"));
                    }
                }
                else
                {
                    this.gameObject.AddComponent<DisableButton>();
                    TInstanceWithEventDispatcher<KnightedService>.GetInstance.Knighted(pTargetVO.id, pKnightedAdvancedVO.pKnightedVO);
                }
            }
        }
        else if (pKnightedAdvancedVO != null)
        {
            // With no target, a player holder opens their details. Otherwise a kingdom holder
            // moves the map to it.
            if (pKnightedAdvancedVO.pUserSimpleInfo != null && pKnightedAdvancedVO.pUserSimpleInfo.uin != 0)
            {
                PlayerDetailsView.create().initView(pKnightedAdvancedVO.pUserSimpleInfo.uin, pKnightedAdvancedVO.pUserSimpleInfo.server, this.transform.root.gameObject);
            }
            else if (pKnightedAdvancedVO.nServer != 0)
            {
                data.Position pPosition = new data.Position();
                pPosition.k = pKnightedAdvancedVO.nServer;
                // The move goes to tile (256, 256) in kingdom k, the same point for every kingdom.
                pPosition.x = 256;
                pPosition.y = 256;
                new MoveToTileCommand().excute(pPosition);
            }
        }
    }
}
