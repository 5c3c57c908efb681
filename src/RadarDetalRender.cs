using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Radar detal render.
/// 雷达详细渲染
/// </summary>
public class RadarDetalRender : ARender
{
    /// <summary>
    /// The m_p name text.
    /// 名字文本
    /// </summary>
    private Text m_pNameText;
    /// <summary>
    /// The m_p desc text.
    /// 描述文本
    /// </summary>
    private Text m_pDescText;

    /// <summary>
    /// Awake this instance.
    /// 唤醒此实例
    /// </summary>
    private void Awake()
    {
        m_pDescText = transform.Find("Text_Desc").GetComponent<Text>();
        m_pNameText = transform.Find("Text_Name").GetComponent<Text>();
    }

    /// <summary>
    /// Refreshs the view.
    /// 刷新视图
    /// </summary>
    protected override void refreshView()
    {
        string[] pInfo = data as string[];
        // Expects exactly two strings, the name and then the description; anything else leaves the
        // old text showing.
        if (pInfo != null && pInfo.Length == 2)
        {
            m_pNameText.text = pInfo[0];
            m_pDescText.text = pInfo[1];
        }
    }
}
