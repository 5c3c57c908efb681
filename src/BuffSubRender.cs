/*
 * Renders one buff entry with its icon, name and short description. While the owned buff is
 * running, it shows a countdown slider that a coroutine updates every second. An entry whose buff
 * has no item function and is not active destroys its own GameObject, and clicking an entry that
 * has an item function opens the quick-buy view for that buff.
 */
using UnityEngine;
using System.Collections;
using data;
using UnityEngine.UI;
public class BuffSubRender : ARender
{
    private Coroutine m_pCoroutine;
    
	private GameObject m_pSliderPanel;

	private Image m_pIconImage;
    private Slider m_pTimeSlider;

	private Text m_pDescText;
	private Text m_pNameText;
	private Text m_pTimeText;

    void Awake()
    {
         this.m_pDescText = this.transform.Find("Panel_Text/Text_Desc").GetComponent<Text>();
		this.m_pIconImage = this.transform.Find("Image_Icon").GetComponent<Image>();
		this.m_pNameText = this.transform.Find("Panel_Text/Text_Name").GetComponent<Text>();
		this.m_pSliderPanel = this.transform.Find ("Panel_Slider").gameObject;
		this.m_pTimeSlider = this.transform.Find( "Panel_Slider/Slider" ).GetComponent<Slider>();
		this.m_pTimeText = this.transform.Find ("Panel_Slider/Text").GetComponent<Text> ();

    }

    protected override void refreshView()
    {
        //0002634: 【通用】【优先级：中】增益道具过期后消失
        BuffAdvancedVO pbuffinfo = this.data as BuffAdvancedVO;
        if (pbuffinfo != null && pbuffinfo.pBuffVO != null)
        {
            // A buff with item function 0 offers no quick-buy on click, so once it is inactive its
            // entry destroys itself.
            if (pbuffinfo.pBuffVO.nItemFunc == 0 && !pbuffinfo.bIsActive)
            {
                Destroy(gameObject);
                return;
            }

			this.m_pDescText.text = pbuffinfo.pBuffVO.strDesc;
			this.m_pIconImage.sprite = TResources.loadSprite( pbuffinfo.pBuffVO.strIcon, "png" );
			this.m_pNameText.text = pbuffinfo.pBuffVO.strName;

            // Stops the previous countdown so that repeated refreshes never run two coroutines on
            // the same slider.
            if (m_pCoroutine != null)
            {
                StopCoroutine(m_pCoroutine);
            }
            if (pbuffinfo.bIsActive)
            {
				this.m_pSliderPanel.SetActive(true);
                m_pCoroutine = StartCoroutine(SetProgressPercent());
            }
            else
            {
                this.m_pSliderPanel.SetActive(false);
            }
        }
    }


    private IEnumerator SetProgressPercent()
    {
        while (true)
        {
            BuffAdvancedVO pBuffAdvancedVO = this.data as BuffAdvancedVO;
            int nLeftTime = ProgressUpdateManager.GetLeftTime(pBuffAdvancedVO.pItemBuff);
            // A negative remaining time asks the buff service to refresh. The loop keeps running
            // until the next refreshView stops it or the object is destroyed.
            if (nLeftTime < 0)
            {
                //如果过期更新
                BuffService.GetInstance.ForceUpdate();
            }
			
			LM.setText(this.m_pTimeText, "BuffRender@SliderText", DateUtil.getTimeStr(nLeftTime) );
			
            this.m_pTimeSlider.value = ProgressUpdateManager.GetProgress(pBuffAdvancedVO.pItemBuff);
            yield return new WaitForSeconds(1);
        }

    }
    public override void onClickRender()
    {
        BuffAdvancedVO pBuffAdvancedVO = data as BuffAdvancedVO;
        if (pBuffAdvancedVO != null && pBuffAdvancedVO.pBuffVO != null && pBuffAdvancedVO.pBuffVO.nItemFunc != 0)
        {
            BuffQuickBuyView.Create().InitView(pBuffAdvancedVO.pBuffVO, transform.root.gameObject);
        }
       
    }
}
