/*
 * Translation settings screen. It shows the current localization's description and a slider loaded
 * from the saved Translate_Status preference, passes slider changes to TranslateService, and opens
 * the language chooser. It refreshes on the Update after InitView, or after TranslateService
 * raises ON_TRANSLATE_SETTING_CHANGE.
 */
using UnityEngine;
using UnityEngine.UI;

public class TranslateSettingView : MonoBehaviour
{
    private Text m_pTargetText;
    private Slider m_pSlider;
    private bool m_bInvalidate;

    public TranslateSettingView() { }

    //------------------------------------------------------------------------------------------------

    public static TranslateSettingView Create()
    {
        GameObject pView = Resources.Load<GameObject>("ui/setting/translate/TranslateSettingView");
        GameObject pObject = Instantiate(pView) as GameObject;
        TranslateSettingView pTranslateSettingView = pObject.GetComponent<TranslateSettingView>();
        return pTranslateSettingView;
    }

    //------------------------------------------------------------------------------------------------

    public void InitView(GameObject pPreView = null)
    {
        transform.GetComponent<PreView>().preView = pPreView;
        m_bInvalidate = true;
    }

    //------------------------------------------------------------------------------------------------

    void Awake()
    {
        m_pTargetText = this.GetTText("Panel/Panel_1/Text_Target");
        m_pSlider = this.GetTSlider("Panel/Render/Slider");
        // The listener added here is removed in OnDestroy.
        TranslateService.GetInstance.AddEventListener("ON_TRANSLATE_SETTING_CHANGE", NeedRefreshView);
    }

    //------------------------------------------------------------------------------------------------

    void NeedRefreshView(TEvent pTEvent)
    {
        m_bInvalidate = true;
    }

    //------------------------------------------------------------------------------------------------

    void Update()
    {
        if (m_bInvalidate)
        {
            RefreshView();
        }
    }

    //------------------------------------------------------------------------------------------------

    void RefreshView()
    {
        m_bInvalidate = false;
        m_pTargetText.text = LocalizationConfProxy.GetInstance.GetCurrentLocalizationVO().strDesc;
        // PlayerPrefs.GetInt returns 0 for a key that was never saved, so the slider then starts
        // at 0.
        m_pSlider.value = PlayerPrefs.GetInt("Translate_Status");
    }

    //------------------------------------------------------------------------------------------------

    public void OnSettingChange()
    {
        // The slider value is truncated to int before it is passed on.
        TranslateService.GetInstance.ChangeTranslateStatus((int)m_pSlider.value);
    }

    //------------------------------------------------------------------------------------------------

    public void OnChooseLanguageBtnClick()
    {
        // This screen is passed as the chooser's PreView target.
        ChooseTranslateView.Create().InitView(gameObject);
    }

    //------------------------------------------------------------------------------------------------

    void OnDestroy()
    {
        // Unsubscribing stops the service from calling back into this destroyed view.
        TranslateService.GetInstance.RemoveEventListener("ON_TRANSLATE_SETTING_CHANGE", NeedRefreshView);
    }
}
