/*
 * Shows one product as a banner: a background sprite picked by resource id, the title, the
 * subtitle, the store price, and either a no-time-limit label or a countdown refreshed once a
 * second. Data arrives through the base class's data field. A null or non-product value destroys
 * the banner, and so does the countdown reaching zero. The buy button opens the shop pop-up
 * already set to this product.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdvertRender : ARender
{
    private Coroutine m_pCoroutine;

    private Image m_BGImage;

    private Text m_pPriceText;

    private Text m_pSubTitleText;

    private Text m_pTimeText;

    private Text m_pTitleText;

    void Awake()
    {
        m_BGImage = this.GetTImage("ImageBG");

        m_pPriceText = this.GetTText("Button/Text_Price");

        m_pSubTitleText = this.GetTText("Text_SubTitle");

        m_pTimeText = this.GetTText("Image_Time/Text");

        m_pTitleText = this.GetTText("Text_Title");
    }

    /// <summary>
    /// Draws straight away and clears the base class's pending-refresh flag, so the view does not
    /// wait on that flag to be drawn.
    /// </summary>
    protected override void onSetData()
    {
        this.refreshView();

        this._needRefreshView = false;
    }

    protected override void refreshView()
    {
        var pProductVO = this.data as ProductVO;

        // Stops any countdown left from earlier data before deciding whether a new one is needed,
        // so two coroutines never write the time text.
        if (this.m_pCoroutine != null)
        {
            this.StopCoroutine(this.m_pCoroutine);
        }

        if (pProductVO != null)
        {
            this.m_BGImage.sprite = TResources.loadSprite("icon/shop/bannerre/" + pProductVO.nResID, "png");
            this.m_pTitleText.text = pProductVO.strTitle;
            this.m_pSubTitleText.text = pProductVO.strSubTitle;

            var pPurchaseIDVO = pProductVO.pPurchaseIDVO;

            // The price text keeps its previous value when the product has no purchase entry.
            if (pPurchaseIDVO != null)
            {
                this.m_pPriceText.text = pPurchaseIDVO.strPrice;
            }

            // Zero begin and end times together mark a product with no time window.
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
            var pProductVO = this.data as ProductVO;

            if (pProductVO != null)
            {
                // The remaining time is the end time minus the current server time; for example,
                // an end of 5000 and a server time of 4940 give 60.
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

    public void OnBuyBtnClick()
    {
        // Passing the product makes the pop-up show it directly instead of requesting the product
        // list.
        ShopPopUpView.Create().InitView(data as ProductVO);
    }
}
