/*
 * Shows progress through the point tiers of the active shop price box. A slider spans the current
 * tier, a label shows the tier number, and a coroutine rewrites the info text once per second with
 * the remaining time and the points left to the next threshold. Awake and purchase-success events
 * only raise m_bInvalidate, and Update then calls RefreshView, which reloads the VO, recomputes
 * the tier and restarts the coroutine. The GameObject destroys itself when there is no active VO
 * or when the points pass every threshold.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ActivePriceBox : MonoBehaviour
{
    /// <summary>
    /// Handle of the info-text loop, kept so each refresh can stop the previous loop before it
    /// starts a new one.
    /// </summary>
    private Coroutine m_pCoroutine;
    private ShopPriceBoxVO m_pShopPriceBoxVO;
    private Slider m_pSlider;
    private Text m_pInfoText;
    private Text m_pLevelText;
    /// <summary>
    /// Dirty flag set by Awake and OnPurchase and cleared by RefreshView, so several purchases
    /// within one frame lead to a single refresh.
    /// </summary>
    private bool m_bInvalidate;
    /// <summary>
    /// 1-based tier that is shown in the label and passed to the info view.
    /// </summary>
    private int m_nLevel;

    public ActivePriceBox() { }

    //------------------------------------------------------------------------------------------------

    void Awake()
    {
        m_pInfoText = this.GetTText("Text_Info");
        m_pLevelText = this.GetTText("Text_Level");
        m_pSlider = this.GetTSlider("Slider");
        AInAppPurchaseManager.GetInstance.AddEventListener("ON_PURCHASE_SUCCESS", OnPurchase);
        m_bInvalidate = true;
    }

    //------------------------------------------------------------------------------------------------

    private void OnPurchase(TEvent pTEvent)
    {
        m_bInvalidate = true;
    }

    //------------------------------------------------------------------------------------------------

    void Update()
    {
        if (m_bInvalidate)
        {
            RefreshView();
        }
    }

    //------------------------------------------------------------------------------------------------

    void RefreshView()
    {
        m_bInvalidate = false;

        m_pShopPriceBoxVO = ShopPriceBoxConfProxy.GetInstance.GetActiveShopPriceBoxVO();

        if (m_pShopPriceBoxVO != null)
        {
            int nPoint = LoginService.Instance.loginInfo.home_user_data.pay.act_points;

            // Points below the first threshold put the box in tier 1, with the slider running from
            // 0 to that threshold.
            if (nPoint < m_pShopPriceBoxVO.pLevelSubsectionList[0])
            {
                m_pSlider.minValue = 0;
                m_pSlider.maxValue = m_pShopPriceBoxVO.pLevelSubsectionList[0];
                m_pSlider.value = nPoint;
                m_nLevel = 1;
                LM.setText(m_pLevelText, "AllianceGiftView@Text_Level", m_nLevel);
            }
            else
            {
                // Here nPoint >= list[0], so the first threshold above nPoint is at i >= 1, and
                // list[i - 1] is a valid lower bound. Example: with thresholds [100, 300, 600] and
                // 350 points, i = 2 matches, the slider runs 300..600 and the tier is 3.
                bool bIsInLevel = false;
                for (int i = 0; i < m_pShopPriceBoxVO.pLevelSubsectionList.Count; i++)
                {
                    if (nPoint < m_pShopPriceBoxVO.pLevelSubsectionList[i])
                    {
                        bIsInLevel = true;
                        m_pSlider.minValue = m_pShopPriceBoxVO.pLevelSubsectionList[i - 1];
                        m_pSlider.maxValue = m_pShopPriceBoxVO.pLevelSubsectionList[i];
                        m_pSlider.value = nPoint;
                        m_nLevel = i + 1;
                        LM.setText(m_pLevelText, "AllianceGiftView@Text_Level", m_nLevel);
                        break;
                    }
                }

                // No threshold exceeds the points, so every tier is complete and the box removes
                // itself.
                if (!bIsInLevel)
                {
                    Destroy(gameObject);
                }
            }

            // Stopping the old loop first means only one loop runs after repeated refreshes.
            if (m_pCoroutine != null) StopCoroutine(m_pCoroutine);
            m_pCoroutine = StartCoroutine(OnStartCoroutine());
        }
        else
        {
            Destroy(gameObject);
        }
    }

    //------------------------------------------------------------------------------------------------

    IEnumerator OnStartCoroutine()
    {
        while (true)
        {
            // Remaining points come from the slider as maxValue - value, formatted with group
            // separators. For example, 600 - 350 gives 250.
            LM.setText(m_pInfoText, "ActivePriceBox@Text", DateUtil.getTimeStr(m_pShopPriceBoxVO.nLeftTime), ((int)(m_pSlider.maxValue - m_pSlider.value)).ToString("N0"));
            yield return new WaitForSeconds(1.0f);
        }
    }

    //------------------------------------------------------------------------------------------------

    void OnDestroy()
    {
        // Unsubscribing keeps the purchase manager singleton from calling back into this destroyed
        // component.
        AInAppPurchaseManager.GetInstance.RemoveEventListener("ON_PURCHASE_SUCCESS", OnPurchase);
    }

    //------------------------------------------------------------------------------------------------

    public void OnInfoBtnClick()
    {
        // Hands the current VO, the tier and the slider itself to the detail view.
        ShopPriceBoxInfoView.Create().InitView(m_pShopPriceBoxVO, m_nLevel, m_pSlider);
    }
}
