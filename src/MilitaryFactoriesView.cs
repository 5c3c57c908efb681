/*
 * Barracks screen: picks a barracks building, opens a build session for it, lists the factory's
 * battle units and shows the running training job. Create instantiates the prefab, and InitView
 * must follow before Start, because Start reads the session's building. Troop updates only set
 * m_bInvalidate, so Update redraws once. Progress updates go to SetProgressPanel, which shows the
 * training panel and runs a coroutine that refreshes the slider every second until no progress
 * remains. The cancel and accelerate buttons act on the progress info cached by the last
 * SetProgressPanel call.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using data;

public class MilitaryFactoriesView : MonoBehaviour
{
    private Coroutine m_pCoroutine;
    private MilitaryFactoriesVList m_pList;
    private ProgressInfo m_pProgressInfo;
    private Slider m_pProgressSlider;
    private Text m_pSliderText;
    private bool m_bInvalidate;

    /// <summary>
    /// Create this instance.
    /// BuildView打开方式：MilitaryFactoriesView.Create().InitView();
    /// </summary>
    public static MilitaryFactoriesView Create()
    {
        GameObject prefab = Resources.Load<GameObject>("ui/militaryfactories/MilitaryFactoriesView");
        GameObject newGAMEOBJECT = GameObject.Instantiate(prefab) as GameObject;
        MilitaryFactoriesView m = newGAMEOBJECT.GetComponent<MilitaryFactoriesView>();
        return m;
    }

    public void InitView(BuildingVO pVO = null, GameObject pPreView = null)
    {
        // When no building is given, the first barracks whose status is 0 or 1 is used.
        if (pVO == null)
        {
            pVO = BuildingService.instance.getBuildingListByType(ParamConfProxy.instance.GetIntParam("barracks_class")).Find((pData) => 
            {
                return pData.baseInfo.status == 1 || pData.baseInfo.status == 0;
            });

            if (pVO == null)
            {
                Destroy(this.gameObject);
            }
        }
        // Opens the build session on the chosen building; Start, the list items and
        // BattleUnitSelectView all read from it.
        BattleUnitBuildSession.GetInstance.CreateSession(pVO, false);
		this.GetComponent<PreView> ().preView = pPreView;
        m_bInvalidate = true;
    }

    void Awake()
    {
        m_pList = transform.Find("LayOut/Mask/List").GetComponent<MilitaryFactoriesVList>();
        m_pProgressSlider = transform.Find("LayOut/TrainingPanel/Slider").GetComponent<Slider>();
        m_pSliderText = this.GetTText("LayOut/TrainingPanel/Slider/Text_Time");
        ProgressService.instance.addEventListener("ON_PROGRESS_UPDATE", SetProgressPanel);
        MilitaryTroopService.GetInstance.AddEventListener("ON_UPDATE_TROOP", NeedRefreshView);

        // Asks for current troop data; the view redraws whenever ON_UPDATE_TROOP reaches
        // NeedRefreshView.
        MilitaryTroopService.GetInstance.UpdateTroopInfo();
    }

    private void NeedRefreshView(TEvent pEvent)
    {
        m_bInvalidate = true;
    }

    void Start()
    {
        // Runs after InitView, which has already set the session's building.
        transform.Find("BuildingHeadView").GetComponent<BuildingHeadView>().data = BattleUnitBuildSession.GetInstance.pBuildingVO;
        m_pList.transform.Find("Notice_Top/Text_Info").GetComponent<Text>().text = BuildingDescProxy.instance.getBuildingDescVOByID(BattleUnitBuildSession.GetInstance.pBuildingVO.advancedVO.id).functips;
    }

    void Update()
    {
        if (m_bInvalidate)
        {
            RefreshView();
        }
    }

    private void RefreshView()
    {
        m_bInvalidate = false;
        // Every redraw also rebuilds the training panel, not only progress events.
        SetProgressPanel(null);
        LM.setText(m_pList.transform.Find("Notice_Top/Text_Num").GetComponent<Text>(), "MilitaryFactoriesView@Text_Num", MilitaryTroopService.GetInstance.GetALLUnitCount().ToString("N0"));
        List<object> pTroopList = DataProviderUtil.getDataProvier(BattleUnitProxy.instance.GetMilitaryFactoriesUnitVOs());
        // Scrolling is turned off when there is nothing to list or while ClickMask is running.
        if (pTroopList == null || pTroopList.Count == 0 || ClickMask.running)
        {
            transform.Find("LayOut/Mask").GetComponent<ScrollRect>().enabled = false;
        }
        else
        {
            transform.Find("LayOut/Mask").GetComponent<ScrollRect>().enabled = true;
        }
        m_pList.dataProvider = pTroopList;
    }

    private void SetProgressPanel(TEvent pEvent)
    {
        m_pProgressInfo = MilitaryTroopService.GetInstance.GetTrainingProgressInfo();

        if (m_pProgressInfo != null)
        {
            transform.Find("LayOut/TrainingPanel").gameObject.SetActive(true);
            // The unit type and count come from the login data's training info, not from the
            // progress object; without a matching unit the method returns before the notice and
            // the coroutine are set.
            BattleUnitVO pUnitVO = BattleUnitProxy.instance.getUnitVOByID(LoginService.Instance.loginInfo.home_user_data.army_info.training_info.army_desc.soldier_type);
			if(pUnitVO == null)
				return;
			
            m_pProgressSlider.transform.Find("Text_Notice").GetComponent<SwitchNoticeBarScript>().SetMessage(
                LM.getText("com@Training"),
                pUnitVO.name + " x " + LoginService.Instance.loginInfo.home_user_data.army_info.training_info.army_desc.soldier_num);
            // Only one slider coroutine runs at a time; later calls just replace m_pProgressInfo,
            // which the running loop reads on each tick.
            if (m_pCoroutine == null)
            {
                m_pCoroutine = StartCoroutine(SetProgressSlider());
            }
        }
        else
        {
            transform.Find("LayOut/TrainingPanel").gameObject.SetActive(false);
            // With no job in progress, the coroutine is stopped and its handle cleared, so the
            // next job starts a fresh one.
            if (m_pCoroutine != null)
            {
                StopCoroutine(m_pCoroutine);
                m_pCoroutine = null;
            }
        }
    }

    private IEnumerator SetProgressSlider()
    {
        while (true)
        {
            // The field is read every second, so a newer progress object from SetProgressPanel is
            // picked up without a restart.
            if (m_pProgressInfo != null)
            {
                m_pProgressSlider.value = ProgressUpdateManager.getProgress(m_pProgressInfo);
                m_pSliderText.text = DateUtil.getTimeStr(ProgressUpdateManager.getLeftTime(m_pProgressInfo));
            }
            else
            {
                // The loop stops itself and clears the handle once the progress info is gone.
                StopCoroutine(m_pCoroutine);
                m_pCoroutine = null;
            }
            yield return new WaitForSeconds(1.0f);
        }
    }

    public void OnTrainingCancelBtnClick()
    {
        // Acts on the progress info cached by the last SetProgressPanel call.
        MilitaryTroopService.GetInstance.CancelTrainingProgress(m_pProgressInfo);
    }

    public void OnAccelerateBtnClick()
    {
        new HandleMilitaryFactoriesAccCommand().excute(m_pProgressInfo);
    }

    public void OnMoreInfoBtnClick()
    {
        CommonInfoView.Create(BattleUnitBuildSession.GetInstance.pBuildingVO);
    }

    private void OnDestroy()
    {
        // Removes both listeners added in Awake.
        ProgressService.instance.removeEventListener("ON_PROGRESS_UPDATE", SetProgressPanel);
        MilitaryTroopService.GetInstance.RemoveEventListener("ON_UPDATE_TROOP", NeedRefreshView);
    }
}
