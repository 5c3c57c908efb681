/*
 * Shows one award row from an int triple of kind, ID and count. Kind 1 is an item from
 * ItemConfProxy, shown with its count. Kind 2 is an alliance gift from AllianceGiftConfProxy,
 * shown with an empty count. refreshView changes nothing for other kinds, or for data that is not
 * an int array of length 3.
 */
using data;
using UnityEngine;
using UnityEngine.UI;

public class RankAwardSubRender : ARender
{
    private Image m_pIconImage;
    private Text m_pNameText;
    private Text m_pNumText;

    private void Awake()
    {
        // Child names must match the prefab. Otherwise Find returns null and calling GetComponent
        // on it throws.
        m_pIconImage = transform.Find("Image_Icon").GetComponent<Image>();
        m_pNameText = transform.Find("Text_Name").GetComponent<Text>();
        m_pNumText = transform.Find("Text_Num").GetComponent<Text>();
    }

    protected override void refreshView()
    {
        int[] pAwardInfo = data as int[];

        if(pAwardInfo != null && pAwardInfo.Length == 3)
        {
            if(pAwardInfo[0] == 1)
            {
                ItemVO pItemVO = TInstance<ItemConfProxy>.GetInstance.GetItemVOByID(pAwardInfo[1]);
                m_pIconImage.sprite = TResources.loadSprite(pItemVO.strIcon);
                m_pNameText.text = pItemVO.strName;
                // For example, {1, 42, 5} shows item 42 with the count "5".
                m_pNumText.text = pAwardInfo[2].ToString();
            }
            else if(pAwardInfo[0] == 2)
            {
                AllianceGiftVO pItemVO = AllianceGiftConfProxy.GetInstance.GetAllianceGiftVOByID(pAwardInfo[1]);
                m_pIconImage.sprite = TResources.loadSprite(pItemVO.strIcon);
                m_pNameText.text = pItemVO.strName;
                m_pNumText.text = string.Empty;
            }
        }
    }
}
