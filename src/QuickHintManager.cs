/*
 * Keeps the quick-hint on/off state and five category settings in PlayerPrefs, and announces
 * changes through events. The constructor loads the shown flag from QuickHint_Status. SwitchStatus
 * flips the flag, dispatches a show or hide event and writes the new value back. Reset forces
 * hints on, writes a default of 1 for any key not yet saved and dispatches ON_SETTING_CHANGE.
 * bIsALLOpen and bIsALLClose read the five category keys again on every access.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 快捷提示数据管理
/// </summary>
public class QuickHintManager : TInstanceWithEventDispatcher<QuickHintManager>
{
    public const string ON_QUICK_HINT_SHOW = "ON_QUICK_HINT_SHOW";
    public const string ON_QUICK_HINT_HIDE = "ON_QUICK_HINT_HIDE";
    public const string ON_SETTING_CHANGE = "ON_SETTING_CHANGE";
    private bool m_bIsShow;
    private bool m_bIsFinish;

    public QuickHintManager()
    {
        m_bIsInit = true;
        m_bIsFinish = true;
        // A missing key reads as 0, so a fresh install starts hidden until Reset or SwitchStatus
        // writes 1.
        m_bIsShow = PlayerPrefs.GetInt("QuickHint_Status") == 1;
    }

    public bool bIsShow
    {
        get
        {
            return m_bIsShow;
        }
        set
        {
            m_bIsShow = value;
        }
    }

    public bool bIsFinish
    {
        get
        {
            return m_bIsFinish;
        }
        set
        {
            m_bIsFinish = value;
        }
    }

    public bool bIsALLOpen
    {
        get
        {
            // True only when every category key is exactly 2; values 2, 2, 2, 1, 2 give false. The
            // default of 1 written by Reset counts as neither all open nor all closed.
            bool bIsALLOpen = true;
            if (PlayerPrefs.GetInt("QuickHint_ShowBuff") != 2)
            {
                bIsALLOpen = false;
            }
            if (PlayerPrefs.GetInt("QuickHint_ShowEvent") != 2)
            {
                bIsALLOpen = false;
            }
            if (PlayerPrefs.GetInt("QuickHint_ShowGift") != 2)
            {
                bIsALLOpen = false;
            }
            if (PlayerPrefs.GetInt("QuickHint_ShowMission") != 2)
            {
                bIsALLOpen = false;
            }
            if (PlayerPrefs.GetInt("QuickHint_ShowShortcut") != 2)
            {
                bIsALLOpen = false;
            }
            return bIsALLOpen;
        }
    }

    public bool bIsALLClose
    {
        get
        {
            // True only when all five keys are 0, which is also what keys never saved read as.
            bool bIsALLClose = true;
            if (PlayerPrefs.GetInt("QuickHint_ShowBuff") != 0)
            {
                bIsALLClose = false;
            }
            if (PlayerPrefs.GetInt("QuickHint_ShowEvent") != 0)
            {
                bIsALLClose = false;
            }
            if (PlayerPrefs.GetInt("QuickHint_ShowGift") != 0)
            {
                bIsALLClose = false;
            }
            if (PlayerPrefs.GetInt("QuickHint_ShowMission") != 0)
            {
                bIsALLClose = false;
            }
            if (PlayerPrefs.GetInt("QuickHint_ShowShortcut") != 0)
            {
                bIsALLClose = false;
            }
            return bIsALLClose;
        }
    }

    public void SwitchStatus()
    {
        if (m_bIsShow)
        {
            m_bIsShow = false;
            this.DispatchEvent("ON_QUICK_HINT_HIDE");
        }
        else
        {
            m_bIsShow = true;
            this.DispatchEvent("ON_QUICK_HINT_SHOW");
        }
        // Saves the state just chosen so that the next constructor call picks it up.
        if (m_bIsShow)
        {
            PlayerPrefs.SetInt("QuickHint_Status", 1);
        }
        else
        {
            PlayerPrefs.SetInt("QuickHint_Status", 0);
        }
    }

    public void SettingChange()
    {
        this.DispatchEvent("ON_SETTING_CHANGE");
    }

    public void Reset()
    {
        // Reset shows hints even when the saved status is 0. The status key is written only when
        // absent, so a saved 0 stays 0 on disk.
        m_bIsShow = true;
        if (!PlayerPrefs.HasKey("QuickHint_ShowBuff"))
        {
            PlayerPrefs.SetInt("QuickHint_ShowBuff", 1);
        }
        if (!PlayerPrefs.HasKey("QuickHint_ShowEvent"))
        {
            PlayerPrefs.SetInt("QuickHint_ShowEvent", 1);
        }
        if (!PlayerPrefs.HasKey("QuickHint_ShowGift"))
        {
            PlayerPrefs.SetInt("QuickHint_ShowGift", 1);
        }
        if (!PlayerPrefs.HasKey("QuickHint_ShowMission"))
        {
            PlayerPrefs.SetInt("QuickHint_ShowMission", 1);
        }
        if (!PlayerPrefs.HasKey("QuickHint_ShowShortcut"))
        {
            PlayerPrefs.SetInt("QuickHint_ShowShortcut", 1);
        }
        if (!PlayerPrefs.HasKey("QuickHint_Status"))
        {
            PlayerPrefs.SetInt("QuickHint_Status", 1);
        }
        this.DispatchEvent("ON_SETTING_CHANGE");
    }
}
