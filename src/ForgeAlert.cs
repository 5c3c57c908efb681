/*
 * A pop-up that shows one forge item's title, icon, description and name, optionally with a count.
 * Show instantiates the prefab, and InitView stores the item and count and marks the view dirty.
 * The next Update calls RefreshView, and by then Awake has looked up the child texts and icon.
 * RefreshView resolves whatever object it was given to one of the typed SetForgeVO overloads. Each
 * overload sets the title, description and icon and appends the item name to text already in the
 * name field.
 */
using UnityEngine;
using UnityEngine.UI;

public class ForgeAlert : MonoBehaviour
{

    private ForgeBaseIcon m_pForgeBaseIcon;
    private object m_pData;
    private Text m_pDescText;
    private Text m_pNameText;
    private Text m_pTitleText;
    private bool m_bInvalidate;

    private int m_nShowNum;

    public ForgeAlert()
    {
    }

    public static ForgeAlert Show()
    {
        GameObject prefab = (GameObject)Resources.Load("ui/forge/ForgeAlert");

        GameObject obj = Instantiate(prefab) as GameObject;

        ForgeAlert pForgeAlert = obj.GetComponent<ForgeAlert>();


        return pForgeAlert;
    }

    /// <summary>
    /// Only stores the data. Rendering waits for the next Update, so calling this right after Show
    /// is enough.
    /// </summary>
    public void InitView(object pData, int nShowNum = 0)
    {
        m_pData = pData;
        m_nShowNum = nShowNum;
        m_bInvalidate = true;
    }

    private void Awake()
    {
        m_pDescText = transform.Find("Panel/Text_Desc").GetComponent<Text>();
        m_pForgeBaseIcon = transform.Find("Panel/ForgeBaseIcon").GetComponent<ForgeBaseIcon>();
        m_pNameText = transform.Find("Panel/Text_Name").GetComponent<Text>();
        m_pTitleText = transform.Find("Panel/Text_Title").GetComponent<Text>();
    }    

    private void Update()
    {
        if (m_bInvalidate)
        {
            RefreshView();
        }
    }

    /// <summary>
    /// The name field is built in three steps that depend on this order. First it is reset to a
    /// success prefix or to empty, then SetForgeVO appends the item name, then the count is
    /// appended. For example, a count of 3 yields prefix + name + " X 3". A negative count gets the
    /// suffix but no prefix.
    /// </summary>
    private void RefreshView()
    {
        m_bInvalidate = false;

        if (m_nShowNum > 0)
        {
            LM.setText(m_pNameText, "com@GetUnionGiftSuccess");
        }
        else
        {
            m_pNameText.text = string.Empty;
        }

        if (m_pData is ForgeCoreVO)
        {
            SetForgeVO(m_pData as ForgeCoreVO);
        }
        else if (m_pData is ForgePartVO)
        {
            SetForgeVO(m_pData as ForgePartVO);
        }
        else if (m_pData is ForgeJewelVO)
        {
            SetForgeVO(m_pData as ForgeJewelVO);
        }
        else if (m_pData is ForgeMaterialVO)
        {
            SetForgeVO(m_pData as ForgeMaterialVO);
        }
        else if (m_pData is ForgeCoreAdvancedVO)
        {
            // Wrapper VOs are unwrapped to the plain VO they hold.
            SetForgeVO((m_pData as ForgeCoreAdvancedVO).pForgeCoreVO);
        }
        else if (m_pData is ForgePartAdvancedVO)
        {
            SetForgeVO((m_pData as ForgePartAdvancedVO).pForgePartVO);
        }
        else if (m_pData is ForgeJewelAdvancedVO)
        {
            SetForgeVO((m_pData as ForgeJewelAdvancedVO).pForgeJewelVO);
        }
        else if (m_pData is ForgeMaterialAdvancedVO)
        {
            SetForgeVO((m_pData as ForgeMaterialAdvancedVO).pForgeMaterialVO);
        }
        else if (m_pData is data.ForgeItemInfo)
        {
            // Server item records are resolved by item_type: 1 core, 2 part, 3 jewel, 4 material,
            // each looked up by item id in the matching config proxy. Any other type leaves the
            // title, icon and description untouched, so the name shows only the prefix and count.
            data.ForgeItemInfo pItemInfo = m_pData as data.ForgeItemInfo;
            switch (pItemInfo.item_type)
            {
                case 1:
                    SetForgeVO(ForgeCoreConfProxy.GetInstance.GetForgeCoreVOByID(pItemInfo.item_info.item_id));
                    break;
                case 2:
                    SetForgeVO(ForgePartConfProxy.GetInstance.GetForgePartVOByID(pItemInfo.item_info.item_id));
                    break;
                case 3:
                    SetForgeVO(ForgeJewelConfProxy.GetInstance.GetForgeJewelVOByID(pItemInfo.item_info.item_id));
                    break;
                case 4:
                    SetForgeVO(ForgeMaterialConfProxy.GetInstance.GetForgeMaterialVOByID(pItemInfo.item_info.item_id));
                    break;
            }
        }
        
        if (m_nShowNum != 0)
        {
            m_pNameText.text += " X " + m_nShowNum;
        }
    }

