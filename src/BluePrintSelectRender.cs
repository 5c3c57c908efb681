/*
 * Renders one entry of a blueprint list whose data is a list of EquipmentVO, one per level tab.
 * Each refresh rebuilds the condition and function rows under two panels from prefabs, and picks
 * for every material type the highest-level material still in stock. It then looks up the matching
 * blueprint to fill six level-probability labels, and enables the select button only when the hero
 * level and every material type are satisfied. Tab changes re-run the refresh, and the select
 * button hands the per-type material candidate lists to ForgeEquipSession.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class BluePrintSelectRender : ARender
{

	public Sprite HeroLevelSprite;

	public GameObject FuncRenderPrefab;

	public GameObject ConditionsRenderPrefab;

    private Button m_pButton;
    /// <summary>
    /// One candidate list per material type ID of the selected equipment, in the order those IDs
    /// appear in strMaterial; rebuilt on every refresh and passed to the session on select.
    /// </summary>
    private List<List<ForgeMaterialVO>> m_pMaterialTypeList;
    /// <summary>
    /// Labels of the six level tabs, index 0 for Button_Level1; refreshView fills them with the
    /// blueprint rate for levels 1 to 6.
    /// </summary>
    private List<Text> m_pProbabilityTextList;
    private ShowItemInfoPanel m_pShowItemInfoPanel;
    private SimpleTab m_pSimpleTab;
    private Text m_pTime1Text;
    private Text m_pTime2Text;
    private Transform m_pConditionsPanel;
    private Transform m_pFuncPanel;
    private Transform m_pTimePanel;

    void Awake()
    {
        m_pMaterialTypeList = new List<List<ForgeMaterialVO>>();
        m_pProbabilityTextList = new List<Text>();

        m_pButton = transform.Find("Panel_Top/Button").GetComponent<Button>();
        m_pConditionsPanel = transform.Find("Panel_Conditions");
        m_pFuncPanel = transform.Find("Panel_Func");
        m_pShowItemInfoPanel = transform.Find("Panel_Top/ShowItemInfoPanel").GetComponent<ShowItemInfoPanel>();
        m_pSimpleTab = transform.Find("Panel_Level/Panel").GetComponent<SimpleTab>();
        m_pTime1Text = transform.Find("Panel_Time/Text_Time1").GetComponent<Text>();
        m_pTime2Text = transform.Find("Panel_Time/Text_Time2").GetComponent<Text>();
        m_pTimePanel = transform.Find("Panel_Time");

        // The bound of six matches the loop in refreshView, which writes indexes 0 to 5 of this
        // list.
        for(int i = 1; i <= 6; ++i)
        {
            m_pProbabilityTextList.Add(transform.Find("Panel_Level/Panel/Button_Level" + i + "/Text").GetComponent<Text>());
        }

        // Switching tabs selects another EquipmentVO from data, so the whole view is rebuilt.
        m_pSimpleTab.onTabChangeEvent += OnTabChangeEvent;
    }

    void OnTabChangeEvent(int dex)
    {
        refreshView();
    }

    protected override void refreshView()
    {
        // Only children carrying an ARender are removed, so the previous refresh's rows go while
        // other children of the panel stay; Unity destroys them at the end of the frame.
        foreach(Transform pChild in m_pConditionsPanel)
        {
            if(pChild.GetComponent<ARender>() != null)
            {
                Destroy(pChild.gameObject);
            }
        }

        foreach (Transform pChild in m_pFuncPanel)
        {
            if (pChild.GetComponent<ARender>() != null)
            {
                Destroy(pChild.gameObject);
            }
        }

        m_pMaterialTypeList.Clear();

        List<EquipmentVO> kDataList = data as List<EquipmentVO>;

        // Clamps the tab to the last entry when the list is shorter than the tab count; with 3
        // entries and index 3 selected, 3 + 1 > 3, so the index becomes 2.
        if (m_pSimpleTab.selectedIndex + 1 > kDataList.Count)
        {
            m_pSimpleTab.selectedIndex = kDataList.Count - 1;
        }

        EquipmentVO kEquipmentVO = kDataList[m_pSimpleTab.selectedIndex];
        m_pShowItemInfoPanel.pData = kEquipmentVO;

        if (kEquipmentVO.time > 0)
        {
            m_pTimePanel.gameObject.SetActive(true);
            LM.setText(m_pTime1Text, "ForgeCoreEquipView@Text_Time1", DateUtil.getTimeStr(kEquipmentVO.time));          
            LM.setText(m_pTime2Text, "ForgeCoreEquipView@Text_Time2", DateUtil.getTimeStr(kEquipmentVO.time));
        }
        else
        {
            m_pTimePanel.gameObject.SetActive(false);
        }

        // strMaterial holds material type IDs separated by '|'; each ID yields the list of all
        // materials of that type.
        List<int> kMaterialTypeIDList = SplitToIntList.split(kEquipmentVO.strMaterial, '|');
        foreach (int nType in kMaterialTypeIDList)
        {
            m_pMaterialTypeList.Add(ForgeMaterialConfProxy.GetInstance.GetForgeMaterialVOByType(nType));
        }

        bool bCanForge = true;
        List<object> kConditionVOList = new List<object>();
        // Without a hero the level counts as 0, so any use level above 0 fails.
        int nHeroLevel = TInstanceWithEventDispatcher<HeroService>.GetInstance.hasHero ? LoginService.Instance.loginInfo.home_user_data.hero_info.hero_level : 0;
        // Condition rows are object arrays of icon, text and whether the condition is met; the row
        // prefab's ARender receives them as data.
        kConditionVOList.Add(new object[] { HeroLevelSprite, LM.getText("com@Hero_Level", kEquipmentVO.useLevel), nHeroLevel >= kEquipmentVO.useLevel });
        kConditionVOList.Add(new object[] { TResources.loadSprite("icon/resource/5"), kEquipmentVO.cast.ToString("N0"), (int)UserResourceUtil.GetResourceValue(ResourceType.SPIRIT) >= kEquipmentVO.cast });
        // Resource 5 is not required here: ForgeEquipView forges instantly for cash without it.
        bCanForge = nHeroLevel >= kEquipmentVO.useLevel;

        // Materials already claimed by earlier types, so one owned item is not counted for two
        // type slots.
        List<ForgeMaterialVO> kUsedMaterial = new List<ForgeMaterialVO>();
        foreach (List<ForgeMaterialVO> kMaterialList in m_pMaterialTypeList)
        {
            ForgeMaterialVO kLastMaterialVO = null;
            ForgeMaterialVO kMaterialVO = null;
            bool bIsEnough = false;
            foreach (ForgeMaterialVO pForgeMaterialVO in kMaterialList)
            {
                kLastMaterialVO = pForgeMaterialVO;
                // Counts how many of this exact material earlier types already claimed; with 2
                // owned and 1 claimed, 1 remains and it still qualifies.
                int nUsedNum = kUsedMaterial.FindAll(pVO =>
                {
                    return pVO.nID == pForgeMaterialVO.nID;
                }).Count;

                int nMeterialNum = ForgeService.GetInstance.GetMaterialNumByID(pForgeMaterialVO.nID);
                // Among materials with stock left, the one with the highest nLevel wins; on equal
                // levels the first in the list is kept, since only a strictly higher level
                // replaces it.
                if (nMeterialNum - nUsedNum > 0)
                {
                    bIsEnough = true;
                    if (kMaterialVO != null)
                    {
                        if (kMaterialVO.nLevel < pForgeMaterialVO.nLevel)
                        {
                            kMaterialVO = pForgeMaterialVO;
                        }
                    }
                    else
                    {
                        kMaterialVO = pForgeMaterialVO;
                    }
                }
            }

            if (bIsEnough)
            {
                kUsedMaterial.Add(kMaterialVO);
            }
            else
            {
                // A type with no material in stock blocks forging, but the loop goes on so every
                // type still gets a row.
                bCanForge = false;
            }

            // When nothing is in stock the row shows the last candidate in the list, marked as not
            // enough.
            ForgeMaterialVO kShowVO = kMaterialVO == null ? kLastMaterialVO : kMaterialVO;
            // Material rows carry a fourth element, the level icon sprite.
            kConditionVOList.Add(new object[] { TResources.loadSprite(kShowVO.strIcon), kShowVO.strName, bIsEnough, TResources.loadSprite(kShowVO.strLevelIcon) });
        }

        BluePrintVO kBluePrintVO = null;

        // The blueprint is looked up only when every type got a material; otherwise all six rates
        // show 0%.
        if (kUsedMaterial.Count == m_pMaterialTypeList.Count)
        {
            kBluePrintVO = BluePrintConfProxy.GetInstance.GetBluePrintVOByForgeMaterialVOList(kUsedMaterial);
        }

        for (int i = 0; i < 6; i++)
        {
            if (kBluePrintVO != null)
            {
                // Tab i shows the rate for level i + 1.
                m_pProbabilityTextList[i].text = kBluePrintVO.GetRateByLevel(i+1);
            }
            else
            {
                m_pProbabilityTextList[i].text = "0%";
            }
        }

        foreach (object obj in kConditionVOList)
        {
			GameObject pRenderObject = GameObject.Instantiate(ConditionsRenderPrefab) as GameObject;
		
			// Passing false keeps the prefab's local layout values instead of its world position
			// under the panel.
			pRenderObject.GetComponent<RectTransform>().SetParent(m_pConditionsPanel.GetComponent<RectTransform>(), false);
			ARender pRender = pRenderObject.GetComponent<ARender>();
			if(pRender != null) pRender.data = obj;
        }

        // The list is reused for function rows; each row is an int array of func, funcParam and
        // funcLower taken at the same index.
        kConditionVOList.Clear();
		int[] func = kEquipmentVO.func.ToArray();
		int[] funcParam = kEquipmentVO.funcParam.ToArray();
		int[] funcLower = kEquipmentVO.funcLower.ToArray();
		if (func != null)
		{
			int len = func.Length;
			for (int i = 0 ; i < len ; i++)
			{
				kConditionVOList.Add(new int[] {func[i], funcParam[i], funcLower[i]});
			}
			
			foreach (object obj in kConditionVOList)
			{
				GameObject pRenderObject = GameObject.Instantiate(FuncRenderPrefab) as GameObject;
				
				pRenderObject.GetComponent<RectTransform>().SetParent(m_pFuncPanel.GetComponent<RectTransform>(), false);
				ARender pRender = pRenderObject.GetComponent<ARender>();
				if(pRender != null) pRender.data = obj;
			}
		}

        if (bCanForge)
        {
            // This component is added on every refresh in which all conditions are met.
            gameObject.AddComponent<KeepRenderSibling>().keepInFirst = true;
        }
        
        // The button follows the same result, so it stays off when the hero level is too low or
        // any material type has no stock.
        m_pButton.interactable = bCanForge;
    }

	public void OnInfoBtnClick()
	{
		ForgeBaseInfoView.Create().InitView("ForgeEquipTypeView@SpecialEquip", "ForgeEquipTypeView@SpecialEquipInfo", false);
	}

    public void OnSelectBtnClick()
    {
        // The root of this render's hierarchy becomes the preview of the new view, and the session
        // receives the candidate lists from the last refresh, not the single materials picked for
        // display.
        ForgeEquipView.Create().InitView(transform.root.gameObject);
        ForgeEquipSession.GetInstance.SetBluePrint(m_pMaterialTypeList);
        
    }
}
