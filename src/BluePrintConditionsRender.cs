/*
 * Fills one row from an object array held in data: slot 0 is an icon sprite, slot 1 the name text,
 * and slot 2 a bool that shows either the yes image or the no image. An optional slot 3 drives the
 * level image, and a null slot 0 to 2 leaves that widget as it was.
 */
using UnityEngine;
using UnityEngine.UI;

public class BluePrintConditionsRender : ARender
{
    private Image m_pImage;
    private Image m_pIsFillet;
    private Image m_pIsNotFillet;
    private Image m_pLevelImage;
    private Text m_pText;           // 文字

    void Awake()
    {
        m_pImage = transform.Find("Image_Icon").GetComponent<Image>();
        m_pIsFillet = transform.Find("Image_Yes").GetComponent<Image>();
        m_pIsNotFillet = transform.Find("Image_No").GetComponent<Image>();
        m_pLevelImage = transform.Find("Image_Level").GetComponent<Image>();
        m_pText = transform.Find("Text_Name").GetComponent<Text>();
    }

    protected override void refreshView ()
    {
        object[] vo = data as object[];
        if (vo[0] != null)
        {
            m_pImage.sprite = vo[0] as Sprite;
        }
        if (vo[1] != null)
        {
            m_pText.text = vo[1] as string;
        }
        if (vo[2] != null)
        {
            m_pIsFillet.gameObject.SetActive((bool)vo[2]);
            m_pIsNotFillet.gameObject.SetActive(!(bool)vo[2]);
        }
        // Only a four-slot array shows the level image, and a three-slot array hides it. A null
        // slot 3 keeps the previous sprite but still makes the image visible.
        if (vo.Length == 4)
        {
            if (vo[3] != null)
            {
                m_pLevelImage.sprite = vo[3] as Sprite;
            }
            m_pLevelImage.gameObject.SetActive(true);
        }
        else
        {
            m_pLevelImage.gameObject.SetActive(false);
        }
    }
}
