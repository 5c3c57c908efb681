/*
 * A rank-1 product card showing a background chosen by resource id, the cash amount drawn with the
 * bitmap font, and the store price. Its buy button sends the product to the in-app purchase
 * manager. Non-product data destroys the card.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopRank1Rander:ARender
{
    private BitmapFontPanel m_pBitmapFontPanel;

    private Image m_BGImage;

    private Text m_pPriceText;

    void Awake ()
    {
        this.m_BGImage = this.transform.GetComponent<Image>();
        
        this.m_pBitmapFontPanel = this.GetTUI<BitmapFontPanel>("BitmapFontPanel");

        this.m_pPriceText = this.GetTText("Button/Text_Price");
    }

    /// <summary>
    /// Sets only the background; the amount and price are filled in by refreshView.
    /// </summary>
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

        if (pProductVO != null)
        {            
            // N0 adds group separators, so for example 12345 becomes "12,345", and the bitmap
            // panel draws the comma with its own sprite.
            this.m_pBitmapFontPanel.text = pProductVO.nCash.ToString("N0");

            var pPurchaseIDVO = pProductVO.pPurchaseIDVO;

            if (pPurchaseIDVO != null)
            {
                this.m_pPriceText.text = pPurchaseIDVO.strPrice;
            }
        }
        else
        {
            GameObject.Destroy(this.gameObject);
        }
    }

    public void OnBuyBtnClick()
    {
        AInAppPurchaseManager.GetInstance.Purchase(this.data as ProductVO);
    }
}
