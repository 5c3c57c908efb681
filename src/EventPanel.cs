/*
 * Rotating ticker on the building scene that cycles through four event types: kingdom, alliance,
 * person and challenge. Every Speed seconds OnTick fades the icon and the visible texts to
 * TweenEndValue. When the icon fade ends, OnTweenComplete swaps in the sprite, label and time text
 * for the current focus index, moves the index on and fades back to full alpha. In any other scene
 * the panel turns itself off, and it turns on again when the building scene loads. Clicking opens
 * the event home view.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;
using data;

public class EventPanel : MonoBehaviour
{
    /// <summary>
    /// Seconds between the starts of two fade cycles. With the defaults, the 0.8 s fade-out and 0.8
    /// s fade-in leave each item at full alpha for about 2.4 s.
    /// </summary>
    public float Speed = 4f;
    public float TweenDuration = 0.8f;
    /// <summary>
    /// Alpha reached by the fade-out before the content swap; it is 0 unless set on the component.
    /// </summary>
    public float TweenEndValue;
    /// <summary>
    /// One sprite per focus index, 0 to 3.
    /// </summary>
    public Sprite[] IconSprite;

    private Coroutine m_pCoroutine;

    private Image m_pIconImage;
    private Text m_pNameText;
    private Text m_pTimeText;

    /// <summary>
    /// Which event type is swapped in next; it wraps from 4 back to 0 at the top of OnTick.
    /// </summary>
    private int m_nFocusIndex;

    /// <summary>
    /// Set on destroy so a fade that ends afterwards does not write to the destroyed UI.
    /// </summary>
    private bool m_bIsDestroy;

    void Awake()
    {
        m_pIconImage = transform.Find("ImageIcon").GetComponent<Image>();
        m_pNameText = transform.Find("Text_Name").GetComponent<Text>();
        m_pTimeText = transform.Find("Text_Time").GetComponent<Text>();
        m_bIsDestroy = false;
    }

    void OnEnable()
    {
        if (Application.loadedLevelName == "BuildingScene")
        {
            // Each enable starts again at the kingdom entry.
            m_nFocusIndex = 0;
            if (m_pCoroutine != null)
            {
                StopCoroutine(m_pCoroutine);
            }
            m_pCoroutine = StartCoroutine(OnTick());
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    void OnDisable()
    {
        if (m_pCoroutine != null)
        {
            StopCoroutine(m_pCoroutine);
        }
    }

    void OnDestroy()
    {
        m_bIsDestroy = true;
    }

    private IEnumerator OnTick()
    {
        while (true)
        {
            // The wrap is done here because OnTweenComplete increments after the swap: after case
            // 3 the index is 4 and is reset to 0 on the next tick.
            if (m_nFocusIndex >= 4)
            {
                m_nFocusIndex = 0;
            }
            //Sprite
            DOTween.ToAlpha(() => m_pIconImage.color, x => m_pIconImage.color = x, TweenEndValue, TweenDuration).OnComplete(OnTweenComplete);
            // Only the icon fade carries the completion callback, so the content is swapped once
            // per cycle.
            if (m_pNameText.gameObject.activeSelf)
            {
                DOTween.ToAlpha(() => m_pNameText.color, x => m_pNameText.color = x, TweenEndValue, TweenDuration);
            }
            if (m_pTimeText.gameObject.activeSelf)
            {
                DOTween.ToAlpha(() => m_pTimeText.color, x => m_pTimeText.color = x, TweenEndValue, TweenDuration);
            }
            yield return new WaitForSeconds(Speed);
        }
    }

    private void OnTweenComplete()
    {
        if (m_bIsDestroy)
        {
            return;
        }
        // Both stay empty unless a case or status below sets them; for example, a status other
        // than 0, 1 or 2 leaves the time text empty.
        string strFocusTypeName = string.Empty, strTime = string.Empty;
        EventAdvancedVO pEventAdvancedVO = null;
        switch (m_nFocusIndex)
        {
                //Kingdom
            case 0:
                strFocusTypeName = LM.getText("com@KingdomEvent");
                pEventAdvancedVO = EventService.GetInstance.GetEventAdvancedVOByType(1);
                m_pIconImage.sprite = IconSprite[0];
                m_pNameText.gameObject.SetActive(true);
                // Every case shows the name and hides the time text, so only the icon and name are
                // faded back in below.
                m_pTimeText.gameObject.SetActive(false);
                break;
                //Alliance
            case 1:
                strFocusTypeName = LM.getText("com@AllianceEvent");
                pEventAdvancedVO = EventService.GetInstance.GetEventAdvancedVOByType(2);
                m_pIconImage.sprite = IconSprite[1];
                m_pNameText.gameObject.SetActive(true);
                m_pTimeText.gameObject.SetActive(false);
                break;
                //Person
            case 2:
                strFocusTypeName = LM.getText("com@PersionEvent");
                pEventAdvancedVO = EventService.GetInstance.GetEventAdvancedVOByType(3);
                m_pIconImage.sprite = IconSprite[2];
                m_pNameText.gameObject.SetActive(true);
                m_pTimeText.gameObject.SetActive(false);
                break;
                //Challenge
            case 3:
                strFocusTypeName = LM.getText("com@ChallengeEvent");
                pEventAdvancedVO = EventService.GetInstance.GetEventAdvancedVOByType(4);
                m_pIconImage.sprite = IconSprite[3];
                m_pNameText.gameObject.SetActive(true);
                m_pTimeText.gameObject.SetActive(false);
                break;
        }
        if (null != pEventAdvancedVO)
        {
            // Status 0, or an alliance event while the player has no union, shows "not started";
            // status 1 uses the "begin" countdown text and status 2 the other one.
            if (pEventAdvancedVO.pEventBaseInfo.status == 0 || (pEventAdvancedVO.pEventBaseInfo.type == 2 && LoginService.Instance.loginInfo.union_data == null))
            {
                strTime = LM.getText("com@NotStart");
            }
            else if (pEventAdvancedVO.pEventBaseInfo.status == 1)
            {
                strTime = LM.getText("BuffRender@SliderTextBegin", DateUtil.getTimeStr(pEventAdvancedVO.nLeftTime));
            }
            else if (pEventAdvancedVO.pEventBaseInfo.status == 2)
            {
                strTime = LM.getText("BuffRender@SliderText", DateUtil.getTimeStr(pEventAdvancedVO.nLeftTime));
            }
        }
        else
        {
            strTime = LM.getText("com@NotStart");
        }
        m_pNameText.text = strFocusTypeName;
        m_pTimeText.text = strTime;
        // Moved on after the swap; the wrap to 0 happens in OnTick.
        m_nFocusIndex++;
        //Sprite
        DOTween.ToAlpha(() => m_pIconImage.color, x => m_pIconImage.color = x, 1f, TweenDuration);
        if (m_pNameText.gameObject.activeSelf)
        {
            DOTween.ToAlpha(() => m_pNameText.color, x => m_pNameText.color = x, 1f, TweenDuration);
        }
        if (m_pTimeText.gameObject.activeSelf)
        {
            DOTween.ToAlpha(() => m_pTimeText.color, x => m_pTimeText.color = x, 1f, TweenDuration);
        }
    }

    public void OnPanelClick()
    {
        EventMainView.Create().InitView();
    }

    /// <summary>
    /// Turning on again in the building scene runs OnEnable, which restarts the ticker from index
    /// 0.
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        if (Application.loadedLevelName == "BuildingScene")
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
