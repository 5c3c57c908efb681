/*
 * Language chooser screen. Create instantiates the prefab from Resources and returns its
 * component. InitView records the screen to return to in PreView and marks the view dirty, and the
 * next Update fills the list with every localization entry. Clicks on list items are handled by
 * ChooseTranslateRender.
 */
using UnityEngine;

public class ChooseTranslateView : MonoBehaviour
{
    private SimpleVList m_pSimpleVList;
    private bool m_bInvalidate;

    public ChooseTranslateView() { }

    //------------------------------------------------------------------------------------------------

    public static ChooseTranslateView Create()
    {
        GameObject pView = Resources.Load<GameObject>("ui/setting/translate/ChooseTranslateView");
        GameObject pObject = Instantiate(pView) as GameObject;
        ChooseTranslateView pChooseTranslateView = pObject.GetComponent<ChooseTranslateView>();
        return pChooseTranslateView;
    }

    //------------------------------------------------------------------------------------------------

    public void InitView(GameObject pPreView = null)
    {
        // Requires a PreView component on the same object; pPreView may be null.
        transform.GetComponent<PreView>().preView = pPreView;
        m_bInvalidate = true;
    }

    //------------------------------------------------------------------------------------------------

    void Awake()
    {
        m_pSimpleVList = this.GetTUI<SimpleVList>("Mask/List");
    }

    //------------------------------------------------------------------------------------------------

    void Update()
    {
        // The list is filled once per InitView, because RefreshView clears the flag.
        if (m_bInvalidate)
        {
            RefreshView();
        }
    }

    //------------------------------------------------------------------------------------------------

    void RefreshView()
    {
        m_bInvalidate = false;
        m_pSimpleVList.dataProvider = DataProviderUtil.getDataProvier(LocalizationConfProxy.GetInstance.GetALLLocalizationVO());
    }
}
