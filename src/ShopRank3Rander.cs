/*
 * Renders one product entry in the shop list. Awake caches the child UI parts, and onSetData loads
 * the background and rank sprites. refreshView fills the title, subtitle, cash, up to three gifts
 * and the price. A timed product starts a coroutine that updates the remaining time each second
 * and destroys the entry when time runs out, while an untimed product shows a fixed label. Data
 * that is null or not a ProductVO destroys the entry.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ShopRank3Rander : ARender
{
    private BitmapFontPanel m_pBitmapFontPanel;
    private Coroutine m_pCoroutine;
    private Image m_BGImage;
    private Image m_pRankImage;
    private SimpleVList m_pSimpleVList;
    private Text m_pNameText;
    private Text m_pPriceText;
    private Text m_pSubTitleText;
    private Text m_pTimeText;

    private void Awake()
    {
        m_BGImage = transform.GetComponent<Image>();
        m_pBitmapFontPanel = this.GetTUI<BitmapFontPanel>("BitmapFontPanel");
        m_pNameText = this.GetTText("Text_Name");
        m_pPriceText = this.GetTText("Button/Text_Price");
        m_pRankImage = this.GetTImage("Image");
        m_pSimpleVList = this.GetTUI<SimpleVList>("List");
        m_pSubTitleText = this.GetTText("Text_SubTitle");
        m_pTimeText = this.GetTText("Text_Time");
    }

    protected override void onSetData()
    {
        ProductVO pProductVO = data as ProductVO;
        if (pProductVO != null)
        {
            m_BGImage.sprite = TResources.loadSprite("icon/shop/large/" + pProductVO.nResID, "png");
            m_pRankImage.sprite = TResources.loadSprite("icon/shop/rank/" + pProductVO.nRank, "png");
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    protected override void refreshView()
    {
        ProductVO pProductVO = data as ProductVO;
        // Stopping the earlier countdown means a refresh never leaves two coroutines writing the
        // time text.
        if (m_pCoroutine != null)
        {
            StopCoroutine(m_pCoroutine);
        }
        if (pProductVO != null)
        {
            m_pNameText.text = pProductVO.strTitle;
            m_pSubTitleText.text = pProductVO.strSubTitle;
            // N0 adds group separators and drops decimals, so 12000 shows as 12,000 in an English
            // culture.
            m_pBitmapFontPanel.text = pProductVO.nCash.ToString("N0");
            PurchaseGiftVO pPurchaseGiftVO = TInstance<PurchaseGiftConfProxy>.GetInstance.GetPurchaseGiftVOByID(pProductVO.nGiftID);
            if (pPurchaseGiftVO.pGiftVOList.Count > 0)
            {
                // At most three gifts are shown: a list of five passes its first three through
                // GetRange(0, 3). With an empty gift list, the list keeps its previous data
                // provider.
                if (pPurchaseGiftVO.pGiftVOList.Count > 3)
                {
                    m_pSimpleVList.dataProvider = DataProviderUtil.getDataProvier(pPurchaseGiftVO.pGiftVOList.GetRange(0, 3));
                }
                else
                {
                    m_pSimpleVList.dataProvider = DataProviderUtil.getDataProvier(pPurchaseGiftVO.pGiftVOList);
                }
            }
            PurchaseIDVO pPurchaseIDVO = pProductVO.pPurchaseIDVO;
            // Without purchase ID data, the price text is left unchanged.
            if (pPurchaseIDVO != null)
            {
                m_pPriceText.text = pPurchaseIDVO.strPrice;
            }
            // When both times are zero the product has no time limit, so no countdown starts.
            if (pProductVO.uBeginTime == 0 && pProductVO.uEndTime == 0)
            {
                LM.setText(m_pTimeText, "com@NoTimeLimited");
            }
            else
            {
                m_pCoroutine = StartCoroutine(SetProgressPercent());
            }
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    private IEnumerator SetProgressPercent()
    {
        while (true)
        {
            ProductVO pProductVO = data as ProductVO;
            if (pProductVO != null)
            {
                // The uint and int operands are promoted to long, and the result is then cast to
                // int. So end 100 at server time 105 gives -5 rather than a wrapped value.
                int nTime = (int)(pProductVO.uEndTime - LoginService.Instance.serverTime);
                if (nTime <= 0)
                {
                    // Destroy takes effect at the end of the frame, so the text is still set on
                    // this pass.
                    Destroy(this.gameObject);
                }
                LM.setText(m_pTimeText, "BuffRender@SliderText", DateUtil.getTimeStr(nTime));
            }
            yield return new WaitForSeconds(1);
        }
    }

    public void OnMoreBtnClick()
    {
        ProductVO pProductVO = data as ProductVO;
        if (pProductVO != null)
        {
            ShopMoreInfoView.Create().InitView(pProductVO);
        }
    }

    public void OnBuyBtnClick()
    {
        AInAppPurchaseManager.GetInstance.Purchase(data as ProductVO);
    }
}
