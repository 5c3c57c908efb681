/*
 * Shows one event tile on the event home list: an icon by event type, a mask by status and the
 * name. While the status is nonzero it also shows a status line and a countdown that a coroutine
 * rewrites once a second from the bound data. An alliance event (type 2) is shown and handled as
 * unavailable when the login info has no union data. Clicking a tile with a nonzero status opens
 * EventView for that event.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using data;

/*
功能：事件主页组件
*/
public class EventMainRender : ARender
{

    #region 成员
    /// <summary>
    /// Indexed directly by status; entry 0 is also used for an alliance event when the player has
    /// no union.
    /// </summary>
    public Sprite[] MaskImage;
    /// <summary>
    /// Indexed by type minus one, so type 1 uses the first sprite.
    /// </summary>
    public Sprite[] IconSprite;
    /// <summary>
    /// Handle of the running countdown loop, kept so a refresh or the loop itself can stop it.
    /// </summary>
    private Coroutine m_pCoroutine;

    private GameObject m_pTimePanel;
    private Image m_pIconImage;
    private Image m_pMaskImage;
    private Text m_pNameText;
    private Text m_pStatusText;
    private Text m_pTimeText;
    #endregion

    #region 重载方法
    void Awake()
    {
        m_pIconImage = transform.Find("Image_Icon").GetComponent<Image>();
        m_pMaskImage = transform.Find("Image_Mask").GetComponent<Image>();
        m_pNameText = transform.Find("LayOut/Text_Name").GetComponent<Text>();
        m_pStatusText = transform.Find("LayOut/Text_Status").GetComponent<Text>();
        m_pTimePanel = transform.Find("LayOut/Panel").gameObject;
        m_pTimeText = transform.Find("LayOut/Panel/Text_Time").GetComponent<Text>();
    }

    override protected void refreshView()
    {
        EventAdvancedVO pEventAdvancedVO = data as EventAdvancedVO;
        if (null != pEventAdvancedVO && null != pEventAdvancedVO.pEventBaseInfo)
        {
            m_pIconImage.sprite = IconSprite[pEventAdvancedVO.pEventBaseInfo.type - 1];
            m_pMaskImage.sprite = MaskImage[pEventAdvancedVO.pEventBaseInfo.status];
            m_pNameText.text = pEventAdvancedVO.strEventName;
            // refreshView can run many times on the same render; stopping the old loop first keeps
            // a single loop writing the texts.
            if (m_pCoroutine != null)
            {
                StopCoroutine(m_pCoroutine);
            }
            if (pEventAdvancedVO.pEventBaseInfo.status != 0)
            {
                m_pStatusText.gameObject.SetActive(true);
                m_pTimePanel.SetActive(true);
                // Without union data the tile gets the status-0 mask and a "no event" text even
                // though the event is running, and no countdown starts.
                if (pEventAdvancedVO.pEventBaseInfo.type == 2 && LoginService.Instance.loginInfo.union_data == null)
                {
                    m_pMaskImage.sprite = MaskImage[0];
                    LM.setText(m_pStatusText, "com@NoEvent");
                    m_pTimePanel.SetActive(false);
                }
                else
                {
                    m_pStatusText.text = pEventAdvancedVO.strStatusText;
                    m_pCoroutine = StartCoroutine(SetProgressPercent());
                }
            }
            else
            {
                m_pStatusText.gameObject.SetActive(false);
                m_pTimePanel.SetActive(false);
            }
        }

    }

    /// <summary>
    /// Rereads data on every tick, so it follows data replaced after it started. Status 1 shows a
    /// green "begin" countdown, status 2 a red one and any other status a grey one, each once a
    /// second.
    /// </summary>
    private IEnumerator SetProgressPercent()
    {
        while (true)
        {
            EventAdvancedVO pEventAdvancedVO = data as EventAdvancedVO;
            if (null != pEventAdvancedVO && null != pEventAdvancedVO.pEventBaseInfo)
            {
                if (pEventAdvancedVO.pEventBaseInfo.status == 1)
                {
                    m_pTimeText.color = Color.green;
                    m_pStatusText.color = Color.green;
                    LM.setText(m_pTimeText,"BuffRender@SliderTextBegin",DateUtil.getTimeStr(pEventAdvancedVO.nLeftTime));
                }
                else
                {
                    if (pEventAdvancedVO.pEventBaseInfo.status == 2)
                    {
                        m_pTimeText.color = Color.red;
                        m_pStatusText.color = Color.red;
                    }
                    else
                    {
                        m_pTimeText.color = Color.grey;
                        m_pStatusText.color = Color.grey;
                    }
                    int nLeftTime = pEventAdvancedVO.nLeftTime;
                    // A negative remaining time asks the service for fresh base info, and the
                    // request is sent again on each tick while the time stays below zero.
                    if (nLeftTime < 0)
                    {
                        EventService.GetInstance.GetBaseEventInfo();
                    }
                    LM.setText(m_pTimeText, "BuffRender@SliderText",DateUtil.getTimeStr(nLeftTime));
                }
            }
            else
            {
                // If the data is cleared or lacks base info, the loop stops itself through the
                // stored handle.
                if (m_pCoroutine != null)
                {
                    StopCoroutine(m_pCoroutine);
                }
            }
            yield return new WaitForSeconds(1f);
        }
    }

    public override void onClickRender()
    {
        EventAdvancedVO pEventAdvancedVO = data as EventAdvancedVO;
        // Tiles with no data or with status 0 ignore clicks.
        if (null == pEventAdvancedVO || null == pEventAdvancedVO.pEventBaseInfo || pEventAdvancedVO.pEventBaseInfo.status == 0)
        {
            return;
        }
        if (pEventAdvancedVO.pEventBaseInfo.type == 2 && LoginService.Instance.loginInfo.union_data == null)
        {
            Alert.Show(null, LM.getText("com@youNeedAllianceFirst"));
        }
        else
        {
            if (pEventAdvancedVO.pEventBaseInfo.status != 0)
            {
                // The root of this tile's hierarchy is passed as the previous view of the detail
                // screen.
                EventView.Create().InitView(pEventAdvancedVO, transform.root.gameObject);
            }
        }
    }
    #endregion
}
