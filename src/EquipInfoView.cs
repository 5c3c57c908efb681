/*
 * Shows one equipment type level by level: a tab chooses the level, and the view shows that
 * level's item, name, use level and function rows. InitView and tab changes only set a dirty flag,
 * and Update performs the refresh on a later frame. Several changes in one frame therefore cause a
 * single rebuild, and InitView may run before the view is first drawn.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class EquipInfoView : MonoBehaviour 
{
    private EquipmentVO m_pEquipmentVO;
    private List<EquipmentVO> m_pEquipmentVOList;
    private ShowItemInfoPanel m_pShowItemInfoPanel;
    private SimpleTab m_pSimpleTab;
    private SimpleVList m_pSimpleVList;
    private Text m_pInfoText;
    private Text m_pTitleText;

    /// <summary>
    /// Set by InitView and tab changes, and cleared at the start of RefreshView.
    /// </summary>
    private bool m_bInvalidate = false;

    public static EquipInfoView Create()
    {
        GameObject prefab = Resources.Load<GameObject>("ui/forge/forgeequip/EquipInfoView");
        GameObject obj = GameObject.Instantiate(prefab) as GameObject;
        EquipInfoView pView = obj.GetComponent<EquipInfoView>();
        return pView;
    }

    public void InitView(EquipmentVO pEquipmentVO)
    {
        m_pEquipmentVO = pEquipmentVO;
        m_bInvalidate = true;
    }

    void Awake()
    {
        m_pSimpleVList = transform.Find("Panel/Panel_Center").GetComponent<SimpleVList>();
        m_pTitleText = transform.Find("Panel/Panel_Top/Text_Title").GetComponent<Text>();
        m_pInfoText = transform.Find("Panel/Panel_Top/Text").GetComponent<Text>();
        m_pShowItemInfoPanel = transform.Find("Panel/Panel_Top/ShowItemInfoPanel").GetComponent<ShowItemInfoPanel>();
        m_pSimpleTab = transform.Find("Panel/Panel_Bottom/Panel_ButtonTab").GetComponent<SimpleTab>();
        m_pSimpleTab.onTabChangeEvent += OnTabChangeEvent;
    }

    void OnTabChangeEvent(int dex)
    {
        m_bInvalidate = true;
    }

    void Update()
    {
        if (m_bInvalidate == true)
        {
            RefreshView();
        }
    }

    private void RefreshView()
    {
        // Cleared first, so one flagged frame rebuilds once.
        m_bInvalidate = false;

        // All equipment sharing the type is fetched and sorted with EquipmentVO's own ordering.
        m_pEquipmentVOList = EquipmentProxy.GetInstance.GetEquipmentVOByType(m_pEquipmentVO.nType);
        m_pEquipmentVOList.Sort();

        // Tab index 0 maps to level 1; if no entry has that level, the view keeps its previous
        // content.
        EquipmentVO pEquipmentVO = m_pEquipmentVOList.Find(pVO =>
        {
            return pVO.nLevel == m_pSimpleTab.selectedIndex + 1;
        });

        if (pEquipmentVO != null)
        {
            m_pShowItemInfoPanel.pData = pEquipmentVO;
            m_pTitleText.text = pEquipmentVO.strName;
            LM.setText(m_pInfoText, "EquipInfoView@Panel_Top", LM.getText("com@ItemLv" + pEquipmentVO.nLevel), pEquipmentVO.useLevel);
            int[] func = null;
            int[] funcParam = null;
            int[] funcLower = null;
            func = pEquipmentVO.func.ToArray();
            funcParam = pEquipmentVO.funcParam.ToArray();
            funcLower = pEquipmentVO.funcLower.ToArray();

            List<object> kConditionVOList = new List<object>();
            if (func != null)
            {
                int len = func.Length;
                for (int i = 0; i < len; i++)
                {
                    // Each function row is an int array of function, parameter and lower value
                    // taken at the same index.
                    kConditionVOList.Add(new int[] { func[i], funcParam[i], funcLower[i] });
                }

                m_pSimpleVList.dataProvider = kConditionVOList;
            }
        }
    }

    public void OnCloseBtnClick()
    {
        Destroy(gameObject);
    }
}
