/*
 * Drives the forge panel for core equipment and core parts. A type tab picks cores or parts, and a
 * sub-tab inside each type picks a filter, and both indexes go to the ForgeCoreEquipSession
 * singleton through SwitchSession. The view listens to that session and to ForgeService, and a
 * session change fills either the equipment list or the attribute list. Selection and tab changes
 * only set m_bInvalidate, so Update redraws the icons, buttons and costs once on the next frame. A
 * boolean flips between list mode and attribute mode, and the forge buttons send the request and
 * hand its message index to ButtonLoading.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

///锻造主界面装备部件面板视图
public class ForgeCoreEquipView : MonoBehaviour
{
    private ForgeBaseIcon m_pTargetForgeBaseIcon;       // 目标装备图标
    private ForgeCoreEquipInfoPanel m_pForgeCoreEquipInfoPanel; // 锻造详细信息面板
    private ForgeEquipProgressPanel m_pForgeEquipProgressPanel; // 锻造进度条面板
    /// <summary>
    /// Six slots are filled in Awake from the children ForgeBaseIcon0 to ForgeBaseIcon5.
    /// RefreshView writes part i into slot i, so the session's part list must hold at most six
    /// entries.
    /// </summary>
    private List<ForgeBaseIcon> m_pSourceForgeBaseIconList;     // 合成原料列表

    private Text m_pNoItemText;                         // 展示区无装备提示
    private Text m_pResourceText;                       // 资源数量

    private SimpleTab m_pTypeSimpleTab;                 // 类型转换页，分为核心装备页和核心部件页
    private SimpleTab m_pCoreSimpleTab;                 // 核心装备页签
    private SimpleTab m_pPartSimpleTab;                 // 核心部件页签

    private ForgeCoreEquipVList m_pForgeCoreEquipVList; // 装备列表
    private SimpleVList m_pForgeCoreEquipAttribVList;   // 装备属性列表

    private Button m_pCoreButton;                       // 切核心装备按钮
    private Button m_pPartButton;                       // 切部件按钮
    private Button m_pCoreAttribButton;                 // 切核心属性按钮
    private Button m_pPartAttribButton;                 // 切部件属性按钮
    private Button m_pGetCoreButton;                    // 获得核心装备按钮
    private Button m_pGetPartButton;                    // 获得核心部件按钮

    private Text m_pForgeButtonText;                    // 合成按钮资源数量文本
    private Button m_pForgeButton;                      // 合成按钮
    private Text m_pForgeInstantButtonText;             // 立即合成按钮钻石数量文本
    private Button m_pForgeInstantButton;               // 立即合成按钮

    /// <summary>
    /// When true, the attribute list replaces the equipment list and the bottom switch buttons
    /// swap. OnTypeTabChange resets it to false on every type change.
    /// </summary>
    private bool m_bIsAttribSession;                    // 是否为组装属性视图
    /// <summary>
    /// Dirty flag read by Update. Handlers only set it, so several changes within one frame lead to
    /// a single RefreshView.
    /// </summary>
    private bool m_bInvalidate;                         // 是否需要刷新视图

    /// <summary>
    /// 创建装备部件视图
    /// </summary>
    public static ForgeCoreEquipView Create()
    {
        // Loads the prefab from Resources and clones it. The returned component is the one on the
        // clone's root object.
        GameObject prefab = Resources.Load<GameObject>("ui/forge/forgecoreequip/ForgeCoreEquipView");
        GameObject obj = GameObject.Instantiate(prefab) as GameObject;
        ForgeCoreEquipView view = obj.GetComponent<ForgeCoreEquipView>();

        return view;
    }

    /// <summary>
    /// 初始化视图
    /// </summary>
    public void InitView(GameObject pPreView = null)
    {
        // Needs a PreView component on this object. Called with no argument, it sets preView to
        // null.
        transform.GetComponent<PreView>().preView = pPreView;
    }

    /// <summary>
    /// 视图创建初始化
    /// </summary>
    void Awake()
    {
        m_pSourceForgeBaseIconList = new List<ForgeBaseIcon>();

        m_pForgeCoreEquipInfoPanel = transform.Find("Panel/Panel_Info").GetComponent<ForgeCoreEquipInfoPanel>();
        m_pForgeEquipProgressPanel = this.GetTUI<ForgeEquipProgressPanel>("Panel/Panel_Top/ProgressPanel");

        m_pNoItemText = transform.Find("Panel/Text_NoItem").GetComponent<Text>();
        m_pResourceText = transform.Find("Panel/Panel_Top/Text_Num").GetComponent<Text>();

        m_pTargetForgeBaseIcon = transform.Find("Panel/Panel_Top/ForgeBaseIcon_Target").GetComponent<ForgeBaseIcon>();
        // Each of the six material icons removes its own part from the session when clicked,
        // through OnForgeBaseIconRenderClick.
        for (int i = 0; i < 6; ++i)
        {
            ForgeBaseIcon forgeBaseIcon = transform.Find("Panel/Panel_Top/LayOut/ForgeBaseIcon" + i).GetComponent<ForgeBaseIcon>();
            forgeBaseIcon.OnRenderClick += OnForgeBaseIconRenderClick;
            m_pSourceForgeBaseIconList.Add(forgeBaseIcon);
        }

        // 获取页签
        m_pTypeSimpleTab = transform.Find("Panel/Panel_TypeTab").GetComponent<SimpleTab>();
        m_pCoreSimpleTab = transform.Find("Panel/Panel_CoreTab").GetComponent<SimpleTab>();
        m_pPartSimpleTab = transform.Find("Panel/Panel_PartTab").GetComponent<SimpleTab>();

        m_pForgeCoreEquipVList = transform.Find("Panel/Mask/List").GetComponent<ForgeCoreEquipVList>();
        m_pForgeCoreEquipAttribVList = transform.Find("Panel/Mask_Attrib/List").GetComponent<SimpleVList>();

        m_pCoreButton = transform.Find("Panel/Panel_Bottom/Button_Core").GetComponent<Button>();
        m_pPartButton = transform.Find("Panel/Panel_Bottom/Button_Part").GetComponent<Button>();
        m_pCoreAttribButton = transform.Find("Panel/Panel_Bottom/Button_CoreAttrib").GetComponent<Button>();
        m_pPartAttribButton = transform.Find("Panel/Panel_Bottom/Button_PartAttrib").GetComponent<Button>();
        m_pGetCoreButton = transform.Find("Panel/Panel_Bottom/Button_GetCore").GetComponent<Button>();
        m_pGetPartButton = transform.Find("Panel/Panel_Bottom/Button_GetPart").GetComponent<Button>();

        m_pForgeButtonText = transform.Find("Panel/Panel_Bottom/Button_Forge/Panel/Text_Num").GetComponent<Text>();
        m_pForgeButton = transform.Find("Panel/Panel_Bottom/Button_Forge").GetComponent<Button>();
        m_pForgeInstantButtonText = transform.Find("Panel/Panel_Bottom/Button_ForgeInstant/Panel/Text_Num").GetComponent<Text>();
        m_pForgeInstantButton = transform.Find("Panel/Panel_Bottom/Button_ForgeInstant").GetComponent<Button>();

        // These listeners are added before the CreateSession call below, so any event that call
        // raises already reaches these handlers.
        ForgeService.GetInstance.addEventListener("ON_GET_FORGE_INFO", OnGetForgeInfo);
        ForgeCoreEquipSession.GetInstance.addEventListener("ON_SELECT_CHANGE", OnSelectPartChange);
        ForgeCoreEquipSession.GetInstance.addEventListener("ON_SESSION_CHANGE", OnSessionChange);
        ForgeCoreEquipSession.GetInstance.addEventListener("ON_NEED_SESSION_CHANGE", OnNeedSessionChange);

        // 清除全部锻造数据
        ForgeCoreEquipSession.GetInstance.CreateSession();

        // The tab handlers are hooked up only after the session has been recreated.
        m_pTypeSimpleTab.onTabChangeEvent += OnTypeTabChange;
        m_pCoreSimpleTab.onTabChangeEvent += OnTabChange;
        m_pPartSimpleTab.onTabChangeEvent += OnTabChange;

        m_pTargetForgeBaseIcon.OnRenderClick += OnTargetForgeBaseIconRenderClick;
    }

    /// <summary>
    /// 获得装备锻造工坊回包
    /// </summary>
    private void OnGetForgeInfo(TEvent pEvent)
    {
        // A forge info reply resets the view to list mode for the current type tab. The tab index
        // passed here is ignored.
        OnTypeTabChange(0);
    }

    /// <summary>
    /// 部件点击
    /// </summary>
    private void OnForgeBaseIconRenderClick(System.Object pData)
    {
        // 移除部件
        ForgeCoreEquipSession.GetInstance.RemovePart(pData);
    }

    /// <summary>
    /// 目标部件点击
    /// </summary>
    private void OnTargetForgeBaseIconRenderClick(System.Object pData)
    {
        //锻造中不响应
        if (m_pForgeEquipProgressPanel.gameObject.activeSelf)
            return;
        // The early return above skips this while the progress panel is active, so the detail
        // panel cannot open during a running forge.
        m_pForgeCoreEquipInfoPanel.Show();
    }

#region 事件处理

    /// <summary>
    /// 会话改变
    /// </summary>
    private void OnSessionChange(TEvent pEvent)
    {
        // 展示区内容显示
        if (m_bIsAttribSession)
        {
            // In attribute mode the session list feeds only the attribute list and the equipment
            // list is cleared, so just one list holds data at a time.
            m_pForgeCoreEquipAttribVList.dataProvider = ForgeCoreEquipSession.GetInstance.pForgeVOList;
            m_pForgeCoreEquipVList.dataProvider = null;

            // A null or empty list shows the hint, worded by the type tab: index 0 uses the core
            // text, any other index the part text. Unlike the list branch below, no get button is
            // turned on here.
            if (m_pForgeCoreEquipAttribVList.dataProvider != null && m_pForgeCoreEquipAttribVList.dataProvider.Count > 0)
            {
                m_pNoItemText.gameObject.SetActive(false);
            }
            else
            {
                m_pNoItemText.gameObject.SetActive(true);
                if (m_pTypeSimpleTab.selectedIndex == 0)
                    LM.setText(m_pNoItemText, "ForgeCoreEquipView@Text_NoCore");
                else
                    LM.setText(m_pNoItemText, "ForgeCoreEquipView@Text_NoPart");
            }

        }
        else
        {
            m_pForgeCoreEquipAttribVList.dataProvider = null;
            m_pForgeCoreEquipVList.dataProvider = ForgeCoreEquipSession.GetInstance.pForgeVOList;

            if (m_pForgeCoreEquipVList.dataProvider != null && m_pForgeCoreEquipVList.dataProvider.Count > 0)
            {
                m_pNoItemText.gameObject.SetActive(false);
            }
            else
            {
                m_pNoItemText.gameObject.SetActive(true);
                if (m_pTypeSimpleTab.selectedIndex == 0)
                {
                    // RefreshView also sets this button from m_bIsAttribSession, so a refresh that
                    // runs later decides whether it stays visible.
                    m_pGetCoreButton.gameObject.SetActive(true);
                    LM.setText(m_pNoItemText, "ForgeCoreEquipView@Text_NoCore");
                }
                else
                {
                    m_pGetPartButton.gameObject.SetActive(true);
                    LM.setText(m_pNoItemText, "ForgeCoreEquipView@Text_NoPart");
                }
            }
        }

        // Only the mask parent of the list for the current mode is shown.
        m_pForgeCoreEquipVList.transform.parent.gameObject.SetActive(!m_bIsAttribSession);
        m_pForgeCoreEquipAttribVList.transform.parent.gameObject.SetActive(m_bIsAttribSession);
    }

    /// <summary>
    /// 需求筛选会话发生变化
    /// </summary>
    private void OnNeedSessionChange(TEvent pEvent)
    {
        // Reruns OnTabChange, which calls SwitchSession again with the current type and sub-tab
        // indexes.
        OnTabChange(0);
    }

    /// <summary>
    /// 选择的部件发生改变
    /// </summary>
    private void OnSelectPartChange(TEvent pEvent)
    {
        // Only marks the view dirty; icons, costs and buttons redraw in the next Update.
        m_bInvalidate = true;
    }

    /// <summary>
    /// 切换类型
    /// </summary>
    public void OnTypeTabChange(int dex)
    {
        // Every type change returns to list mode before the session is switched.
        m_bIsAttribSession = false;
        m_bInvalidate = true;

        if (m_pTypeSimpleTab.selectedIndex == 0)   // 核心装备
        {
            // 页签已在首页时直接切换会话，否则由页签改变触发
            if (m_pCoreSimpleTab.selectedIndex == 0)
            {
                OnTabChange(0);
            }
            else
            {
                m_pCoreSimpleTab.selectedIndex = 0;
            }
        }
        else
        {
            // 页签已在首页时直接切换会话，否则由页签改变触发
            if (m_pPartSimpleTab.selectedIndex == 0)
            {
                OnTabChange(0);
            }
            else
            {
                m_pPartSimpleTab.selectedIndex = 0;
            }
        }
    }

    /// <summary>
    /// 切换页签
    /// </summary>
    public void OnTabChange(int dex)
    {
        // Uses the type index with the sub-tab that belongs to that type. For example, type 1 with
        // part tab 2 calls SwitchSession(1, 2), and the core tab's index is ignored.
        m_bInvalidate = true;

        if (m_pTypeSimpleTab.selectedIndex == 0)   // 核心装备
        {
            ForgeCoreEquipSession.GetInstance.SwitchSession(m_pTypeSimpleTab.selectedIndex, m_pCoreSimpleTab.selectedIndex);
        }
        else
        {
            ForgeCoreEquipSession.GetInstance.SwitchSession(m_pTypeSimpleTab.selectedIndex, m_pPartSimpleTab.selectedIndex);
        }
    }
#endregion

#region 视图渲染

    /// <summary>
    /// 视图刷新
    /// </summary>
    private void Update()
    {
        // Polled every frame, so a refresh happens at most once per frame however many handlers
        // fired.
        if (m_bInvalidate)
        {
            RefreshView();
        }
    }

    /// <summary>
    /// 视图刷新
    /// </summary>
    private void RefreshView()
    {
        // Cleared before the work, so a handler fired during the refresh marks the view again for
        // the next frame instead of being lost.
        m_bInvalidate = false;

        // 部件刷新
        m_pTargetForgeBaseIcon.gameObject.SetActive(false);
        // All icons are hidden first, and only the ones backed by session data are shown again
        // below.
        for (int i = 0; i < 6; ++i)
        {
            m_pSourceForgeBaseIconList[i].gameObject.SetActive(false);
        }

        // 页签统一状态刷新
        m_pResourceText.text = UserResourceUtil.GetResourceValueForShort(ResourceType.COIN);

        // The core tab shows only core buttons and the part tab only part buttons. Within a type,
        // list mode shows the attribute switch, while attribute mode shows the list switch and the
        // get button.
        if(m_pTypeSimpleTab.selectedIndex == 0)
        {
            m_pCoreButton.gameObject.SetActive(m_bIsAttribSession);
            m_pCoreAttribButton.gameObject.SetActive(!m_bIsAttribSession);
            m_pGetCoreButton.gameObject.SetActive(m_bIsAttribSession);
            m_pPartButton.gameObject.SetActive(false);
            m_pPartAttribButton.gameObject.SetActive(false);
            m_pGetPartButton.gameObject.SetActive(false);
        }
        else
        {
            m_pCoreButton.gameObject.SetActive(false);
            m_pCoreAttribButton.gameObject.SetActive(false);
            m_pGetCoreButton.gameObject.SetActive(false);
            m_pPartButton.gameObject.SetActive(m_bIsAttribSession);
            m_pPartAttribButton.gameObject.SetActive(!m_bIsAttribSession);
            m_pGetPartButton.gameObject.SetActive(m_bIsAttribSession);
        }

        // The normal forge needs bCanForge and at least nResource coins. The instant forge checks
        // only bCanForge here, and its cash check happens on click.
        m_pForgeButton.interactable = ForgeCoreEquipSession.GetInstance.bCanForge && ForgeCoreEquipSession.GetInstance.nResource <= (int)UserResourceUtil.GetResourceValue(ResourceType.COIN);
        m_pForgeInstantButton.interactable = ForgeCoreEquipSession.GetInstance.bCanForge;
        // Both cost labels read "0" whenever bCanForge is false.
        m_pForgeButtonText.text = !ForgeCoreEquipSession.GetInstance.bCanForge ? "0" : ForgeCoreEquipSession.GetInstance.nResource.ToString();
        m_pForgeInstantButtonText.text = !ForgeCoreEquipSession.GetInstance.bCanForge ? "0" : ForgeCoreEquipSession.GetInstance.nCash.ToString();

        // 目标装备
        if (ForgeCoreEquipSession.GetInstance.pForgeCoreVO != null)
        {
            m_pTargetForgeBaseIcon.bIsShowLevel = false;
            m_pTargetForgeBaseIcon.data = ForgeCoreEquipSession.GetInstance.pForgeCoreVO;
            m_pTargetForgeBaseIcon.gameObject.SetActive(true);
        }
        // 材料部件
        if (ForgeCoreEquipSession.GetInstance.pForgePartVOList != null && ForgeCoreEquipSession.GetInstance.pForgePartVOList.Count > 0)
        {
            for (int i = 0; i < ForgeCoreEquipSession.GetInstance.pForgePartVOList.Count; ++i)
            {
                m_pSourceForgeBaseIconList[i].data = ForgeCoreEquipSession.GetInstance.pForgePartVOList[i];
                m_pSourceForgeBaseIconList[i].gameObject.SetActive(true);
            }
        }
            


        // A non-null progress info hides both forge buttons. It also lets the item in forging_art
        // take the target slot.
        data.ProgressInfo info = ForgeService.GetInstance.GetProgressInfo();
        m_pForgeEquipProgressPanel.SetProgressInfo(info);
        if(info != null)
        {
            m_pForgeButton.gameObject.SetActive(false);
            m_pForgeInstantButton.gameObject.SetActive(false);
            
            //如果正在锻造核心装备，则展示
            EquipmentAdvancedVO equipVO = new EquipmentAdvancedVO(LoginService.Instance.loginInfo.home_user_data.forge_info.forging_art);
            if(equipVO.isCoreEquipment){
                m_pTargetForgeBaseIcon.bIsShowLevel = false;
                m_pTargetForgeBaseIcon.data = equipVO;
                m_pTargetForgeBaseIcon.gameObject.SetActive(true);
            }
        }
        else
        {
            // With no progress info, the forge buttons appear only in list mode.
            m_pForgeButton.gameObject.SetActive(!m_bIsAttribSession);
            m_pForgeInstantButton.gameObject.SetActive(!m_bIsAttribSession);
        }
                
    }
#endregion

#region 按钮事件

    /// <summary>
    /// 重置按钮点击
    /// </summary>
    public void OnCleanBtnClick()
    {
        // Reset rebuilds the session, then switches it with the current tab indexes so the lists
        // reload.
        ForgeCoreEquipSession.GetInstance.CreateSession();
        OnTabChange(0);
    }

    /// <summary>
    /// 信息按钮点击
    /// </summary>
    public void OnInfoBtnClick()
    {
        ForgeBaseInfoView.Create().InitView("ForgeMainView@Button_ForgeCoreEquip", "ForgeCoreEquipInfoView@Text_Desc", true);
    }

    /// <summary>
    /// 属性开关按钮点击
    /// </summary>
    public void OnSwitchPanelBtnClick()
    {
        // Flips the mode and calls SwitchSession with unchanged indexes, the same call OnTabChange
        // makes. OnSessionChange then fills the list for the new mode if the session raises
        // ON_SESSION_CHANGE.
        m_bIsAttribSession = !m_bIsAttribSession;
        m_bInvalidate = true;

        if (m_pTypeSimpleTab.selectedIndex == 0)   // 核心装备
        {
            ForgeCoreEquipSession.GetInstance.SwitchSession(m_pTypeSimpleTab.selectedIndex, m_pCoreSimpleTab.selectedIndex);
        }
        else
        {
            ForgeCoreEquipSession.GetInstance.SwitchSession(m_pTypeSimpleTab.selectedIndex, m_pPartSimpleTab.selectedIndex);
        }
    }

    /// <summary>
    /// 获取核心装备按钮点击
    /// </summary>
    public void OnGetCoreBtnClick()
    {
        // Both get buttons open the same quick-buy view with the same config parameter; only the
        // title key differs.
        ForgeQuickBuyView.Create().InitView(this.gameObject, ParamConfProxy.instance.GetIntParam("equip_coreandpart_chest_func"), "ForgeCoreEquipView@Button_GetCore", "ForgeQuickBuyView@Notice");
    }

    /// <summary>
    /// 获取核心部件按钮点击
    /// </summary>
    public void OnGetPartBtnClick()
    {
        ForgeQuickBuyView.Create().InitView(this.gameObject, ParamConfProxy.instance.GetIntParam("equip_coreandpart_chest_func"), "ForgeCoreEquipView@Button_GetPart", "ForgeQuickBuyView@Notice");
    }

    /// <summary>
    /// 合成按钮点击
    /// </summary>
    public void OnForgeBtnClick()
    {
        // Passing false selects the normal forge. The returned message index ties both buttons to
        // the same request in ButtonLoading.
        uint msgIndex = ForgeCoreEquipSession.GetInstance.Forge(false);
        ButtonLoading.show(msgIndex, m_pForgeButton, null);
        ButtonLoading.show(msgIndex, m_pForgeInstantButton, null);
    }

    /// <summary>
    /// 立即合成按钮点击
    /// </summary>
    public void OnForgeInstantBtnClick()
    {
        // The cash forge is sent only when CheckCashAndGoShop returns true for nCash; otherwise
        // nothing is requested.
        if (HandleOpenShopCommand.CheckCashAndGoShop(ForgeCoreEquipSession.GetInstance.nCash, this.gameObject))
        {
            uint msgIndex = ForgeCoreEquipSession.GetInstance.Forge(true);
            ButtonLoading.show(msgIndex, m_pForgeButton, null);
            ButtonLoading.show(msgIndex, m_pForgeInstantButton, null);
        }
    }

#endregion

    /// <summary>
    /// 视图销毁
    /// </summary>
    private void OnDestroy()
    {
        // Removes the four listeners added in Awake, so the singletons keep no handler from a
        // destroyed view.
        ForgeService.GetInstance.removeEventListener("ON_GET_FORGE_INFO", OnGetForgeInfo);
        ForgeCoreEquipSession.GetInstance.removeEventListener("ON_SELECT_CHANGE", OnSelectPartChange);
        ForgeCoreEquipSession.GetInstance.removeEventListener("ON_SESSION_CHANGE", OnSessionChange);
        ForgeCoreEquipSession.GetInstance.removeEventListener("ON_NEED_SESSION_CHANGE", OnNeedSessionChange);
    }
}
