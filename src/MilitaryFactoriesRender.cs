/*
 * List item for one BattleUnitVO. It shows the unit's icon, name and operational count, and masks
 * units whose dependency isn't met. A click opens either the select view or the lock view.
 */
using UnityEngine;
using UnityEngine.UI;

public class MilitaryFactoriesRender : ARender
{
    private GameObject m_pMask;
    private Image m_pIcon;
    private Text m_pALLText;
    private Text m_pNameText;

    void Awake()
    {
        m_pMask = this.transform.Find("ImageMask").gameObject;
        m_pIcon = this.transform.Find("Panel/Image_Icon").GetComponent<Image>();
        m_pALLText = this.transform.Find("Panel/InfoPanel/Text_All").GetComponent<Text>();
        m_pNameText = this.transform.Find("Text_Name").GetComponent<Text>();
    }

    protected override void onSetData()
    {
        refreshView();
        // Draws as soon as data is assigned, then clears the inherited _needRefreshView flag.
        _needRefreshView = false;
    }

    protected override void refreshView()
    {
        BattleUnitVO mBattleUnitVO = this.data as BattleUnitVO;
		
		m_pMask.SetActive(!mBattleUnitVO.isMeetDependent);
        m_pIcon.sprite = TResources.loadSprite(mBattleUnitVO.icon, "png");
        m_pNameText.text = mBattleUnitVO.name;
        m_pALLText.text = UserResourceUtil.GetFormated(MilitaryTroopService.GetInstance.GetOperationalUnitCountByID(mBattleUnitVO.id));
    }

    public override void onClickRender()
    {
        // Set before either view is created, because BattleUnitSelectView's RefreshView reads
        // pActiveBattleUnit.
        BattleUnitBuildSession.GetInstance.pActiveBattleUnit = this.data as BattleUnitVO;
        if((this.data as BattleUnitVO).isMeetDependent)
            BattleUnitSelectView.Create();
        else
            BattleUnitLockView.Create().InitView(this.transform.root.gameObject);
    }
}
