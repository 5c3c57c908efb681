/*
 * Draws one reward row in the quest info panel from an object[3] of sprite, label and formatted
 * amount, the shape BaseQuestInfoView.RefreshView builds.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseQuestInfoRender : ARender
{
    private Image m_pImage;
    private Text m_pNameText;

    public BaseQuestInfoRender ()
    {
    }
	
	private void Awake()
    {
        this.m_pImage = base.transform.Find("Image").GetComponent<Image>();
        this.m_pNameText = base.transform.Find("Text_Name").GetComponent<Text>();
    }

    protected override void refreshView()
    {
        object[]  arrData = this.data as object[];
        // Any other data shape leaves the row unchanged.
        if (arrData != null && arrData.Length == 3)
        {
            this.m_pImage.sprite = arrData[0] as Sprite;
            // The "com@Colon" text key combines the label and the amount.
            LM.setText(this.m_pNameText, "com@Colon", arrData[1] as string, arrData[2] as string);
        }
    }
}
