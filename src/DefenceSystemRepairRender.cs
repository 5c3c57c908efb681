/*
 * Draws one repairable unit in the repair list. A click either offers to speed up a running
 * defence progress or opens the repair selection for that unit.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 维修界面 防御建筑ICON 需挂载
/// </summary>
public class DefenceSystemRepairRender : ARender
{

    private Image m_pIcon;
    private Text m_pALLText;
    private Text m_pNameText;
    private Text m_pNowText;

    #region MonoBehaviour Functions

    void Awake()
    {
        m_pIcon = transform.Find("Image_Icon").GetComponent<Image>();
        m_pALLText = transform.Find("InfoPanel/Text_All").GetComponent<Text>();
        m_pNowText = transform.Find("InfoPanel/Text_Now").GetComponent<Text>();
        m_pNameText = transform.Find("Text_Name").GetComponent<Text>();
    }

    #endregion

    protected override void onSetData()
    {
        refreshView();
        _needRefreshView = false;
    }

    protected override void refreshView()
    {
        RepairUnitVO vo = data as RepairUnitVO;
        m_pIcon.sprite = TResources.loadSprite(vo.icon);
        m_pNameText.text = vo.name;
        // Shows what is still unselected next to what is selected: 10 repairable with 4 selected
        // reads 6 and 4.
        m_pALLText.text = (vo.nRepairableCount - vo.nSelectRepairCount).ToString();
        m_pNowText.text = vo.nSelectRepairCount.ToString();
    }

    public override void onClickRender()
    {
        // While a defence progress is running, a click offers to speed it up instead of selecting.
        // Confirming reads the current progress again and hands it to the accelerate command.
        if (TInstanceWithEventDispatcher<DefenceSystemService>.GetInstance.GetProgressInfo() != null)
        {
			Alert.Show(LM.getText("com@DefenceSystemAlert2"),(pObj)=>{
				new HandleDefenceSystemAccCommand().excute(TInstanceWithEventDispatcher<DefenceSystemService>.GetInstance.GetProgressInfo());
			},null,null,LM.getText("com@accelerateLabel"),LM.getText("com@no"));
        }
        else
        {
            // The chosen unit is stored on the repair session before the selection view opens.
            TInstanceWithEventDispatcher<BattleUnitRepairSession>.GetInstance.pActiveRepairUnit = data as RepairUnitVO;
            BattleUnitRepairSelectView.Create();
        }
    }
}
