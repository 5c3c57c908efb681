/*
 * Row view for one repairable unit in the repair center list. Awake caches the child widgets, and
 * refreshView shows the unit's icon, name and counts. A click makes the unit the repair session's
 * active unit and opens the selection view.
 */
using data;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class RepairCenterRender : ARender
{
    private Image m_pIcon;
    private Text m_pALLText;
    private Text m_pNameText;
    private Text m_pNowText;

    public RepairCenterRender()
    {
    }

    private void Awake()
    {
        this.m_pIcon = base.transform.Find("Image_Icon").GetComponent<Image>();
        this.m_pALLText = base.transform.Find("InfoPanel/Text_All").GetComponent<Text>();
        this.m_pNowText = base.transform.Find("InfoPanel/Text_Now").GetComponent<Text>();
        this.m_pNameText = base.transform.Find("Text_Name").GetComponent<Text>();
    }

    protected override void onSetData()
    {
        this.refreshView();
        // The row was just drawn, so the pending-refresh flag is cleared to avoid drawing it
        // again.
        this._needRefreshView = false;
    }

    public override void onClickRender()
    {
        TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.pActiveRepairUnit = base.data as RepairUnitVO;
        BattleUnitRepairSelectView.Create();
    }

    protected override void refreshView()
    {
        RepairUnitVO data = base.data as RepairUnitVO;
        this.m_pIcon.sprite = TResources.loadSprite(data.icon, "png");
        this.m_pNameText.text = data.name;
        // Text_All shows the units not yet selected: with 10 repairable and 3 selected it shows 7,
        // while Text_Now shows 3.
        this.m_pALLText.text = (data.nRepairableCount - data.nSelectRepairCount).ToString();
        this.m_pNowText.text = data.nSelectRepairCount.ToString();
    }
}
