/*
 * Draws one unit cell of the build list from a BattleUnitVO. A click opens the select view when
 * the unit meets its requirements and the lock view otherwise. Child widgets are cached in Awake
 * by fixed paths, so the prefab hierarchy names must match.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 建造界面 防御单位ICON 需挂载
/// </summary>
public class DefenceSystemBuildRender : ARender {

    private GameObject		m_pMask;
    private Image			m_pIcon;
    private Text			m_pALLText;
    private Text			m_pNameText;


    #region MonoBehaviour Functions

    void Awake()
    {
        m_pMask = transform.Find("ImageMask").gameObject;
        m_pIcon = transform.Find("Image_Icon").GetComponent<Image>();
        m_pALLText = transform.Find("InfoPanel/Text_All").GetComponent<Text>();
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
        BattleUnitVO vo = data as BattleUnitVO;
        // The mask covers units whose requirements are not met yet.
        m_pMask.SetActive(!vo.isMeetDependent);
        m_pIcon.sprite = TResources.loadSprite(vo.icon);
        m_pNameText.text = vo.name;
        m_pALLText.text = TInstanceWithEventDispatcher<DefenceSystemService>.GetInstance.GetUnitCountByID(vo.id).ToString();
    }

    public override void onClickRender()
    {
        // The unit is stored on the build session before either view opens, in both branches.
        BattleUnitBuildSession.GetInstance.pActiveBattleUnit = data as BattleUnitVO;
        //这个单位满足解锁条件了
        if ((data as BattleUnitVO).isMeetDependent)
        {            
            BattleUnitSelectView.Create();
        }
        else 
        {
            BattleUnitLockView.Create().InitView(transform.root.gameObject);
        }
    }
}
