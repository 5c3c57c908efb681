/*
 * Main base quest panel that builds a featured top quest plus grouped lists from the base quest
 * config and the user's mission data. Quest updates and award claims only mark the view dirty, and
 * Update rebuilds at most once per frame. Each rebuild drops claimed quests, flags completed ones
 * and picks the first remaining quest as the top entry. It hands the rest to SimpleVList as six
 * groups drawn by BaseQuestRender, and when nothing remains it hides the top panel and shows the
 * all-finished text.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class BaseQuestView : MonoBehaviour
{
    /// <summary>
    /// The quest shown in the top panel; the info and get buttons act on it.
    /// </summary>
    private BaseQuestVO m_pBaseQuestVO;
    private Button m_pGetButton;
    private GameObject m_pTopPanel;
    private Image m_pIconImage;
    private Image m_pInfoImage;
    private SimpleVList m_pSimpleVList;
    private Text m_pDescText;
    private Text m_pFinishALLText;
    private Text m_pNameText;

    private bool m_bInvalidate;

    public BaseQuestView()
    {
    }

    public static BaseQuestView Create()
    {
        GameObject oRole = Resources.Load<GameObject>("ui/building/quest/BaseQuestView");        //读取预设
        GameObject oBag = Instantiate(oRole) as GameObject;
        return oBag.GetComponent<BaseQuestView>();
    }

    public void InitView(GameObject pPreView = null)
    {
        this.transform.GetComponent<PreView>().preView = pPreView;
        this.m_bInvalidate = true;
    }

    private void Awake()
    {
        this.m_pDescText = base.transform.Find("Mask/List/Panel_Top/Panel/Text_Desc").GetComponent<Text>();
        this.m_pFinishALLText = base.transform.Find("Mask/Text_FinishALL").GetComponent<Text>();
        this.m_pGetButton = base.transform.Find("Mask/List/Panel_Top/Panel/Button").GetComponent<Button>();
        this.m_pIconImage = base.transform.Find("Mask/List/Panel_Top/Panel/Image_Icon").GetComponent<Image>();
        this.m_pInfoImage = base.transform.Find("Mask/List/Panel_Top/Panel/Image_Info").GetComponent<Image>();
        this.m_pNameText = base.transform.Find("Mask/List/Panel_Top/Panel/Text_Name").GetComponent<Text>();
        this.m_pSimpleVList = base.transform.Find("Mask/List").GetComponent<SimpleVList>();
        this.m_pTopPanel = base.transform.Find("Mask/List/Panel_Top").gameObject;
        TInstanceWithEventDispatcher<BaseQuestService>.GetInstance.AddEventListener(BaseQuestService.BASE_QUEST_UPDATE, new System.Action<TEvent>(OnUpDateData));
        QuestService.instance.addEventListener(QuestService.GET_QUEST_AWARD, OnUpDateData);
    }

    private void OnUpDateData(TEvent pTEvent)
    {
        this.m_bInvalidate = true;
    }

    private void Update()
    {
        if (this.m_bInvalidate)
        {
            this.RefreshView();
        }
    }

    private void RefreshView()
    {
        this.m_bInvalidate = false;
        if (LoginService.hasInstance && LoginService.Instance.loginInfo.home_user_data.mission_info != null)
        {
            global::data.DBMissionData pDBMissionData = LoginService.Instance.loginInfo.home_user_data.mission_info;
            List<object> pList = new List<object>();
            // The list holds the config proxy's own BaseQuestVO objects, so setting bFinished
            // below changes the shared config entries; it is only set to true here.
            List<BaseQuestVO> pALLBaseQuestVOList = new List<BaseQuestVO>(BaseQuestConfProxy.GetInstance.pDictionary.Values);
            // Uses BaseQuestVO's default ordering, which decides the top quest.
            pALLBaseQuestVOList.Sort();

            // 把 已领奖的纪录 出列表
            pALLBaseQuestVOList.RemoveAll((BaseQuestVO pBaseQuestVO) => pDBMissionData.base_got_mission.IndexOf(pBaseQuestVO.nID) != -1);

            if (pALLBaseQuestVOList.Count == 0)
            {   // 全部完成
                this.m_pTopPanel.SetActive(false);
                this.m_pFinishALLText.gameObject.SetActive(true);
                return;
            }

            this.m_pTopPanel.SetActive(true);
            this.m_pFinishALLText.gameObject.SetActive(false);
            // 设置可领取状态
            pALLBaseQuestVOList.ForEach((BaseQuestVO pVO) =>
            {
                if (pDBMissionData.base_complete_mission.IndexOf(pVO.nID) != -1)
                {   // 可领取
                    pVO.bFinished = true;

                }
            });

            // The top quest is taken out so it does not appear again in the groups.
            this.m_pBaseQuestVO = pALLBaseQuestVOList[0];
            pALLBaseQuestVOList.RemoveAt(0);
            this.m_pIconImage.sprite = TResources.loadSprite(this.m_pBaseQuestVO.strIcon, "png");
            this.m_pNameText.text = this.m_pBaseQuestVO.strName;
            this.m_pDescText.text = this.m_pBaseQuestVO.strDesc;
            this.m_pInfoImage.gameObject.SetActive(!this.m_pBaseQuestVO.bFinished);
            this.m_pGetButton.gameObject.SetActive(this.m_pBaseQuestVO.bFinished);

            List<BaseQuestVO> pFinishedList = new List<BaseQuestVO>();
            pALLBaseQuestVOList.ForEach((BaseQuestVO pVO) =>
            {
                if (pVO.bFinished)
                {
                    pFinishedList.Add(pVO);
                }
            });
            pFinishedList.ForEach((BaseQuestVO pVO) => pALLBaseQuestVOList.Remove(pVO));
            // Group 1 lists at most four completed quests; with six completed, GetRange(0, 4)
            // keeps the first four in sorted order.
            pList.Add(new object[] { 1, pFinishedList.GetRange(0, pFinishedList.Count >= 4 ? 4 : pFinishedList.Count) });
            // Remaining unfinished quests are grouped by nType 1 to 5 as groups 2 to 6, each
            // capped at four; other nType values are not listed.
            for (int i = 1; i <= 5; i++)
            {
                pFinishedList = new List<BaseQuestVO>();
                pFinishedList.AddRange(pALLBaseQuestVOList.FindAll((BaseQuestVO pVO) => pVO.nType == i));
                pList.Add(new object[] { i + 1, pFinishedList.GetRange(0, pFinishedList.Count >= 4 ? 4 : pFinishedList.Count) });
            }

            // Each entry is an object[2] of group number and quest list, the shape BaseQuestRender
            // expects; empty groups remove their own section.
            this.m_pSimpleVList.dataProvider = pList;
        }
    }

    public void OnInfoBtnClick()
    {
        if (this.m_pBaseQuestVO != null)
        {
            // Opens the detail popup for the top quest, with this panel as the view to return to.
            BaseQuestInfoView.Create().InitView(this.m_pBaseQuestVO, this.gameObject);
        }       
    }

    public void OnGetBtnClick()
    {
        if (this.m_pBaseQuestVO != null)
        {
            ButtonLoading.show(QuestService.instance.reqAward(this.m_pBaseQuestVO.nID, global::data.MissionKind.BASE_MISSION), this.m_pGetButton);
        }
    }

    private void OnDestroy()
    {
        TInstanceWithEventDispatcher<BaseQuestService>.GetInstance.RemoveEventListener(BaseQuestService.BASE_QUEST_UPDATE, new System.Action<TEvent>(OnUpDateData));
        QuestService.instance.removeEventListener(QuestService.GET_QUEST_AWARD, OnUpDateData);
    }
}
