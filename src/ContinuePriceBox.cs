/*
 * Shows progress toward the next level of a continuing price box, based on the player's normal pay
 * points. It draws a slider spanning the current level's range, the points still needed and the
 * level number. It redraws on the first Update and again after each purchase-success event, and
 * the listener added in Awake is removed in OnDestroy. If no box is configured, or the points
 * already pass the last threshold, the object destroys itself. The info button passes the current
 * box, level and slider to a detail view.
 */
using UnityEngine;
using UnityEngine.UI;

public class ContinuePriceBox : MonoBehaviour
{
    private ShopPriceBoxVO m_pShopPriceBoxVO;

    private Slider m_pSlider;

    private Text m_pInfoText;

    private Text m_pLevelText;

    private bool m_bInvalidate;

    private int m_nLevel;

    private void Awake()
    {        
        this.m_pInfoText = this.GetTText("Text_Info");

        this.m_pLevelText = this.GetTText("Text_Level");

        this.m_pSlider = this.GetTSlider("Slider");

        AInAppPurchaseManager.GetInstance.AddEventListener("ON_PURCHASE_SUCCESS", this.OnPurchase);

        // Drawing is deferred to Update rather than done here.
        this.m_bInvalidate = true;
    }

    private void OnPurchase(TEvent pTEvent)
    {
        this.m_bInvalidate = true;
    }

    private void Update()
    {
        if (this.m_bInvalidate)
        {
            this.RefreshView();
        }
    }

    private void RefreshView()
    {
        this.m_bInvalidate = false;

        this.m_pShopPriceBoxVO = ShopPriceBoxConfProxy.GetInstance.GetContinueShopPriceBoxVO();

        if (this.m_pShopPriceBoxVO != null)
        {
            var nStoreValue = LoginService.Instance.loginInfo.home_user_data.pay.normal_points;

            // Below the first threshold the slider runs from 0 up to it; for example, thresholds
            // 100, 300 and 600 with 50 points give a range of 0 to 100, level 1 and "50" still
            // needed.
            if(nStoreValue < this.m_pShopPriceBoxVO.pLevelSubsectionList[0])
            {
                this.m_pSlider.minValue = 0;
                this.m_pSlider.maxValue = this.m_pShopPriceBoxVO.pLevelSubsectionList[0];
                this.m_pSlider.value = nStoreValue;

                this.m_nLevel = 1;

                LM.setText(this.m_pInfoText, "ContinuePriceBox@Text", (this.m_pShopPriceBoxVO.pLevelSubsectionList[0] - nStoreValue).ToString("N0"));

                LM.setText(this.m_pLevelText, "AllianceGiftView@Text_Level", this.m_nLevel);
            }
            else
            {
                var bValid = false;

                // The loop starts at 0, but index 0 cannot match here because the points already
                // reach list[0], so i - 1 is never negative. With 350 points against thresholds
                // 100, 300 and 600, it stops at i = 2, giving a range of 300 to 600, level 3 and
                // "250" needed.
                for (var i = 0; i < this.m_pShopPriceBoxVO.pLevelSubsectionList.Count; ++i)
                {
                    if (nStoreValue < this.m_pShopPriceBoxVO.pLevelSubsectionList[i])
                    {
                        bValid = true;

                        this.m_pSlider.minValue = this.m_pShopPriceBoxVO.pLevelSubsectionList[i - 1];
                        this.m_pSlider.maxValue = this.m_pShopPriceBoxVO.pLevelSubsectionList[i];
                        this.m_pSlider.value = nStoreValue;

                        this.m_nLevel = i + 1;

                        LM.setText(this.m_pInfoText, "ContinuePriceBox@Text", (this.m_pShopPriceBoxVO.pLevelSubsectionList[i] - nStoreValue).ToString("N0"));

                        LM.setText(this.m_pLevelText, "AllianceGiftView@Text_Level", this.m_nLevel);

                        break;
                    }
                }

                // Points at or above every threshold leave no next level, so the box is removed.
                if (!bValid)
                {
                    GameObject.Destroy(this.gameObject);
                }
            }
        }
        else
        {
            GameObject.Destroy(this.gameObject);
        }
    }

    private void OnDestroy()
    {
        AInAppPurchaseManager.GetInstance.RemoveEventListener("ON_PURCHASE_SUCCESS", this.OnPurchase);
    }

    public void OnInfoBtnClick()
    {
        ShopPriceBoxInfoView.Create().InitView(this.m_pShopPriceBoxVO, this.m_nLevel, this.m_pSlider);
    }
}
