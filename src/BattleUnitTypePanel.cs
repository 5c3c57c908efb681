/*
 * Shows which unit types are present using seven type icons, or a "none" label when there are
 * none. Awake must run first: it collects the icons (children Image_Type0 to Image_Type6) and the
 * label. SetShowType then shows or hides each icon by whether its type ID is in the given list.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class BattleUnitTypePanel : MonoBehaviour {

    /// <summary>
    /// Holds seven icons, at indices 0 to 6, in the order of their numbered child names. The switch
    /// in SetShowType relies on this order.
    /// </summary>
    private List<Image> m_pTypeImageList;
    private Text m_pNoneText;

    private void Awake()
    {
        m_pTypeImageList = new List<Image>();
        // The loop bound is inclusive, so it collects seven icons, one for each case 0 to 6 in
        // SetShowType.
        for (int i = 0; i <= 6; i++)
        {
            m_pTypeImageList.Add(this.GetTImage("Image_Type" + i));
        }
        m_pNoneText = this.GetTText("Text");
    }

    /** @param pShowTypeList: type共有1~12，type为a的位置放a，0的地方表示不显示
     */ 
    public void SetShowType(List<int> pShowTypeList)
    {
        // The none label is shown only for an empty list or a list holding a single 0. A list such
        // as {0, 3} has two entries, so it goes to the icon branch and shows icon 2.
        if (pShowTypeList.Count == 0 || (pShowTypeList.Count == 1 && pShowTypeList[0] == 0))
        {
            m_pNoneText.gameObject.SetActive(true);
        }
        else
        {
            m_pNoneText.gameObject.SetActive(false);
            for (int i = 0; i < m_pTypeImageList.Count; ++i)
            {
                // Icon slots map to type IDs 1, 2, 3, 4, 6, 11 and 12. Types 5 and 7 to 10 have no
                // icon. For example, the list {2, 11} shows icons 1 and 5 and hides the other
                // five.
                switch (i)
                {
                    case 0:
                        m_pTypeImageList[i].gameObject.SetActive(pShowTypeList.IndexOf(1) != -1);
                        break;
                    case 1:
                        m_pTypeImageList[i].gameObject.SetActive(pShowTypeList.IndexOf(2) != -1);
                        break;
                    case 2:
                        m_pTypeImageList[i].gameObject.SetActive(pShowTypeList.IndexOf(3) != -1);
                        break;
                    case 3:
                        m_pTypeImageList[i].gameObject.SetActive(pShowTypeList.IndexOf(4) != -1);
                        break;
                    case 4:
                        m_pTypeImageList[i].gameObject.SetActive(pShowTypeList.IndexOf(6) != -1);
                        break;
                    case 5:
                        m_pTypeImageList[i].gameObject.SetActive(pShowTypeList.IndexOf(11) != -1);
                        break;
                    case 6:
                        m_pTypeImageList[i].gameObject.SetActive(pShowTypeList.IndexOf(12) != -1);
                        break;
                }
            }
        }
        
    }
	
}
