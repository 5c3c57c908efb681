/*
 * Shows one map mark as a selectable row for a mail: refreshView fills the icon, title and
 * position from a MapMarkVO and syncs the Toggle with MailPositionSelectSession, and
 * OnToggleChanged adds or removes the mark there. A one-shot flag keeps the row's own sync of the
 * Toggle from being taken as a user click.
 */
using UnityEngine;
using UnityEngine.UI;
using data;

public class MailPositionSelectRender : ARender
{
    private Toggle m_pToggle;
    private Image m_pTypeImage;
    private Text m_pNameText;
    private Text m_pPositionText;

    /// <summary>
    /// Set only when refreshView changes isOn, and cleared by the next OnToggleChanged, which then
    /// returns without touching the selection.
    /// </summary>
    private bool m_bNotSendToggleEvent = false;

    void Awake()
    {
        m_pToggle = this.GetTUI<Toggle>("Toggle");
        m_pTypeImage = this.GetTImage("Image_Type");
        m_pNameText = this.GetTText("Text_Name");
        m_pPositionText = this.GetTText("Text_Position");
    }

    protected override void refreshView()
    {
        var pMapMarkVO = data as MapMarkVO;
        if (pMapMarkVO != null)
        {
            m_pTypeImage.sprite = TResources.loadSprite(pMapMarkVO.iconStr, "png");
            m_pNameText.text = pMapMarkVO.title;
            m_pPositionText.text = pMapMarkVO.posStr;
            var bIsChosen = TInstance<MailPositionSelectSession>.GetInstance.IsChosen(pMapMarkVO);
            if(m_pToggle.isOn != bIsChosen)
            {
                m_bNotSendToggleEvent = true;
                m_pToggle.isOn = bIsChosen;
            }
                
        }
        else
        {
            // Data that is not a MapMarkVO removes the whole row.
            Destroy(gameObject);
        }
    }

    public void OnToggleChanged()
    {
        if (m_bNotSendToggleEvent)
        {
            m_bNotSendToggleEvent = false;
            return;
        }
        SoundManager.playSound(SoundManager.instance.btnClickSound, 0);
        // SelectMapMarkVO flips membership, so one click selects the mark and the next click
        // deselects it.
        TInstance<MailPositionSelectSession>.GetInstance.SelectMapMarkVO(data as MapMarkVO);
    }
}
