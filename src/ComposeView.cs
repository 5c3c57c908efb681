/*
 * Drives the compose screen. The type tab picks a category, OnTabChange recreates the shared
 * ComposeSession for it, and the session's events update the candidate list and five preview
 * icons. Selection changes only set a flag, so RefreshView runs once in the next Update however
 * many events fired in between. ForgeService inventory events reload the session only for the
 * category on show. The compose button may ask for confirmation before calling Compose or
 * ComposeALL, and the shared listeners added in Awake are removed in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ComposeView : MonoBehaviour
{
    public ComposeView()
    {}

    /// <summary>
    /// Loads the prefab from Resources and returns its ComposeView component, so the prefab must
    /// carry one.
    /// </summary>
    public static ComposeView Create()
    {
        GameObject prefab = Resources.Load<GameObject>("ui/forge/compose/ComposeView");
        GameObject obj = Instantiate(prefab) as GameObject;
        return obj.GetComponent<ComposeView>();
    }

    /// <summary>
    /// Hands the given object, null by default, to the PreView component on this object.
    /// </summary>
    public void InitView(GameObject pPreView = null)
    {
        transform.GetComponent<PreView>().preView = pPreView;
    }

    private Button m_pComposeButton;
    private Button m_pGetCoreButton;
    private Button m_pGetJewelButton;
    private Button m_pGetMaterialButton;
    private Button m_pGetPartButton;
    private ComposeVList m_pComposeVList;
    private List<ForgeBaseIcon> m_pForgeBaseIconList;
    private SimpleTab m_pSimpleTab;
    private Text m_pAlertText;
    private Text m_pNoItemText;
    private Text m_pSourceNameText;
    private Text m_pTargetNameText;
    private bool m_bInvalidate;

    /// <summary>
    /// Children are found by fixed paths under Panel; a renamed object makes Find return null and
    /// the GetComponent call throw.
    /// </summary>
    private void Awake()
    {
        m_pForgeBaseIconList = new List<ForgeBaseIcon>();
        m_pAlertText = transform.Find("Panel/Panel_Top/Text").GetComponent<Text>();
        m_pComposeButton = transform.Find("Panel/Panel_Button/Button_Compose").GetComponent<Button>();
        m_pGetCoreButton = transform.Find("Panel/Panel_Button/Button_GetCore").GetComponent<Button>();
        m_pGetJewelButton = transform.Find("Panel/Panel_Button/Button_GetJewel").GetComponent<Button>();
        m_pGetMaterialButton = transform.Find("Panel/Panel_Button/Button_GetMaterial").GetComponent<Button>();
        m_pGetPartButton = transform.Find("Panel/Panel_Button/Button_GetPart").GetComponent<Button>();
        m_pNoItemText = transform.Find("Panel/Text_NoItem").GetComponent<Text>();
        m_pSimpleTab = transform.Find("Panel/Panel_TypeTab").GetComponent<SimpleTab>();
        m_pComposeVList = transform.Find("Panel/Mask/List").GetComponent<ComposeVList>();
        m_pSourceNameText = transform.Find("Panel/Panel_Info/Text_Source").GetComponent<Text>();
        m_pTargetNameText = transform.Find("Panel/Panel_Info/Text_Target").GetComponent<Text>();
        // Expects ForgeBaseIcon0 to ForgeBaseIcon4; RefreshView indexes this list from 0 to 4.
        for (int i = 0; i < 5; i++)
        {
            m_pForgeBaseIconList.Add(transform.Find("Panel/Panel_Top/ForgeBaseIcon" + i).GetComponent<ForgeBaseIcon>());
        }
        m_pSimpleTab.onTabChangeEvent += OnTabChange;
        ComposeSession.GetInstance.addEventListener(ComposeSession.ON_SELECT_CHANGE, OnSelectChange);
        ComposeSession.GetInstance.addEventListener(ComposeSession.ON_SESSION_CREATED, OnSessionCreated);
        ForgeService.GetInstance.addEventListener(ForgeService.ON_FORGE_CORE_CHANGE, OnCoreChange);
        ForgeService.GetInstance.addEventListener(ForgeService.ON_FORGE_PART_CHANGE, OnPartChange);
        ForgeService.GetInstance.addEventListener(ForgeService.ON_FORGE_JEWEL_CHANGE, OnJewelChange);
        ForgeService.GetInstance.addEventListener(ForgeService.ON_FORGE_MATERIAL_CHANGE, OnMaterialChange);
    }

    /// <summary>
    /// Tab 3 is materials, the same index as session type 3; on any other tab this event is
    /// ignored. The three handlers below follow the same rule for tabs 2, 1 and 0.
    /// </summary>
    private void OnMaterialChange(TEvent pEvent)
    {
        if (m_pSimpleTab.selectedIndex == 3)
        {
            OnTabChange(m_pSimpleTab.selectedIndex);
        }
    }

    private void OnJewelChange(TEvent pEvent)
    {
        if (m_pSimpleTab.selectedIndex == 2)
        {
            OnTabChange(m_pSimpleTab.selectedIndex);
        }
    }

    private void OnPartChange(TEvent pEvent)
    {
		if (m_pSimpleTab.selectedIndex == 1)
		{
			OnTabChange(m_pSimpleTab.selectedIndex);
		}
    }

    private void OnCoreChange(TEvent pEvent)
    {
		if (m_pSimpleTab.selectedIndex == 0)
		{
			OnTabChange(m_pSimpleTab.selectedIndex);
		}
    }
    
    /// <summary>
    /// Binds the list to the session's candidates and shows the no-item text when that list is null
    /// or empty.
    /// </summary>
    private void OnSessionCreated(TEvent pEvent)
    {
        m_pComposeVList.dataProvider = ComposeSession.GetInstance.pForgeVOList;
        if (m_pComposeVList.dataProvider != null && m_pComposeVList.dataProvider.Count > 0)
        {
            m_pNoItemText.gameObject.SetActive(false);
        }
        else
        {
            m_pNoItemText.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Deferred to Update, so the event CreateSession fires before resetting its fields is read
    /// after the reset.
    /// </summary>
    private void OnSelectChange(TEvent pEvent)
    {
        m_bInvalidate = true;
    }

    /// <summary>
    /// The tab index goes straight to CreateSession, so tab order must match session types 0 to 3;
    /// afterwards only the matching get button is shown.
    /// </summary>
    public void OnTabChange(int dex)
    {
        m_pAlertText.gameObject.SetActive(false);
        ComposeSession.GetInstance.CreateSession(dex);
        switch(dex)
        {
            case 0:
                m_pGetCoreButton.gameObject.SetActive(true);
                m_pGetPartButton.gameObject.SetActive(false);
                m_pGetJewelButton.gameObject.SetActive(false);
                m_pGetMaterialButton.gameObject.SetActive(false);
                break;
            case 1:
                m_pGetCoreButton.gameObject.SetActive(false);
                m_pGetPartButton.gameObject.SetActive(true);
                m_pGetJewelButton.gameObject.SetActive(false);
                m_pGetMaterialButton.gameObject.SetActive(false);
                break;
            case 2:
                m_pGetCoreButton.gameObject.SetActive(false);
                m_pGetPartButton.gameObject.SetActive(false);
                m_pGetJewelButton.gameObject.SetActive(true);
                m_pGetMaterialButton.gameObject.SetActive(false);
                break;
            case 3:
                m_pGetCoreButton.gameObject.SetActive(false);
                m_pGetPartButton.gameObject.SetActive(false);
                m_pGetJewelButton.gameObject.SetActive(false);
                m_pGetMaterialButton.gameObject.SetActive(true);
                break;
        }
    }

    private void Update()
    {
        if (m_bInvalidate)
        {
            RefreshView();
        }
    }

    /// <summary>
    /// All five icons are hidden first so icons left from a longer earlier list do not stay
    /// visible.
    /// </summary>
    private void RefreshView()
    {
        m_bInvalidate = false;
        for (int i = 0; i < 5; i++)
        {
            m_pForgeBaseIconList[i].gameObject.SetActive(false);
        }
        // An empty display list, as right after CreateSession, clears both name texts.
        if (ComposeSession.GetInstance.pShowForgeVOList != null && ComposeSession.GetInstance.pShowForgeVOList.Count > 0)
        {
            if (ComposeSession.GetInstance.bCanCompose)
            {
                m_pAlertText.gameObject.SetActive(false);
            }
            else
            {
                m_pAlertText.gameObject.SetActive(true);
                // When composing is not possible, the alert uses one text for a top-level item,
                // which can never compose, and another for an item short of copies.
                if (ComposeSession.GetInstance.bIsTopLevel)
                {
                    LM.setText(m_pAlertText, "ComposeView@Text1");
                }
                else
                {
                    LM.setText(m_pAlertText, "ComposeView@Text");
                }
            }
            for (int i = 0; i < ComposeSession.GetInstance.pShowForgeVOList.Count; i++)
            {
                // Only five icons exist: with 9 copies the list has 10 entries, and only the
                // target and the first four copies appear.
                if (i > 4)
                {
                    continue;
                }
                m_pForgeBaseIconList[i].data = ComposeSession.GetInstance.pShowForgeVOList[i];
                m_pForgeBaseIconList[i].gameObject.SetActive(true);
            }
            string sourceName = string.Empty;
            // Index 1 holds the first copy after the target; with no owned copy only the target is listed.
            if (ComposeSession.GetInstance.pShowForgeVOList.Count < 2)
            {
                sourceName = string.Empty;
            }
            else if (ComposeSession.GetInstance.pShowForgeVOList[1] is ForgeCoreAdvancedVO)
            {
                ForgeCoreAdvancedVO vo = ComposeSession.GetInstance.pShowForgeVOList[1] as ForgeCoreAdvancedVO;
                sourceName = LM.getText("ComposeView@Info", vo.pForgeCoreVO.nLevel, vo.pForgeCoreVO.strName);
            }
            else if (ComposeSession.GetInstance.pShowForgeVOList[1] is ForgePartAdvancedVO)
            {
                ForgePartAdvancedVO vo = ComposeSession.GetInstance.pShowForgeVOList[1] as ForgePartAdvancedVO;
                sourceName = LM.getText("ComposeView@Info", vo.pForgePartVO.nLevel, vo.pForgePartVO.strName);
            }
            else if (ComposeSession.GetInstance.pShowForgeVOList[1] is ForgeJewelAdvancedVO)
            {
                ForgeJewelAdvancedVO vo = ComposeSession.GetInstance.pShowForgeVOList[1] as ForgeJewelAdvancedVO;
                sourceName = LM.getText("ComposeView@Info", vo.pForgeJewelVO.nLevel, vo.pForgeJewelVO.strName);
            }
            else if (ComposeSession.GetInstance.pShowForgeVOList[1] is ForgeMaterialAdvancedVO)
            {
                ForgeMaterialAdvancedVO vo = ComposeSession.GetInstance.pShowForgeVOList[1] as ForgeMaterialAdvancedVO;
                sourceName = LM.getText("ComposeView@Info", vo.pForgeMaterialVO.nLevel, vo.pForgeMaterialVO.strName);
            }
            m_pSourceNameText.text = sourceName;
            // Index 0 is the configuration entry ComposeSession.Add put first, read here as
            // ForgeBaseVO.
            ForgeBaseVO targetVO = ComposeSession.GetInstance.pShowForgeVOList[0] as ForgeBaseVO;
            m_pTargetNameText.text = LM.getText("ComposeView@Info", targetVO.nLevel, targetVO.strName);
        }
        else
        {
            m_pSourceNameText.text = string.Empty;
            m_pTargetNameText.text = string.Empty;
        }
        // The button follows bCanCompose even when the display list is empty.
        m_pComposeButton.interactable = ComposeSession.GetInstance.bCanCompose;
    }

    public void OnInfoBtnClick()
    {
        ForgeBaseInfoView.Create().InitView("ForgeMainView@Button_Compose", "ComposeInfoView@Text_Info", false);
    }

    /// <summary>
    /// For cores and parts, a confirmation comes first when GetCoreTotalNum or GetPartTotalNum is
    /// at least 50 and the count held of the picked item's compose target is 0. Jewels, materials
    /// and all other cases go straight to OnCompose.
    /// </summary>
    public void OnComposeBtnClick()
    {
        if (ComposeSession.GetInstance.nSelectItemType == 1 || ComposeSession.GetInstance.nSelectItemType == 2)
        {
            if (ComposeSession.GetInstance.nSelectItemType == 1 && ForgeService.GetInstance.GetCoreTotalNum() >= 50 && ForgeService.GetInstance.GetCoreNumByID(ForgeCoreConfProxy.GetInstance.GetForgeCoreVOByID(ComposeSession.GetInstance.nSelectItemID).nComposeTargetID) == 0)
            {
                // Confirming runs OnCompose; no cancel callback is passed.
                Alert.Show(LM.getText("ForgeMainView@ComposeInfo1"), delegate (object pParam) { OnCompose(); }, null, null, LM.getText("ForgeMainView@Button_Compose"), LM.getText("com@cancelLabel"));
            }
            else if (ComposeSession.GetInstance.nSelectItemType == 2 && ForgeService.GetInstance.GetPartTotalNum() >= 50 && ForgeService.GetInstance.GetPartNumByID(ForgePartConfProxy.GetInstance.GetForgePartVOByID(ComposeSession.GetInstance.nSelectItemID).nComposeTargetID) == 0)
            {
                Alert.Show(LM.getText("ForgeMainView@ComposeInfo1"), delegate (object pParam) { OnCompose(); }, null, null, LM.getText("ForgeMainView@Button_Compose"), LM.getText("com@cancelLabel"));
            }
            else
            {
                OnCompose();
            }
        }
        else
        {
            OnCompose();
        }
    }

    /// <summary>
    /// From 8 copies ComposeALL would compose at least twice (8/4 = 2), so the player chooses. The
    /// first callback runs ComposeALL and the second Compose, and each passes the returned value to
    /// ButtonLoading on the compose button.
    /// </summary>
    private void OnCompose()
    {
        if (ComposeSession.GetInstance.nSelectItemNum >= 8)
        {
            Alert.Show(LM.getText("ForgeMainView@ComposeInfo"), delegate (object pParam) { ButtonLoading.show(ComposeSession.GetInstance.ComposeALL(), m_pComposeButton); }, delegate (object pParam) { ButtonLoading.show(ComposeSession.GetInstance.Compose(), m_pComposeButton); }, null, LM.getText("ForgeMainView@Button_ComposeALL"), LM.getText("ForgeMainView@Button_Compose"));
        }
        else 
        {
            ButtonLoading.show(ComposeSession.GetInstance.Compose(), m_pComposeButton);
        }
    }

    public void OnGetCoreBtnClick()
    {
        // Cores and parts open the quick-buy view with the same chest parameter; jewels and
        // materials each use their own.
        ForgeQuickBuyView.Create().InitView(this.gameObject, ParamConfProxy.instance.GetIntParam("equip_coreandpart_chest_func"), "ForgeCoreEquipView@Button_GetCore", "ForgeQuickBuyView@Notice");
    }

    public void OnGetPartBtnClick()
    {
        ForgeQuickBuyView.Create().InitView(this.gameObject, ParamConfProxy.instance.GetIntParam("equip_coreandpart_chest_func"), "ForgeCoreEquipView@Button_GetPart", "ForgeQuickBuyView@Notice");
    }

    public void OnGetJewelBtnClick()
    {
        ForgeQuickBuyView.Create().InitView(this.gameObject, ParamConfProxy.instance.GetIntParam("equip_gem_chest_func"), "ForgeCoreEquipView@Button_GetJewel", "ForgeQuickBuyView@Notice");
    }

    public void OnGetMaterialBtnClick()
    {
        ForgeQuickBuyView.Create().InitView(this.gameObject, ParamConfProxy.instance.GetIntParam("equip_material_chest_func"), "ForgeCoreEquipView@Button_GetMaterial", "ForgeQuickBuyView@Notice");
    }

    /// <summary>
    /// Removes the listeners Awake added to the shared session and service instances.
    /// </summary>
    private void OnDestroy()
    {
        ComposeSession.GetInstance.removeEventListener(ComposeSession.ON_SELECT_CHANGE, OnSelectChange);
        ComposeSession.GetInstance.removeEventListener(ComposeSession.ON_SESSION_CREATED, OnSessionCreated);
        ForgeService.GetInstance.removeEventListener(ForgeService.ON_FORGE_CORE_CHANGE, OnCoreChange);
        ForgeService.GetInstance.removeEventListener(ForgeService.ON_FORGE_PART_CHANGE, OnPartChange);
        ForgeService.GetInstance.removeEventListener(ForgeService.ON_FORGE_JEWEL_CHANGE, OnJewelChange);
        ForgeService.GetInstance.removeEventListener(ForgeService.ON_FORGE_MATERIAL_CHANGE, OnMaterialChange);
    }
}
