/*
 * Shows a countdown slider for one progress entry, refreshed once a second by a coroutine.
 * SetProgressInfo either restarts the ticker or hides the panel. Subclasses supply the notice text
 * and button behaviour by overriding the virtual hooks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using data;

public class ProgressPanel : MonoBehaviour{
    private Coroutine m_pCoroutine;
    private ProgressInfo m_pProgressInfo;
    private Slider m_pProgressSlider;
    private SwitchNoticeBarScript m_pSwitchNoticeBarScript;
    private Text m_pTimeText;

    private void Awake(){
        // Child widgets are looked up once here, so SetProgressInfo relies on Awake having run.
        m_pProgressSlider = this.GetTSlider("Slider");
        m_pSwitchNoticeBarScript = this.GetTUI<SwitchNoticeBarScript>("Slider/Text_Notice");
        m_pTimeText = this.GetTText("Slider/Text_Time");
    }

    public void SetProgressInfo(ProgressInfo pProgressInfo){
        m_pProgressInfo = pProgressInfo;
        // Stopping the old ticker first means only one coroutine runs when a new progress replaces
        // the previous one.
        StopProgressSlider();
        if(m_pProgressInfo != null){
            gameObject.SetActive(true);
            m_pSwitchNoticeBarScript.SetMessage(GetText(m_pProgressInfo));
            m_pCoroutine = StartCoroutine(SetProgressSlider());
        }

        else{
            gameObject.SetActive(false);
        }
    }

    //由子类重写
    protected virtual List<string> GetText(ProgressInfo pProgressInfo){
        // By default the notice text is null until a subclass overrides this.
        return null;
    }
    

    private IEnumerator SetProgressSlider(){
        while(true){
            if(m_pProgressInfo != null){
                float fValue = ProgressUpdateManager.getProgress(m_pProgressInfo);
                // A value of exactly 1.0 means finished, so the ticker stops and the panel hides.
                if(fValue == 1.0f){
                    StopProgressSlider();
                    gameObject.SetActive(false);
                }
                else{
                    m_pProgressSlider.value = fValue;
                    m_pTimeText.text = DateUtil.getTimeStr(ProgressUpdateManager.getLeftTime(m_pProgressInfo));
                }
            }
            else{
                StopProgressSlider();
            }
            // The panel polls once per second, so the slider and time text can lag by up to a
            // second.
            yield return new WaitForSeconds(1.0f);
        }
    }

    private void StopProgressSlider(){
        if(m_pCoroutine != null){
            StopCoroutine(m_pCoroutine);
        }
        m_pCoroutine = null;
    }

    public void CancleBtnClick(){
        // The current progress, possibly null, is passed to a hook that does nothing unless
        // overridden.
        OnCancleBtnClick(m_pProgressInfo);
    }

    protected virtual void OnCancleBtnClick(ProgressInfo pProgressInfo){
    }

    public void AccBtnClick(){
        OnAccBtnClick(m_pProgressInfo);
    }

    protected virtual void OnAccBtnClick(ProgressInfo pProgressInfo){
    }
}
