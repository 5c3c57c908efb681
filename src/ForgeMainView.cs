/*
 * The forge building's main screen: it shows the building header and the current forge progress,
 * and its buttons open sub-screens. Awake grabs the progress panel and subscribes to the progress
 * service's ON_PROGRESS_UPDATE event. InitView supplies the building and a preview object, and the
 * first Update after that pushes the current progress once. Later updates arrive through the event
 * until OnDestroy unsubscribes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ForgeMainView : MonoBehaviour
{
    
    private BuildingVO m_pBuildingVO;

    private ForgeEquipProgressPanel m_pForgeEquipProgressPanel;

    private bool m_bInvalidate;

    public ForgeMainView()
    {
    }

    public static ForgeMainView Create()
    {
        GameObject prefab = (GameObject)Resources.Load("ui/forge/ForgeMainView");

        GameObject obj = Instantiate(prefab) as GameObject;

        ForgeMainView view = obj.GetComponent<ForgeMainView>();

        return view;
    }

    public void InitView(BuildingVO pBuildingVO,GameObject pPreView = null)
    {
        m_pBuildingVO = pBuildingVO;
        
        // The preview object goes to the PreView component on this same object.
        PreView pPreViewScript = transform.GetComponent<PreView>();
        pPreViewScript.preView = pPreView;

        BuildingHeadView buildingHeadView = transform.Find("BuildingHeadView").GetComponent<BuildingHeadView>();
        buildingHeadView.data = m_pBuildingVO;
        m_bInvalidate = true;
    }

    private void Awake()
    {
        m_pForgeEquipProgressPanel = this.GetTUI<ForgeEquipProgressPanel>("LayOut/ProgressPanel");
        ProgressService.instance.addEventListener("ON_PROGRESS_UPDATE", SetProgressPanel);
    }

    private void Update()
    {
        if (m_bInvalidate)
        {
            RefreshView();
        }
    }

    private void RefreshView()
    {
        m_bInvalidate = false;

        SetProgressPanel(null);
    }

    /// <summary>
    /// Reads fresh info from ForgeService whatever the argument is, so RefreshView can call it with
    /// null.
    /// </summary>
    private void SetProgressPanel(TEvent pEvent)
    {
        m_pForgeEquipProgressPanel.SetProgressInfo(ForgeService.GetInstance.GetProgressInfo());
    }

    /// <summary>
    /// Each button opens its sub-screen and passes this view's GameObject to that screen's
    /// InitView.
    /// </summary>
    public void OnForgeCoreEquipBtnClick()
    {
        ForgeCoreEquipView.Create().InitView(gameObject);
    }

    public void OnForgeEquipBtnClick()
    {
        ForgeEquipTypeView.Create().InitView(gameObject);
    }

    public void OnComposeBtnClick()
    {
        ComposeView.Create().InitView(gameObject);
    }


    public void OnItemBtnClick()
    {
        ForgeItemView.Create().InitView(gameObject);
    }

    public void OnPartBtnClick()
    {
        PartView.Create().InitView(gameObject);
    }

    public void OnMaterialBtnClick()
    {
        MaterialView.Create().InitView(gameObject);
    }

    public void OnMoreInfoBtnClick()
    {
        CommonInfoView.Create(m_pBuildingVO);
    }

    /// <summary>
    /// Removing the listener stops the service from calling into a destroyed view.
    /// </summary>
    private void OnDestroy()
    {
        ProgressService.instance.removeEventListener("ON_PROGRESS_UPDATE",SetProgressPanel);
    }
}
