/*
 * A rank-2 product card that adds a title, a subtitle, a preview of up to three gifts and a
 * countdown to the rank-1 layout. onSetData picks the large background by resource id. refreshView
 * fills the texts, the price and the gift preview, and starts a once-a-second countdown unless
 * both time bounds are zero. Null or non-product data destroys the card, and so does the countdown
 * reaching zero. The more button opens ShopMoreInfoView with the full gift list, and the buy
 * button sends the product to the in-app purchase manager.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopRank2Rander : ARender
{
    private BitmapFontPanel m_pBitmapFontPanel;

    private Coroutine m_pCoroutine;

    private Image m_BGImage;

    private SimpleVList m_pSimpleVList;

    private Text m_pNameText;

    private Text m_pPriceText;
            
    private Text m_pSubTitleText;

    private Text m_pTimeText;

    private void Awake()
    {
        this.m_BGImage = this.transform.GetComponent<Image>();
        
        this.m_pBitmapFontPanel = this.GetTUI<BitmapFontPanel>("BitmapFontPanel");

        this.m_pNameText = this.GetTText("Text_Name");

        this.m_pPriceText = this.GetTText("Button/Text_Price");

        this.m_pSimpleVList = this.GetTUI<SimpleVList>("List");

        this.m_pSubTitleText = this.GetTText("Text_SubTitle");

        this.m_pTimeText = this.GetTText("Text_Time");
    }

    protected override void onSetData()
    {
        var pProductVO = this.data as ProductVO;

        if (pProductVO != null)
        {
            this.m_BGImage.sprite = TResources.loadSprite("icon/shop/large/" + pProductVO.nResID, "png");
        }
        else
        {
            GameObject.Destroy(this.gameObject);
        }            
    }

    protected override void refreshView()
    {
        var pProductVO = this.data as ProductVO;

        // Stops the earlier countdown before redrawing, so repeated refreshes never run two timers
        // on the same text.
        if (this.m_pCoroutine != null)
        {
            this.StopCoroutine(this.m_pCoroutine);
        }

        if (pProductVO != null)
        {
            this.m_pNameText.text = pProductVO.strTitle;

            this.m_pSubTitleText.text = pProductVO.strSubTitle;

            this.m_pBitmapFontPanel.text = pProductVO.nCash.ToString("N0");            

            var pPurchaseGiftVO = TInstance<PurchaseGiftConfProxy>.GetInstance.GetPurchaseGiftVOByID(pProductVO.nGiftID);
            
            // An empty gift list leaves the list's previous data provider in place.
            if (pPurchaseGiftVO.pGiftVOList.Count > 0)
            {
                // Only the first three gifts are shown on the card; for example, five gifts show
                // entries 0 to 2 through GetRange(0, 3), and the rest appear only in the more-info
                // view.
                if (pPurchaseGiftVO.pGiftVOList.Count > 3)
                {
                    this.m_pSimpleVList.dataProvider = DataProviderUtil.getDataProvier(pPurchaseGiftVO.pGiftVOList.GetRange(0, 3));
                }
                else
                {
                    this.m_pSimpleVList.dataProvider = DataProviderUtil.getDataProvier(pPurchaseGiftVO.pGiftVOList);
                }
            }

            var pPurchaseIDVO = pProductVO.pPurchaseIDVO;

            if (pPurchaseIDVO != null)
            {
                this.m_pPriceText.text = pPurchaseIDVO.strPrice;
            }

            if (pProductVO.uBeginTime == 0 && pProductVO.uEndTime == 0)
            {
                LM.setText(this.m_pTimeText, "com@NoTimeLimited");
            }
            else
            {
                this.m_pCoroutine = this.StartCoroutine(this.SetProgressPercent());
            }            
        }
        else
        {
            GameObject.Destroy(this.gameObject);
        }
    }

    private System.Collections.IEnumerator SetProgressPercent()
    {
        while (true)
        {
            // Data is read again on each tick rather than captured when the coroutine starts.
            var pProductVO = this.data as ProductVO;

            if (pProductVO != null)
            {
                // For example, an end time of 5000 and a server time of 4940 leave 60.
                var nTime = (int)(pProductVO.uEndTime - LoginService.Instance.serverTime);

                if (nTime <= 0)
                {
                    GameObject.Destroy(this.gameObject);
                }

                LM.setText(this.m_pTimeText, "BuffRender@SliderText", DateUtil.getTimeStr(nTime));
            }

            yield return new WaitForSeconds(1);
        }
    }

    public void OnMoreBtnClick()
    {
        var pProductVO = this.data as ProductVO;

        // The click is ignored when no product is set.
        if (pProductVO != null)
        {
            var pShopMoreInfoView = ShopMoreInfoView.Create();
            pShopMoreInfoView.InitView(pProductVO);
        }
    }

    public void OnBuyBtnClick()
    {
        AInAppPurchaseManager.GetInstance.Purchase(this.data as ProductVO);
    }
}
