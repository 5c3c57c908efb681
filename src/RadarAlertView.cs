using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Radar alert view.
/// 雷达提示视图
/// </summary>
public class RadarAlertView : MonoBehaviour
{
    /// <summary>
    /// The red color.
    /// 红色
    /// </summary>
    public Color RedColor;
    /// <summary>
    /// The blue color.
    /// 蓝色
    /// </summary>
    public Color BlueColor;
    /// <summary>
    /// The green color.
    /// 绿色
    /// </summary>
    public Color GreenColor;

    /// <summary>
    /// 将要改变的颜色
    /// </summary>
    private Color m_pToChangeColor;
    /// <summary>
    /// 特效图片
    /// </summary>
    private Image m_pImage;
    /// <summary>
    /// 补间
    /// </summary>
    private Tweener m_pTweener;
    /// <summary>
    /// Whether it is shown.
    /// 是否展示
    /// </summary>
    private bool m_bIsShow;

    /// <summary>
    /// Awake this instance.
    /// 唤醒此实例
    /// </summary>
    void Awake()
    {
        // Needs a child named "Image"; only that child is shown or hidden.
        m_pImage = transform.Find("Image").GetComponent<Image>();
        TInstanceWithEventDispatcher<RadarService>.GetInstance.AddEventListener("ON_RADAR_INFO_CHANGE", OnRadarInfoChange);
        OnRadarInfoChange(null);
    }

    /// <summary>
    /// Clear this instance.
    /// 清除实例
    /// </summary>
    private void Clear()
    {
        m_pImage.gameObject.SetActive(false);
        m_bIsShow = false;
        if (m_pTweener != null)
        {
            if (m_pTweener.IsPlaying())
            {
                // Only a running tween is killed; the reference is dropped either way so the pulse
                // loop cannot restart.
                m_pTweener.Kill();
            }
            m_pTweener = null;
        }
    }

    /// <summary>
    /// Raises the radar info change event.
    /// 雷达信息改变回调事件
    /// </summary>
    /// <param name="pEvent">P event.</param>
    private void OnRadarInfoChange(TEvent pEvent)
    {
        if (!LoginService.hasInstance ||
            LoginService.Instance.loginInfo == null ||
            LoginService.Instance.loginInfo.home_user_data.db_radar == null)
        {
            Clear();
            return;
        }

        List<data.DBRadarInfo> pDBRadarInfos = LoginService.Instance.loginInfo.home_user_data.db_radar.rader_list;
        if (pDBRadarInfos == null || pDBRadarInfos.Count == 0)
        {
            Clear();
        }
        else
        {
            m_pImage.gameObject.SetActive(true);
            m_bIsShow = true;
            // Yellow is the fallback when no entry type matches; red outranks blue, and blue
            // outranks green.
            m_pToChangeColor = Color.yellow;

            foreach (data.DBRadarInfo pDBRadarInfo in pDBRadarInfos)
            {
                switch (pDBRadarInfo.type)
                {
                    case (int)TConst.RadarType.ATTACK:
                    case (int)TConst.RadarType.MASS:
                    case (int)TConst.RadarType.BATTLE:
                        // Attack, mass and battle all count as red, and nothing later can replace
                        // red.
                        m_pToChangeColor = RedColor;
                        break;
                    case (int)TConst.RadarType.REINFORCEMENTS:
                        if (m_pToChangeColor != RedColor)
                            m_pToChangeColor = BlueColor;
                        break;
                    case (int)TConst.RadarType.RESOURCES:
                        if (m_pToChangeColor != RedColor && m_pToChangeColor != BlueColor)
                            m_pToChangeColor = GreenColor;
                        break;
                }
            }

            // The fade starts from fully clear so the glow rises to full over one second.
            m_pToChangeColor.a = 0;
            m_pImage.color = m_pToChangeColor;
            if (m_pTweener != null && m_pTweener.IsActive())
            {
                m_pTweener.Kill();
            }
            m_pTweener = null;
            StartTween();
        }
    }

    /// <summary>
    /// Starts the tween.
    /// 开始补间
    /// </summary>
    private void StartTween()
    {
        if (m_bIsShow)
        {
            // A loop: up to full alpha in one second, then down to half in one second, then up
            // again, until Clear stops it.
            m_pTweener = DOTween.ToAlpha(() => m_pImage.color, x => m_pImage.color = x, 1f, 1f).OnComplete(OnTweenComplete);
        }
        else
        {
            Clear();
        }
    }

    /// <summary>
    /// Raises the tween complete event.
    /// 当补间完成的时候回调事件
    /// </summary>
    private void OnTweenComplete()
    {
        if (m_bIsShow)
        {
            // Fades to half rather than zero so the glow stays faintly visible between pulses.
            m_pTweener = DOTween.ToAlpha(() => m_pImage.color, x => m_pImage.color = x, 0.5f, 1f).OnComplete(StartTween);
        }
        else
        {
            Clear();
        }
    }
    /// <summary>
    /// Raises the level loaded event.
    /// 当场景加载完成后回调事件
    /// </summary>
    /// <param name="level">Level.</param>
    void OnLevelWasLoaded(int level)
    {
        SetCam();
    }

    /// <summary>
    /// Sets the cam.
    /// 设置摄像机
    /// </summary>
    private void SetCam()
    {
        if (UICamera.hasInstnace())
        {
            // Sets the canvas camera again after each scene load, since the UI camera may be a new
            // object.
            transform.GetComponent<Canvas>().worldCamera = UICamera.Instance.GetComponent<Camera>();
        }
    }

    /// <summary>
    /// Raises the destroy event.
    /// 当摧毁的时候回调事件
    /// </summary>
    void OnDestroy()
    {
        TInstanceWithEventDispatcher<RadarService>.GetInstance.RemoveEventListener("ON_RADAR_INFO_CHANGE", OnRadarInfoChange);
    }
}
