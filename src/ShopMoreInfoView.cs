/*
 * A pop-up with a product's full details: an info background and a rank badge chosen by id, the
 * complete gift list, the store price, and either a once-a-second countdown or a no-time-limit
 * label. Create instantiates the prefab from Resources, and InitView must follow with the product.
 * The buy button sends that product to the in-app purchase manager. Closing the pop-up, or the
 * remaining time reaching zero, destroys it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopMoreInfoView : MonoBehaviour
{
    private Coroutine m_pCoroutine;

    private Image m_BGImage;

    private Image m_pRankImage;

    private ProductVO m_pProductVO;

    private SimpleVList m_pSimpleVList;

    private Text m_pPriceText;

    private Text m_pTimeText;

    /// <summary>
    /// Each call clones the prefab again, so each call opens a separate pop-up.
    /// </summary>
    public static ShopMoreInfoView Create()
    {
        var pGameObject = Resources.Load<GameObject>("ui/shop/ShopMoreInfoView");

        var pClone = Instantiate(pGameObject) as GameObject;

        return pClone.GetComponent<ShopMoreInfoView>();
    }

    private void Awake()
    {
        this.m_BGImage = this.GetTImage("Panel");

        this.m_pPriceText = this.GetTText("Panel/Button/Text_Price");

        this.m_pRankImage = this.GetTImage("Panel/Image_Rank");

        this.m_pSimpleVList = this.GetTUI<SimpleVList>("Panel/Mask/List");

        this.m_pTimeText = this.GetTText("Panel/Text_Time");
    }

    public void InitView(ProductVO pProductVO)
    {
        this.m_pProductVO = pProductVO;

        // Calling InitView again stops the previous countdown, so only one coroutine updates the
        // time text.
        if (this.m_pCoroutine != null)
        {
            this.StopCoroutine(this.m_pCoroutine);
        }

        this.m_BGImage.sprite = TResources.loadSprite("icon/shop/info/" + this.m_pProductVO.nResID, "png");

        this.m_pRankImage.sprite = TResources.loadSprite("icon/shop/rank/" + this.m_pProductVO.nRank, "png");

        var pPurchaseGiftVO = TInstance<PurchaseGiftConfProxy>.GetInstance.GetPurchaseGiftVOByID(this.m_pProductVO.nGiftID);

        // The whole gift list is shown here, unlike the rank-2 card, which caps it at three
        // entries.
        this.m_pSimpleVList.dataProvider = DataProviderUtil.getDataProvier(pPurchaseGiftVO.pGiftVOList);

        var pPurchaseIDVO = this.m_pProductVO.pPurchaseIDVO;

        if (pPurchaseIDVO != null)
        {
            this.m_pPriceText.text = pPurchaseIDVO.strPrice;
        }

        if (this.m_pProductVO.uBeginTime == 0 && this.m_pProductVO.uEndTime == 0)
        {
            LM.setText(this.m_pTimeText, "com@NoTimeLimited");
        }
        else
        {
            this.m_pCoroutine = this.StartCoroutine(this.SetProgressPercent());
        }
    }

    private System.Collections.IEnumerator SetProgressPercent()
    {
        while (true)
        {
            // The countdown reads the product stored by InitView, since this view has no
            // base-class data.
            if (this.m_pProductVO != null)
            {
                var nTime = (int)(this.m_pProductVO.uEndTime - LoginService.Instance.serverTime);

                if (nTime <= 0)
                {
                    GameObject.Destroy(this.gameObject);
                }

                LM.setText(this.m_pTimeText, "BuffRender@SliderText", DateUtil.getTimeStr(nTime));
            }

            yield return new WaitForSeconds(1);
        }
    }

    public void OnCloseBtnClick()
    {
        GameObject.Destroy(this.gameObject);
    }

    public void OnBuyBtnClick()
    {
        AInAppPurchaseManager.GetInstance.Purchase(this.m_pProductVO);
    }
}
