/*
 * Shows progress through three point sections as three sliders laid end to end, each covering one
 * section's range, with labels showing the section limits as real point values.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class PointSliderPanel : MonoBehaviour 
{
    private Slider m_pPoint1Slider;
    private Slider m_pPoint2Slider;
    private Slider m_pPoint3Slider;
    private Text m_pPoint1Text;
    private Text m_pPoint2Text;
    private Text m_pPoint3Text;
    //-------------------
    void Awake()
    {
        m_pPoint1Slider = transform.Find("Slider_1").GetComponent<Slider>();
        m_pPoint1Text = transform.Find("Text_1").GetComponent<Text>();
        m_pPoint2Slider = transform.Find("Slider_2").GetComponent<Slider>();
        m_pPoint2Text = transform.Find("Text_2").GetComponent<Text>();
        m_pPoint3Slider = transform.Find("Slider_3").GetComponent<Slider>();
        m_pPoint3Text = transform.Find("Text_3").GetComponent<Text>();
    }

    /// <summary>
    /// 这里的slider走的是分段设置值，例如分段为10,100,1000
    /// 1～5点的时候，1～10
    /// 10～50点的时候，  11～100
    /// 100～500的时候，101～1000
    /// 以此规律来设置slider
    /// 但是Text依旧显示的是真实的点
    /// </summary>
    public void SetPoint(List<int> pPointList,int nNowPoint)
    {
        // Exactly three sections are needed. Any other count hides the panel.
        if(pPointList.Count != 3)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
            m_pPoint1Text.text = pPointList[0].ToString("N0");
            m_pPoint2Text.text = pPointList[1].ToString("N0");
            m_pPoint3Text.text = pPointList[2].ToString("N0");
            // The slider ranges are [0, s0], [s0, s1] and [s1, s2]. Unity's Slider clamps each
            // value to its range. With sections 10, 100, 1000 and 50 points, slider 1 is full,
            // slider 2 sits at 50 within 10–100, and slider 3 stays at its minimum of 100.
            m_pPoint1Slider.minValue = 0;
            m_pPoint2Slider.minValue = pPointList[0];
            m_pPoint3Slider.minValue = pPointList[1];

            m_pPoint1Slider.maxValue = pPointList[0];
            m_pPoint2Slider.maxValue = pPointList[1];
            m_pPoint3Slider.maxValue = pPointList[2];

            m_pPoint1Slider.value = nNowPoint;
            m_pPoint2Slider.value = nNowPoint;
            m_pPoint3Slider.value = nNowPoint;
        }
    }
}
