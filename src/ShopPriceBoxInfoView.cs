/*
 * A detail view for a price box showing the title, the level, a slider copied from the caller's
 * slider, and text with the points still needed. A timed box also shows its time left. Create
 * instantiates the view, and InitView must follow with the box, the level and the source slider;
 * the next Update then draws it. Closing the view destroys it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopPriceBoxInfoView : MonoBehaviour
{
    private Coroutine m_pCoroutine;

    private ShopPriceBoxVO m_pShopPriceBoxVO;

    private Slider m_pSlider;

    private Text m_pInfoText;

    private Text m_pLevelText;

    private Text m_pTitleText;

    private bool m_bInvalidate;

    private int m_nLevel;

    public static ShopPriceBoxInfoView Create()
    {
        var pGameObject = Resources.Load<GameObject>("ui/shop/ShopPriceBoxInfoView");

        var pClone = Instantiate(pGameObject) as GameObject;

        return pClone.GetComponent<ShopPriceBoxInfoView>();
    }

    public void InitView(ShopPriceBoxVO pShopPriceBoxVO, int nLevel, Slider pSlider)
    {
        this.m_pShopPriceBoxVO = pShopPriceBoxVO;
        this.m_nLevel = nLevel;

        // Copies the source slider's range and value into this view's own slider, which Awake must
        // already have assigned.
        this.m_pSlider.maxValue = pSlider.maxValue;
        this.m_pSlider.minValue = pSlider.minValue;
        this.m_pSlider.value = pSlider.value;

        this.m_bInvalidate = true;
    }

    private void Awake()
    {
        this.m_pInfoText = this.GetTText("Panel/Text_Info");

        this.m_pLevelText = this.GetTText("Panel/Text_Level");

        this.m_pSlider = this.GetTSlider("Panel/Slider");

        this.m_pTitleText = this.GetTText("Panel/Text_Title");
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

        // Nonzero begin and end times mark a timed box, which gets a once-a-second countdown;
        // otherwise only the remaining points are shown.
        if (this.m_pShopPriceBoxVO.uBeginTime != 0 && this.m_pShopPriceBoxVO.uEndTime != 0)
        {
            LM.setText(this.m_pTitleText, "ShopPriceBoxInfoView@ActivePriceBox1");

            if (this.m_pCoroutine != null)
            {
                this.StopCoroutine(this.m_pCoroutine);
            }

            this.m_pCoroutine = this.StartCoroutine(this.OnStartCoroutine());
        }
        else
        {
            LM.setText(this.m_pTitleText, "ShopPriceBoxInfoView@ContinuePriceBox1");

            // The remaining points are the slider gap truncated to an int; for example, a max of
            // 600 and a value of 350 give "250".
            LM.setText(this.m_pInfoText, "ShopPriceBoxInfoView@ContinuePriceBox2", ((int)(this.m_pSlider.maxValue - this.m_pSlider.value)).ToString("N0"));
        }

        LM.setText(this.m_pLevelText, "AllianceGiftView@Text_Level", this.m_nLevel);
    }

    private System.Collections.IEnumerator OnStartCoroutine()
    {
        while (true)
        {
            // The time left is read from the box's nLeftTime on each tick rather than computed
            // from server time here.
            LM.setText(this.m_pInfoText, "ShopPriceBoxInfoView@ActivePriceBox2", DateUtil.getTimeStr(this.m_pShopPriceBoxVO.nLeftTime), ((int)(this.m_pSlider.maxValue - this.m_pSlider.value)).ToString("N0"));

            yield return new WaitForSeconds(1);
        }
    }

    public void OnCloseBtnClick()
    {
        GameObject.Destroy(this.gameObject);
    }
}
