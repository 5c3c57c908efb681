/*
 * Singleton service that saves the user's translation settings to PlayerPrefs; each change clears
 * TranslateManager's queue and then dispatches ON_TRANSLATE_SETTING_CHANGE, so listeners already
 * read the new value.
 */
using UnityEngine;

public class TranslateService : TInstanceWithEventDispatcher<TranslateService>
{
    public const string ON_TRANSLATE_SETTING_CHANGE = "ON_TRANSLATE_SETTING_CHANGE";

    public TranslateService()
    {
        this.Initialize();
    }

    /// <summary>
    /// 子类继承方法
    /// </summary>
    protected override void OnInitialize()
    {
        base.OnInitialize();
        m_bIsInit = true;
    }

    public void ChangeTranslateTarget(string strCode)
    {
        PlayerPrefs.SetString("Translate_Target_Code", strCode);
        TInstance<TranslateManager>.GetInstance.ClearQueue();
        DispatchEvent(ON_TRANSLATE_SETTING_CHANGE);
    }

    /// <summary>
    /// Only status 1 counts as on for LocalizationConfProxy.IsTranslateEnable; any other value
    /// counts as off.
    /// </summary>
    public void ChangeTranslateStatus(int nStatus)
    {
        PlayerPrefs.SetInt("Translate_Status", nStatus);
        TInstance<TranslateManager>.GetInstance.ClearQueue();
        DispatchEvent(ON_TRANSLATE_SETTING_CHANGE);
    }
} 
