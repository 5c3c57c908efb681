/*
 * Slides four hint panels (buff, event, shortcut, gift) between a target panel's position and
 * their own recorded position, following each panel's PlayerPrefs mode and QuickHintManager's
 * shown or hidden state. Mode 0 hides a panel, mode 2 pins it at its original position, and mode 1
 * animates it on the manager's show and hide events. Awake subscribes to the manager's events, and
 * Start records the original positions of seven panels before applying the settings. While a tween
 * runs, the manager's bIsFinish flag is false, and clicks on the switch are ignored until it is
 * true again. After each scene load the view sets its canvas camera and shows or hides its scene
 * panels, and it destroys itself in scenes other than BuildingScene and BattleScene.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Quick hint view.
/// 快捷键提示视图类
/// </summary>
public class QuickHintView : MonoBehaviour
{
    /// <summary>
    /// BUFF panel.
    /// BUFF面板
    /// </summary>
    public GameObject pBuffPanel;
    /// <summary>
    /// Target BUFF panel.
    /// 目标BUFF面板
    /// </summary>
    public GameObject pTargetBuffPanel;
    /// <summary>
    /// Event panel.
    /// 事件面板
    /// </summary>
    public GameObject pEventPanel;
    /// <summary>
    /// Target event panel.
    /// 目标事件面板
    /// </summary>
    public GameObject pTargetEventPanel;
    /// <summary>
    /// Shortcut panel.
    /// 快捷键面板
    /// </summary>
    public GameObject pShortcutPanel;
    /// <summary>
    /// Target shortcut panel.
    /// 目标快捷键面板
    /// </summary>
    public GameObject pTargetShortcutPanel;
    /// <summary>
    /// Gift panel.
    /// 礼品面板
    /// </summary>
    public GameObject pGiftPanel;
    /// <summary>
    /// Target gift panel.
    /// 目标礼品面板
    /// </summary>
    public GameObject pTargetGiftPanel;
    /// <summary>
    /// Shop panel.
    /// 商店面板
    /// </summary>
    public GameObject pShopPanel;
    /// <summary>
    /// Join union panel.
    /// 加入联盟面板
    /// </summary>
    public GameObject pJoinUnionPanel;
    /// <summary>
    /// Quick switch panel.
    /// 快速切换面板
    /// </summary>
    public GameObject pQuickSwitchPanel;

    /// <summary>
    /// Original position dictionary.
    /// 原始位置字典
    /// </summary>
    private Dictionary<string, Vector3> m_pOriginalPosDictionary;

    /// <summary>
    /// Awake this instance.
    /// 唤醒此实例
    /// </summary>
    void Awake()
    {
        // Keyed by panel GameObject name and filled in Start. OnSettingChange, OnTweenShow and
        // OnTweenHide read it to find a panel's resting position.
        m_pOriginalPosDictionary = new Dictionary<string, Vector3>();
        TInstanceWithEventDispatcher<QuickHintManager>.GetInstance.AddEventListener("ON_SETTING_CHANGE", OnSettingChange);
        TInstanceWithEventDispatcher<QuickHintManager>.GetInstance.AddEventListener("ON_QUICK_HINT_SHOW", OnStatusChange);
        TInstanceWithEventDispatcher<QuickHintManager>.GetInstance.AddEventListener("ON_QUICK_HINT_HIDE", OnStatusChange);
        // Starts as true so that OnQuickHintSwitchClick accepts clicks until the first tween
        // clears the flag.
        TInstanceWithEventDispatcher<QuickHintManager>.GetInstance.bIsFinish = true;
    }

    /// <summary>
    /// Start this instance.
    /// 开始此实例
    /// </summary>
    void Start()
    {
        // Positions are captured before any tween moves the panels. Dictionary.Add throws on a
        // duplicate key, so all seven panel names must differ.
        m_pOriginalPosDictionary.Add(pBuffPanel.name, pBuffPanel.GetComponent<RectTransform>().localPosition);
        m_pOriginalPosDictionary.Add(pEventPanel.name, pEventPanel.GetComponent<RectTransform>().localPosition);
        m_pOriginalPosDictionary.Add(pShortcutPanel.name, pShortcutPanel.GetComponent<RectTransform>().localPosition);
        m_pOriginalPosDictionary.Add(pGiftPanel.name, pGiftPanel.GetComponent<RectTransform>().localPosition);
        m_pOriginalPosDictionary.Add(pShopPanel.name, pShopPanel.GetComponent<RectTransform>().localPosition);
        m_pOriginalPosDictionary.Add(pJoinUnionPanel.name, pJoinUnionPanel.GetComponent<RectTransform>().localPosition);
        m_pOriginalPosDictionary.Add(pQuickSwitchPanel.name, pQuickSwitchPanel.GetComponent<RectTransform>().localPosition);

        // The null event is harmless because OnSettingChange never reads its argument.
        this.OnSettingChange(null);

        // When the manager is hidden, OnSettingChange has just started a hide tween for each
        // mode-1 panel. These lines deactivate those panels at once rather than after the 1.5 s
        // tween.
        if (!TInstanceWithEventDispatcher<QuickHintManager>.GetInstance.bIsShow)
        {
            if (PlayerPrefs.GetInt("QuickHint_ShowBuff") == 1)
            {
                pBuffPanel.gameObject.SetActive(false);
            }
            if (PlayerPrefs.GetInt("QuickHint_ShowEvent") == 1)
            {
                pEventPanel.gameObject.SetActive(false);
            }
            if (PlayerPrefs.GetInt("QuickHint_ShowShortcut") == 1)
            {
                pShortcutPanel.gameObject.SetActive(false);
            }
            if (PlayerPrefs.GetInt("QuickHint_ShowGift") == 1)
            {
                pGiftPanel.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Raises the status change event.
    /// 改变回调事件状态
    /// </summary>
    /// <param name="pTEvent">P T event.</param>
    void OnStatusChange(TEvent pTEvent)
    {
        // Only the two names below do anything. Only panels whose mode is exactly 1 are animated;
        // modes 0 and 2 are applied in OnSettingChange.
        switch (pTEvent.name)
        {
            // 当显示的时候
            case "ON_QUICK_HINT_SHOW":
                if (PlayerPrefs.GetInt("QuickHint_ShowBuff") == 1)
                {
                    OnTweenShow(pBuffPanel, pTargetBuffPanel);
                }
                if (PlayerPrefs.GetInt("QuickHint_ShowEvent") == 1)
                {
                    OnTweenShow(pEventPanel, pTargetEventPanel);
                }
                if (PlayerPrefs.GetInt("QuickHint_ShowShortcut") == 1)
                {
                    OnTweenShow(pShortcutPanel, pTargetShortcutPanel);
                }
                if (PlayerPrefs.GetInt("QuickHint_ShowGift") == 1)
                {
                    OnTweenShow(pGiftPanel, pTargetGiftPanel);
                }
                break;
            // 当隐藏的时候
            case "ON_QUICK_HINT_HIDE":
                // Each hide starts from the original position and ends at the target, where the
                // panel is deactivated.
                if (PlayerPrefs.GetInt("QuickHint_ShowBuff") == 1)
                {
                    OnTweenHide(pBuffPanel, pTargetBuffPanel);
                }
                if (PlayerPrefs.GetInt("QuickHint_ShowEvent") == 1)
                {
                    OnTweenHide(pEventPanel, pTargetEventPanel);
                }
                if (PlayerPrefs.GetInt("QuickHint_ShowShortcut") == 1)
                {
                    OnTweenHide(pShortcutPanel, pTargetShortcutPanel);
                }
                if (PlayerPrefs.GetInt("QuickHint_ShowGift") == 1)
                {
                    OnTweenHide(pGiftPanel, pTargetGiftPanel);
                }
                break;
        }
    }

    /// <summary>
    /// Raises the setting change event.
    /// 改变设置回调事件
    /// </summary>
    /// <param name="pTEvent">P T event.</param>
    void OnSettingChange(TEvent pTEvent)
    {
        // 全开或全关时隐藏快捷开关
        if (TInstanceWithEventDispatcher<QuickHintManager>.GetInstance.bIsALLClose || TInstanceWithEventDispatcher<QuickHintManager>.GetInstance.bIsALLOpen)
        {
            pQuickSwitchPanel.SetActive(false);
        }
        else if (Application.loadedLevelName == "BuildingScene")
        {
            // The switch is shown only in BuildingScene. In other scenes its active state is left
            // as OnLevelWasLoaded set it.
            pQuickSwitchPanel.SetActive(true);
        }

        // This becomes true when any of the four panels is in a mode other than 0 or 2. Those
        // panels are then moved to match the manager's state.
        bool isChangeStatus = false;

        // 当BUFF为不显示
        if (PlayerPrefs.GetInt("QuickHint_ShowBuff") == 0)
        {
            pBuffPanel.SetActive(false);
        }
        // 当BUFF为在原始位置常驻显示
        else if (PlayerPrefs.GetInt("QuickHint_ShowBuff") == 2)
        {
            // A mode-2 panel may have been left at its target position by an earlier tween, so it
            // is snapped back to its recorded position.
            pBuffPanel.GetComponent<RectTransform>().localPosition = m_pOriginalPosDictionary[pBuffPanel.name];
            pBuffPanel.SetActive(true);
        }
        // 当BUFF为开时
        else
        {
            isChangeStatus = true;
        }

        // 当EVENT为不显示
        if (PlayerPrefs.GetInt("QuickHint_ShowEvent") == 0)
        {
            pEventPanel.SetActive(false);
        }
        // 当EVENT为在原始位置常驻显示
        else if (PlayerPrefs.GetInt("QuickHint_ShowEvent") == 2)
        {
            pEventPanel.GetComponent<RectTransform>().localPosition = m_pOriginalPosDictionary[pEventPanel.name];
            pEventPanel.SetActive(true);
        }
        // 当EVENT为开时
        else
        {
            isChangeStatus = true;
        }

        // 当快捷键为不显示
        if (PlayerPrefs.GetInt("QuickHint_ShowShortcut") == 0)
        {
            pShortcutPanel.SetActive(false);
        }
        // 当快捷键为在原始位置常驻显示
        else if (PlayerPrefs.GetInt("QuickHint_ShowShortcut") == 2)
        {
            pShortcutPanel.GetComponent<RectTransform>().localPosition = m_pOriginalPosDictionary[pShortcutPanel.name];
            pShortcutPanel.SetActive(true);
        }
        // 当快捷键为开时
        else
        {
            isChangeStatus = true;
        }

        // 当礼包为不显示
        if (PlayerPrefs.GetInt("QuickHint_ShowGift") == 0)
        {
            pGiftPanel.SetActive(false);
        }
        // 当礼包为在原始位置常驻显示
        else if (PlayerPrefs.GetInt("QuickHint_ShowGift") == 2)
        {
            pGiftPanel.GetComponent<RectTransform>().localPosition = m_pOriginalPosDictionary[pGiftPanel.name];
            pGiftPanel.SetActive(true);
        }
        // 当礼包为开时
        else
        {
            isChangeStatus = true;
        }

        // Replays the current state through OnStatusChange with a synthetic event whose name
        // matches a switch case. Example: buff is mode 1, the others are 0, and bIsShow is true;
        // only the buff panel slides from its target to its original position.
        if (isChangeStatus)
        {
            // 当快捷键面板为显示
            if (TInstanceWithEventDispatcher<QuickHintManager>.GetInstance.bIsShow)
            {
                OnStatusChange(new TEvent(this, "ON_QUICK_HINT_SHOW", null));
            }
            // 当快捷键面板为隐藏
            else
            {
                OnStatusChange(new TEvent(this, "ON_QUICK_HINT_HIDE", null));
            }
        }
    }

    /// <summary>
    /// Raises the quick hint switch click event.
    /// 快捷键开关点击回调事件
    /// </summary>
    public void OnQuickHintSwitchClick()
    {
        // Tweens clear bIsFinish, so a click during an animation is dropped and cannot start
        // overlapping tweens.
        if (TInstanceWithEventDispatcher<QuickHintManager>.GetInstance.bIsFinish)
        {
            TInstanceWithEventDispatcher<QuickHintManager>.GetInstance.SwitchStatus();
        }
    }

    /// <summary>
    /// Raises the level loaded event.
    /// 当场景载入结束回调事件
    /// </summary>
    /// <param name="level">Level.</param>
    void OnLevelWasLoaded(int level)
    {
        // The canvas is rebound to the UI camera after each load, if one exists.
        if (UICamera.hasInstnace())
        {
            GetComponent<Canvas>().worldCamera = UICamera.Instance.camera;
        }
        // Branches on scene name. BuildingScene shows the shop, union and switch panels,
        // BattleScene hides them, and any other scene destroys this view, which triggers
        // OnDestroy's unsubscription.
        if (Application.loadedLevelName == "BuildingScene")
        {
            pShopPanel.SetActive(true);
            pJoinUnionPanel.SetActive(true);
            pQuickSwitchPanel.SetActive(true);
        }
        else if (Application.loadedLevelName == "BattleScene")
        {
            pShopPanel.SetActive(false);
            pJoinUnionPanel.SetActive(false);
            pQuickSwitchPanel.SetActive(false);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Raises the destroy event.
    /// 当摧毁的时候回调事件
    /// </summary>
    void OnDestroy()
    {
        // Removes the same method groups added in Awake, so the manager no longer calls into a
        // destroyed view.
        TInstanceWithEventDispatcher<QuickHintManager>.GetInstance.RemoveEventListener("ON_SETTING_CHANGE", OnSettingChange);
        TInstanceWithEventDispatcher<QuickHintManager>.GetInstance.RemoveEventListener("ON_QUICK_HINT_SHOW", OnStatusChange);
        TInstanceWithEventDispatcher<QuickHintManager>.GetInstance.RemoveEventListener("ON_QUICK_HINT_HIDE", OnStatusChange);
    }

    #region util
    /// <summary>
    /// Raises the tween show event.
    /// 当补间显示的时候回调事件
    /// </summary>
    /// <param name="pGameObject">P game object.</param>
    /// <param name="pTargetGameObject">P target game object.</param>
    void OnTweenShow(GameObject pGameObject, GameObject pTargetGameObject)
    {
        // All panels share this one flag. Each tween sets it to true on its own completion, and
        // all use the same 1.5 s duration, so they finish together.
        TInstanceWithEventDispatcher<QuickHintManager>.GetInstance.bIsFinish = false;
        pGameObject.SetActive(true);
        RectTransform pRectTransform = pGameObject.GetComponent<RectTransform>();
        // Snaps to the target panel's position, then moves to the recorded position over 1.5 s
        // with OutCirc easing. The false argument disables snapping.
        pRectTransform.localPosition = pTargetGameObject.GetComponent<RectTransform>().localPosition;
        pRectTransform.DOLocalMove(m_pOriginalPosDictionary[pGameObject.name], 1.5f, false).OnComplete(() =>
            {
                TInstanceWithEventDispatcher<QuickHintManager>.GetInstance.bIsFinish = true;
            }).SetEase(Ease.OutCirc);
    }

    /// <summary>
    /// Raises the tween hide event.
    /// 当补间隐藏的时候回调事件
    /// </summary>
    /// <param name="pGameObject">P game object.</param>
    /// <param name="pTargetGameObject">P target game object.</param>
    void OnTweenHide(GameObject pGameObject, GameObject pTargetGameObject)
    {
        TInstanceWithEventDispatcher<QuickHintManager>.GetInstance.bIsFinish = false;
        RectTransform pRectTransform = pGameObject.GetComponent<RectTransform>();
        RectTransform pTargetRectTransform = pTargetGameObject.GetComponent<RectTransform>();
        // The reverse of OnTweenShow. The panel starts at its recorded position, moves to the
        // target, and is deactivated only when the move completes.
        pRectTransform.localPosition = m_pOriginalPosDictionary[pGameObject.name];
        pRectTransform.DOLocalMove(pTargetRectTransform.localPosition, 1.5f, false).OnComplete(() =>
            {
                pGameObject.SetActive(false);
                TInstanceWithEventDispatcher<QuickHintManager>.GetInstance.bIsFinish = true;
            }).SetEase(Ease.OutCirc);
    }
    #endregion
}
