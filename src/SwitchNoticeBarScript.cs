/*
 * Cycles a Text through a list of messages. Every Speed seconds, StartSwitch uses DOTween to fade
 * the text down to TweenEndValue. OnTweenComplete then swaps in the next message and fades back to
 * full alpha. SetMessage replaces the list and restarts the repeat, and StopNoticeBar cancels it.
 * m_bIsStart tracks whether a repeat is running, so cancel and start stay paired.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// 显示多个字符，交替显示
/// </summary>
[RequireComponent(typeof(UnityEngine.UI.Text))]
public class SwitchNoticeBarScript : MonoBehaviour
{
    /// <summary>
    /// Interval in seconds between switches, not a speed; each switch spends TweenDuration fading
    /// down and again fading up.
    /// </summary>
    public float Speed = 4f;
    public float TweenEndValue = 0.2f;
    public float TweenDuration = 0.5f;
    private Text m_pText;
    private List<string> m_pTextList = new List<string>();
    private bool m_bDestroyed;
    private bool m_bIsStart;
    private int m_nIndex;

    void Start()
    { 
        m_pText = transform.GetComponent<UnityEngine.UI.Text>();
    }

    public void SetMessage(string str1,string str2)
    {
        List<string> ls= new List<string>();
        if (str1 != null)
            ls.Add(str1);

        if (str2 != null)
            ls.Add(str2);

        SetMessage(ls);
    }

    public void SetMessage(List<string> pMessageList)
    {
        // Clears first, which also cancels any running repeat, so two InvokeRepeating calls never
        // run at once.
        RemoveAllMessage();
        if(pMessageList == null)
            return;
        // AddRange copies the strings, so the caller may change its list afterwards.
        m_pTextList.AddRange(pMessageList);
        if(m_pTextList.Count > 0)
        {
            // The first message only appears after the first fade-down completes; until then the
            // Text keeps whatever it showed before.
            InvokeRepeating("StartSwitch", 0.1f, Speed);//0.1f的延时时为了代码慢于OnEnable执行
            m_nIndex = 0;
            m_bIsStart = true;
        }
    }

    /// <summary>
    /// 删除所有显示的文本
    /// </summary>
    public void RemoveAllMessage()
    {
        StopNoticeBar();
        if(m_pTextList.Count != 0)
            m_pTextList.RemoveRange(0, m_pTextList.Count);
    }

    /// <summary>
    /// 提前停止公告条的滚动
    /// </summary>
    public void StopNoticeBar()
    {
        if (m_bIsStart)
        {
            CancelInvoke("StartSwitch");
            m_bIsStart = false;
        }
    }

    private void StartSwitch()
    {
        if (!m_bIsStart)
            return;
        if (m_bDestroyed)
        {
            CancelInvoke("StartSwitch");
            return;
        }
        m_pText.DOFade(TweenEndValue, TweenDuration).OnComplete(OnTweenComplete);
    }

    private void OnTweenComplete()
    {
        // Wraps to the start. This also covers the list having shrunk since the index was last
        // advanced.
        if (m_nIndex >= m_pTextList.Count)
            m_nIndex = 0;
        m_pText.text = m_pTextList[m_nIndex];
        m_nIndex++;
        m_pText.DOFade(1, TweenDuration);
    }

    void OnDestroy()
    {
        m_bDestroyed = true;
    }
}
