/*
 * Renders one stat line from an int array set as the render's data: a function description plus
 * its value or value range. It can optionally recolor both texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class ForgeBaseFuncRender : ARender
{
    Text m_pDescText;
    Text m_pValueText;

    bool m_bChangeColor;

    Color m_pColor;
    public Color pColor
    {
        get
        {
            return m_pColor;
        }
        set
        {
            m_bChangeColor = true;
            m_pColor = value;
        }
    }

    private void Awake()
    {
        m_pDescText = transform.Find("Text_Desc").GetComponent<Text>();
        m_pValueText = transform.Find("Text_Value").GetComponent<Text>();
    }

    /// <summary>
    /// The array holds a function id, a function parameter, a value and an optional upper value. A
    /// missing description destroys the row and throws. A nonzero parameter fills the description
    /// template with the value and the parameter, and the #0# marker is then removed.
    /// </summary>
    protected override void refreshView()
    {
        if(data is int[])
        {
            int[] pIntArray = data as int[];

            FucDescVO pFucDesc = FucDescConf.instance.getFucDescVOByID(pIntArray[0]);

            if(pFucDesc == null)
            {
                DestroyObject(gameObject);
                throw new System.Exception("ForgeBaseFuncRender - 无法找到功能描述,ID : " + pIntArray[0]);
            }

            string strDesc = string.Empty;
            if(pIntArray[1] != 0)
            {
                strDesc = pFucDesc.GetReplaceDesc(pIntArray[2], pIntArray[1],true);
            }
            else
            {
                strDesc = pFucDesc.desc;
            }
            strDesc = strDesc.Replace("#0#", string.Empty);
            m_pDescText.text = strDesc;

            // Percent functions store hundredths, so 1250 displays as 12.5%. Four entries show a
            // range, such as 5 - 10.
            if (pIntArray.Length == 3)
            {
                if (pFucDesc.isPercent)
                {
                    m_pValueText.text = (pIntArray[2] * 0.01).ToString() + "%";
                }
                else
                {
                    m_pValueText.text = pIntArray[2].ToString();
                }
            }
            else if (pIntArray.Length == 4)
            {
                if (pFucDesc.isPercent)
                {
                    m_pValueText.text = (pIntArray[2] * 0.01).ToString() + "%" + " - " + (pIntArray[3] * 0.01).ToString() + "%";
                }
                else
                {
                    m_pValueText.text = pIntArray[2].ToString() + " - " + pIntArray[3].ToString();
                }
            }
        }

        // Color is applied only once the pColor setter has been used. Until then the texts keep
        // their prefab color.
        if (m_bChangeColor)
        {
            m_pDescText.color = m_pColor;
            m_pValueText.color = m_pColor;
        }
    }
}
