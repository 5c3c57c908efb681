/*
 * Popup that details one base quest: its name, description, icon, a reward list and an action
 * button. Create instantiates the prefab, InitView supplies the quest and the view to return to,
 * and Awake subscribes to quest updates and award claims. Events mostly just set m_bInvalidate,
 * and Update redraws on the next frame, so several events in one frame cost one rebuild. Once the
 * award for this quest is recorded as claimed, the popup destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class BaseQuestInfoView : MonoBehaviour
{
    /// <summary>
    /// Sprites for the power and experience rows, assigned on the prefab.
    /// </summary>
    public Sprite PowerImage;
    public Sprite ExpImage;

    private BaseQuestVO m_pBaseQuestVO;
    private Button m_pGetButton;
    private Image m_pIconImage;
    private SimpleVList m_pSimpleVList;
    private Text m_pDescText;
    private Text m_pNameText;

    /// <summary>
    /// Dirty flag: set by InitView and events, cleared at the start of RefreshView.
    /// </summary>
    private bool m_bInvalidate;

    public BaseQuestInfoView()
    {
    }

    public static BaseQuestInfoView Create()
    {
        GameObject oRole = Resources.Load<GameObject>("ui/building/quest/BaseQuestInfoView");        //读取预设
        GameObject oBag = Instantiate(oRole) as GameObject;
        return oBag.GetComponent<BaseQuestInfoView>();
    }

    /// <summary>
    /// Call after Create; until then m_pBaseQuestVO is null and RefreshView draws nothing.
    /// </summary>
    public void InitView(BaseQuestVO pBaseQuestVO , GameObject pPreView = null)
    {
        this.m_pBaseQuestVO = pBaseQuestVO;
        // Hands the caller's view to the PreView component on this prefab.
        this.transform.GetComponent<PreView>().preView = pPreView; 
		
        this.m_bInvalidate = true;
    }

    private void Awake()
    {
        this.m_pDescText = base.transform.Find("Panel/Panel_Top/Panel_Info/Text_Desc").GetComponent<Text>();
        this.m_pGetButton = base.transform.Find("Panel/Panel/Button").GetComponent<Button>();
        this.m_pIconImage = base.transform.Find("Panel/Panel_Top/Panel_Info/Image_Icon").GetComponent<Image>();
        this.m_pNameText = base.transform.Find("Panel/Panel_Top/Panel_Title/Text").GetComponent<Text>();
        this.m_pSimpleVList = base.transform.Find("Panel/Mask/List").GetComponent<SimpleVList>();
        TInstanceWithEventDispatcher<BaseQuestService>.GetInstance.AddEventListener(BaseQuestService.BASE_QUEST_UPDATE, new System.Action<TEvent>(OnUpDateData));
        QuestService.instance.addEventListener(QuestService.GET_QUEST_AWARD, OnUpDateData);
    }

    private void OnUpDateData(TEvent pTEvent)
    {
        // A claimed quest is one whose id appears in base_got_mission; any other event, or an
        // unclaimed quest, just schedules a redraw.
        if (pTEvent.name == QuestService.GET_QUEST_AWARD &&
            LoginService.hasInstance &&
            LoginService.Instance.loginInfo.home_user_data.mission_info != null &&
            LoginService.Instance.loginInfo.home_user_data.mission_info.base_got_mission.IndexOf(this.m_pBaseQuestVO.nID) != -1)
        {
            GameObject.Destroy(this.gameObject);
            return;
        }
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
        if (this.m_pBaseQuestVO != null)
        {
            this.m_pNameText.text = this.m_pBaseQuestVO.strName;
            this.m_pDescText.text = this.m_pBaseQuestVO.strDesc;
            this.m_pIconImage.sprite = TResources.loadSprite(this.m_pBaseQuestVO.strIcon, "png");
            
            // Button states: a finished quest shows receive enabled, an unfinished one with a
            // quick guide shows go-to enabled, otherwise receive is shown disabled.
            this.m_pGetButton.interactable = true;
            if (this.m_pBaseQuestVO.bFinished)
            {
                this.m_pGetButton.transform.Find("Text").GetComponent<Text>().text = LM.getText("com@receive");
            }
            else if (this.m_pBaseQuestVO.haveQuickGuide)
            {
                this.m_pGetButton.transform.Find("Text").GetComponent<Text>().text = LM.getText("com@GoTo");
            }
            else
            {
                this.m_pGetButton.transform.Find("Text").GetComponent<Text>().text = LM.getText("com@receive");
                this.m_pGetButton.interactable = false;
            }

            List<object> pList = new List<object>();
            // Power and experience rows are only added when nonzero.
            if (this.m_pBaseQuestVO.nPower != 0)
            {
                pList.Add(new object[] { this.PowerImage, LM.getText("com@rankName02"), this.m_pBaseQuestVO.nPower.ToString("N0") });
            }
            if (this.m_pBaseQuestVO.nExp != 0)
            {
                pList.Add(new object[] { this.ExpImage, LM.getText("com@addExp"), this.m_pBaseQuestVO.nExp.ToString("N0") });
            }
            int i;
            ItemVO pItemVO;
            for (i = 0; i < this.m_pBaseQuestVO.pItemList.Count; i++)
            {
                pItemVO = TInstance<ItemConfProxy>.GetInstance.GetItemVOByID(this.m_pBaseQuestVO.pItemList[i]);
                // Items and counts are matched by index; an item with no count gets an empty
                // amount, e.g. three items and two counts leave the third blank.
                if (this.m_pBaseQuestVO.pItemNumList.Count < i + 1)
                {
                    pList.Add(new object[] { TResources.loadSprite(pItemVO.strIcon, "png"), pItemVO.strName, string.Empty });
                }
                else
                {
                    pList.Add(new object[] { TResources.loadSprite(pItemVO.strIcon, "png"), pItemVO.strName, this.m_pBaseQuestVO.pItemNumList[i].ToString("N0") });
                }
            }
            // Only resource indexes 0 to 4 are read, shown as resource ids 1 to 5; zero entries
            // and missing indexes are skipped.
            for (i = 0; i < 5; i++)
            {
                if (this.m_pBaseQuestVO.pResourceList.Count > i && this.m_pBaseQuestVO.pResourceList[i] != 0)
                {
                    pList.Add(new object[] { TResources.loadSprite("icon/resource/" + (i + 1), "png"), UserResourceUtil.GetResourceName(i + 1), this.m_pBaseQuestVO.pResourceList[i].ToString("N0") });
                }
            }
            // Rows are object[3] arrays consumed by BaseQuestInfoRender.
            this.m_pSimpleVList.dataProvider = pList;
        }
    }

    public void OnGetBtnClick()
    {
        if (m_pBaseQuestVO == null)
        {
            return;
        }

        if (m_pBaseQuestVO.bFinished)
        {   // 可以领取
            // Finished quests request their base-mission award; the popup closes itself when
            // GET_QUEST_AWARD arrives and the id is now in base_got_mission.
            ButtonLoading.show(QuestService.instance.reqAward(this.m_pBaseQuestVO.nID, global::data.MissionKind.BASE_MISSION), this.m_pGetButton);
        }
        else
        {
            // 前往
            GoQuestControler.create(m_pBaseQuestVO);
            // Unfinished quests start the go-to guide and then close all open popups.
            new DestroyAllPopupViewsCommand().excute(null);
        }
    }


    private void OnDestroy()
    {
        // Removal with a new delegate still matches, since delegates compare equal on the same
        // target and method.
        TInstanceWithEventDispatcher<BaseQuestService>.GetInstance.RemoveEventListener(BaseQuestService.BASE_QUEST_UPDATE, new System.Action<TEvent>(OnUpDateData));
        QuestService.instance.removeEventListener(QuestService.GET_QUEST_AWARD, OnUpDateData);
    }
}