    private void SetForgeVO(ForgeCoreVO pForgeCoreVO)
    {
        LM.setText(m_pTitleText, "com@ForgeCore");
        m_pDescText.text = pForgeCoreVO.strDesc;
        m_pForgeBaseIcon.data = pForgeCoreVO;
        m_pNameText.text += pForgeCoreVO.strName;
    }

    private void SetForgeVO(ForgePartVO pForgePartVO)
    {
        LM.setText(m_pTitleText, "com@ForgePart");
        m_pDescText.text = pForgePartVO.strDesc;
        m_pForgeBaseIcon.data = pForgePartVO;
        m_pNameText.text += pForgePartVO.strName;
    }

    private void SetForgeVO(ForgeJewelVO pForgeJewelVO)
    {
        LM.setText(m_pTitleText, "com@Jewel");
        m_pDescText.text = pForgeJewelVO.strDesc;
        m_pForgeBaseIcon.data = pForgeJewelVO;
        m_pNameText.text += pForgeJewelVO.strName;

        // After a line break, each jewel function adds one comma-separated phrase. pParamList and
        // pFuncParamList are read at the same index as pFuncList, so they must be at least as
        // long.
        m_pDescText.text += "\n";
        for (int i = 0; i < pForgeJewelVO.pFuncList.Count; i++)
        {
            FucDescVO pFucDescVO = FucDescConf.instance.getFucDescVOByID(pForgeJewelVO.pFuncList[i]);

            m_pDescText.text += pFucDescVO.GetReplaceDesc(pForgeJewelVO.pParamList[i], pForgeJewelVO.pFuncParamList[i],false);

            if (i < pForgeJewelVO.pFuncList.Count - 1)
            {
                m_pDescText.text += ",";
            }

        }
    }

    private void SetForgeVO(ForgeMaterialVO pForgeMaterialVO)
    {
        LM.setText(m_pTitleText, "com@Material");
        m_pDescText.text = pForgeMaterialVO.strDesc;
        m_pForgeBaseIcon.data = pForgeMaterialVO;
        m_pNameText.text += pForgeMaterialVO.strName;
    }

    /// <summary>
    /// Unlike the other overloads, this one resets the name field itself with an equipment-specific
    /// prefix before appending the name.
    /// </summary>
    private void SetForgeVO(EquipmentVO pEquipmentVO)
    {
        if (m_nShowNum > 0)
        {
            LM.setText(m_pNameText, "com@GetEquipmentSuccess");
        }
        else
        {
            m_pNameText.text = string.Empty;
        }
        LM.setText(m_pTitleText, "ForgeEquipTypeView@Equip");
        m_pDescText.text = pEquipmentVO.strDesc;
        m_pForgeBaseIcon.data = pEquipmentVO;
        m_pNameText.text += pEquipmentVO.strName;
    }

    public void OnCloseBtnClick()
    {
        DestroyObject(gameObject);
    }
}
