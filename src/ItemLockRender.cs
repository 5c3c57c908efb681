/*
 * Fills one pack-list row for an owned item that has no button or price, showing its icon, name,
 * description and owned count from a PackItemVO.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ItemLockRender : ARender
{

    private UnityEngine.UI.Image m_pIconImage;
    private UnityEngine.UI.Text m_pDescText;
    private UnityEngine.UI.Text m_pNameText;
    private UnityEngine.UI.Text m_pNumText;

    void Awake()
    {
        // Each child is found by a fixed name relative to this row, so a missing or renamed child
        // makes the lookup return null and the GetComponent call throw.
        m_pDescText = transform.Find("Text_Desc").GetComponent<UnityEngine.UI.Text>();
        m_pIconImage = transform.Find("Image_Icon").GetComponent<UnityEngine.UI.Image>();

        m_pNameText = transform.Find("Text_Name").GetComponent<UnityEngine.UI.Text>();
        m_pNumText = transform.Find("Text_Num").GetComponent<UnityEngine.UI.Text>();
    }

    protected override void onSetData()
    {
        refreshView();
        _needRefreshView = false;
    }

    /// <summary>
    /// Data that is not a PackItemVO leaves every widget as it was. The owned count is read from
    /// PackService at draw time, not from the VO, so a redraw picks up the current amount.
    /// </summary>
    protected override void refreshView()
    {
        if (data is PackItemVO)
        {
            PackItemVO item = data as PackItemVO;
            int num = PackService.GetInstance.GetUserItemCountByID(item.pItemVO.nID);
            m_pIconImage.sprite = TResources.loadSprite(item.pItemVO.strIcon);
            m_pNameText.text = item.pItemVO.strName;
            m_pDescText.text = item.pItemVO.strDesc;
            LM.setText(m_pNumText, "com@ownNumber", num);
        }
    }
}
