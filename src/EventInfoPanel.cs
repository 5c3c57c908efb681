/*
 * Shows an event's status, type icon, point total and countdown. SetInfo picks the status text and
 * countdown color from the event status, then restarts a coroutine that rewrites the remaining
 * time once per second.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EventInfoPanel : MonoBehaviour 
{
    /// <summary>
    /// Index 0 colors the countdown when the status is 1 and index 1 is used for any other status.
    /// IconSprite is indexed by event type minus one, so type 1 uses element 0.
    /// </summary>
    public Color[] StatusColor;
    public Sprite[] IconSprite;

    private Coroutine m_pCoroutine;
    private EventAdvancedVO m_pEventAdvancedVO;
    private Image m_pIconImage;
    private Text m_pLeftTimeText;
    private Text m_pPointText;
    private Text m_pStatusText;

    void Awake()
    {
        m_pStatusText = this.GetTText("Text_Status");
        m_pIconImage = transform.Find("Image_Icon").GetComponent<Image>();
        m_pLeftTimeText = transform.Find("Text_LeftTime").GetComponent<Text>();
        m_pPointText = transform.Find("Text_Point").GetComponent<Text>();
    }

    //---------------------------
    public void SetInfo(EventAdvancedVO pEventAdvancedVO,int nPoint)
    {
        gameObject.SetActive(true);
        m_pEventAdvancedVO = pEventAdvancedVO;
        if (m_pEventAdvancedVO.pEventBaseInfo.status == 1)
        {//准备
            LM.setText(m_pStatusText, "com@LeftTimeToBegin");
            m_pLeftTimeText.color = StatusColor[0];
        }
        else {//进行
            LM.setText(m_pStatusText, "com@LeftTimeToEnd");
            m_pLeftTimeText.color = StatusColor[1];
        }

        m_pIconImage.sprite = IconSprite[m_pEventAdvancedVO.pEventBaseInfo.type-1];
        m_pPointText.text = nPoint.ToString("N0");
        // Stopping the previous coroutine first means repeated SetInfo calls leave only one
        // countdown loop running.
        if(m_pCoroutine != null)
        {
            StopCoroutine(m_pCoroutine);
        }
        m_pCoroutine = StartCoroutine(SetProgressPercent());
    }

    private IEnumerator SetProgressPercent()
    {
        while(true)
        {
            // nLeftTime is read from the stored VO on every tick and is not changed here. While it
            // stays negative, GetBaseEventInfo is called again every second.
            if(m_pEventAdvancedVO.nLeftTime < 0)
            {//强制请求一波
                EventService.GetInstance.GetBaseEventInfo();
            }
            m_pLeftTimeText.text = DateUtil.getTimeStr(m_pEventAdvancedVO.nLeftTime);
            yield return new WaitForSeconds(1);
        }
    }
}
