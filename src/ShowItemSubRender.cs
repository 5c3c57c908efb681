/*
 * Draws one displayed item from a string of the form "kind_id_count". It looks up the icon and
 * name in the config proxy for that kind and shows the count. Child objects are found by name in
 * Awake, so the prefab must contain Image, Image_Show, Text_ShowName and Text_ShowNum. The
 * background is shown only when renderOrder is even, which gives alternating rows.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using ArabicSupport;

public class ShowItemSubRender : ARender
{
    private Image m_pBGImage;
    private Image m_pIconImage;
    private Text m_pNameText;
    private Text m_pNumText;
    
	public ShowItemSubRender()
    {
	
    }

    private void Awake()
    {
        m_pBGImage = transform.Find("Image").GetComponent<Image>();
        m_pIconImage = transform.Find("Image_Show").GetComponent<Image>();
        m_pNameText = transform.Find("Text_ShowName").GetComponent<Text>();
        m_pNumText = transform.Find("Text_ShowNum").GetComponent<Text>();
    }

    override protected void onSetData()
    {
        refreshView();
        _needRefreshView = false;
    }

    override protected void refreshView()
    {
        // data must be a string; e.g. "1_2005_3" splits into kind 1, id 2005 and count 3, and
        // shows item 2005 with the text "3".
        string tData = data as string;
        string[] pTemp = tData.Split(new char[] { '_' });
        // Any other number of parts logs an error and destroys this render's GameObject instead of
        // drawing.
        if (pTemp.Length != 3)
        {
            DebugUtil.LogError("ShowItemSubRender,展示物品格式错误!");
            Destroy(gameObject);
            return;
        }
        string strIcon = string.Empty;
        string strName = string.Empty;
        // The count is parsed before the kind is checked, so a non-numeric count throws whatever
        // the kind.
        int num = int.Parse(pTemp[2]);
        // Kinds 1 and 11 to 15 are mapped; any other kind leaves icon and name empty, while the
        // count is still shown.
        switch (int.Parse(pTemp[0]))
        {
			case 1:
				{
					ItemVO pItemVO = ItemConfProxy.GetInstance.GetItemVOByID(int.Parse(pTemp[1]));
					strIcon = pItemVO.strIcon;
					strName = pItemVO.strName;
				}
				break;
			case 11:
				{
					EquipmentVO pEquipmentVO = EquipmentProxy.GetInstance.GetEquipmentVOByID(int.Parse(pTemp[1]));
					strIcon = pEquipmentVO.strIcon;
					strName = pEquipmentVO.strName;
				}
				break;
            case 12:
                {
                    ForgeCoreVO pForgeCoreVO = ForgeCoreConfProxy.GetInstance.GetForgeCoreVOByID(int.Parse(pTemp[1]));
                    strIcon = pForgeCoreVO.strIcon;
                    strName = pForgeCoreVO.strName;
                }
                break;
            case 13:
                {
                    ForgePartVO pForgePartVO = ForgePartConfProxy.GetInstance.GetForgePartVOByID(int.Parse(pTemp[1]));
                    strIcon = pForgePartVO.strIcon;
                    strName = pForgePartVO.strName;
                }
                break;
            case 15:
                {
                    ForgeJewelVO pForgeJewelVO = ForgeJewelConfProxy.GetInstance.GetForgeJewelVOByID(int.Parse(pTemp[1]));
                    strIcon = pForgeJewelVO.strIcon;
                    strName = pForgeJewelVO.strName;
                }
                break;
            case 14:
                {
                    ForgeMaterialVO pForgeMaterialVO = ForgeMaterialConfProxy.GetInstance.GetForgeMaterialVOByID(int.Parse(pTemp[1]));
                    strIcon = pForgeMaterialVO.strIcon;
                    strName = pForgeMaterialVO.strName;
                }
                break;   
        }

        m_pIconImage.sprite = TResources.loadSprite(strIcon,"png");
        m_pNameText.text = strName;
        m_pNumText.text = num.ToString();

        // renderOrder 0 and 2 show the background, while 1 and 3 hide it.
        if(renderOrder % 2 == 0)
        {
            m_pBGImage.gameObject.SetActive(true);
        }
        else
        {
            m_pBGImage.gameObject.SetActive(false);
        }
    }
}
