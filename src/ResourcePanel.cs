/*
 * Shows five resource labels on the panel's child buttons and refreshes them whenever LoginService
 * raises ON_SOURCE_UPDATE. The listener is added in Awake and removed in OnDestroy. Each label
 * shows the amount held, the cost, or "cost/held", depending on pShowType and the optional
 * hCostFunction that gives a cost per resource ID. A button click opens quick-buy for that
 * resource.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


public class ResourcePanel : MonoBehaviour
{
    [HideInInspector]
    public delegate ulong CostDelegate(int nID);

    [HideInInspector]
    public ResourcePanelShowType pShowType;

    [HideInInspector]
    public CostDelegate hCostFunction = null;
    

    /// <summary>
    /// Holds the text of each direct child Button in child order. Label i-1 shows resource i, so at
    /// least five buttons are needed.
    /// </summary>
    private List<Text> m_pButtonTextList;

    void Awake()
    {
        m_pButtonTextList = new List<Text>();

        for (int i = 0; i < transform.childCount; ++i)
        {
            Button pChildButton = transform.GetChild(i).GetComponent<Button>();
            if (pChildButton != null)
            {
                m_pButtonTextList.Add(pChildButton.GetTText("Text"));
            }
        }
        LoginService.Instance.addEventListener(LoginService.ON_SOURCE_UPDATE, OnResourceUpdate);
    }

    void OnResourceUpdate(TEvent pTEvent)
    {
        UpdateValue();
    }

    void Start()
    {
        UpdateValue();
    }

    public void UpdateValue()
    {
        if (!LoginService.hasInstance || LoginService.Instance.loginInfo == null)
        {
            return;
        }

        for (int i = 1; i <= 5; ++i)
        {
            string sShowVlaue = string.Empty;
            // With no cost function, the mode is forced to resource-only and the field keeps that
            // value. Setting hCostFunction later also needs pShowType to be set again.
            if (hCostFunction == null)
            {
                pShowType = ResourcePanelShowType.RESOURCE_ONLY;
            }

            switch (pShowType)
            {
                case ResourcePanelShowType.RESOURCE_ONLY:
                    sShowVlaue = UserResourceUtil.GetResourceValueForShort(i);
                    break;
                case ResourcePanelShowType.RESOURCE_COST:
                    sShowVlaue = UserResourceUtil.GetFormated( hCostFunction(i)) + "/" + UserResourceUtil.GetResourceValueForShort(i);
                    break;
                case ResourcePanelShowType.COST_ONLY:
                    sShowVlaue = UserResourceUtil.GetFormated( hCostFunction(i));
                    break;
            }
            m_pButtonTextList[i - 1].text = sShowVlaue;
        }
    }

    /// <summary>
    /// The index is passed as the resource ID, and the panel's root object is sent as the view
    /// QuickBuyCommand starts from.
    /// </summary>
    public void OnResourceBtnClick(int nIndex)
    {
        QuickBuyData pQuickBuyData = new QuickBuyData();
        pQuickBuyData.nResourceID = nIndex;
        pQuickBuyData.pPreView = transform.root.gameObject;
        new QuickBuyCommand().excute(pQuickBuyData);
    }

    void OnDestroy()
    {
        LoginService.Instance.removeEventListener(LoginService.ON_SOURCE_UPDATE, OnResourceUpdate);
    }
}
