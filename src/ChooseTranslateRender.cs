/*
 * List item for one translation language. It shows the localization entry's description and, when
 * clicked, sets that entry's code as the translate target and closes the whole view it sits in.
 */
using UnityEngine.UI;

public class ChooseTranslateRender : ARender
{
    private Text m_pText;
    private LocalizationVO m_pLocalizationVO;

    public ChooseTranslateRender() { }

    //------------------------------------------------------------------------------------------------

    void Awake()
    {
        m_pText = this.GetTText("Text");
    }

    //------------------------------------------------------------------------------------------------

    protected override void refreshView()
    {
        m_pLocalizationVO = data as LocalizationVO;

        if (m_pLocalizationVO != null)
        {
            m_pText.text = m_pLocalizationVO.strDesc;
        }
        else
        {
            // Data that is null or not a LocalizationVO removes the item.
            Destroy(gameObject);
        }
    }

    //------------------------------------------------------------------------------------------------

    public override void onClickRender()
    {
        TranslateService.GetInstance.ChangeTranslateTarget(m_pLocalizationVO.strTranslateCode);
        // Destroying the root object closes the chooser screen that holds this item, not just the
        // item.
        Destroy(transform.root.gameObject);
    }
}
