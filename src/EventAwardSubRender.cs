/*
 * Renders one item inside a reward tier from a five-int row. It looks up the item (type 1) or the
 * alliance gift (type 2) to show its icon and "name x count", prints the tier's point threshold,
 * and switches between two images depending on whether the current points have reached that
 * threshold.
 */
using UnityEngine;
using UnityEngine.UI;

public class EventAwardSubRender : ARender
{
    private Image m_pFilletImage;
    private Image m_pIconImage;
    private Image m_pNotFilletImage;
    private Text m_pNameText;
    private Text m_pPointText;

    //------------------------------------
    void Awake()
    {
        m_pFilletImage = transform.Find("Image_Fillet").GetComponent<Image>();
        m_pIconImage = transform.Find("Image_Icon").GetComponent < Image>();
        m_pNameText = transform.Find("Text_Name").GetComponent<Text>();
        m_pNotFilletImage = transform.Find("Image_NotFillet").GetComponent<Image>();
        m_pPointText = transform.Find("Text_Point").GetComponent<Text>();
    }

    //---------------------------------------
    protected override void refreshView()
    {
        int[] pData = this.data as int[];
        if(pData != null && pData.Length == 5)
        {// 0 type,   1 id,    2,number,     3,point,     4,now point
            // A type other than 1 or 2 leaves the icon and name unchanged, but the point text and
            // the images below are still updated.
            if(pData[0] == 1)
            {
                ItemVO pItemVO = ItemConfProxy.GetInstance.GetItemVOByID(pData[1]);
                m_pIconImage.sprite = TResources.loadSprite(pItemVO.strIcon, "png");
                m_pNameText.text = pItemVO.strName + " x " + pData[2];
            }
            else if(pData[0] == 2)
            {
                AllianceGiftVO pAllianceGiftVO = AllianceGiftConfProxy.GetInstance.GetAllianceGiftVOByID(pData[1]);
                m_pIconImage.sprite = TResources.loadSprite(pAllianceGiftVO.strIcon, "png");
                m_pNameText.text = pAllianceGiftVO.strName + " x " + pData[2];
            }
            m_pPointText.text = pData[3].ToString("N0");
            // A threshold above the current points shows Image_NotFillet. Equal or higher points
            // show Image_Fillet, so a threshold of 1000 with 1000 points counts as reached.
            if(pData[3] > pData[4])
            {//现在的值还没超
                m_pNotFilletImage.gameObject.SetActive(true);
                m_pFilletImage.gameObject.SetActive(false);
            }else{
                m_pNotFilletImage.gameObject.SetActive(false);
                m_pFilletImage.gameObject.SetActive(true);
            }
        }
    }
}
