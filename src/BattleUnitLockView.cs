/*
 * Shows a locked unit's icon, type panels and the unfinished research it depends on, with buttons
 * to open its attributes or the tech tree. It reads the unit from BattleUnitBuildSession. Create
 * does not fill the view: the caller must call InitView, and the next Update then runs RefreshView
 * once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


/// <summary>
/// 战斗兵种锁定面板
/// </summary>
public class BattleUnitLockView : MonoBehaviour , IPointerClickHandler
{
	#region UI引用

	private BattleUnitTypePanel m_pRestrainedPanel;
	private BattleUnitTypePanel m_pRestraintPanel;
	private BattleUnitTypePanel m_pTypePanel;
	private GameObject m_pPreView;
	private Image m_pIconImage;
	private Text m_pLockInfoText;
	private Text m_pNameText;

	#endregion

	private bool m_bInvalidate;
	/// <summary>
	/// The kind of the last unfinished dependency found in RefreshView; OnResearchBtnClick opens
	/// the tech tree at this kind.
	/// </summary>
	private int m_nTecKind;

	void IPointerClickHandler.OnPointerClick(PointerEventData pPointerEventData)
	{
		// Only a click whose pointerEnter object is ViewBG closes the view; clicks on the panel
		// itself do not.
		if (pPointerEventData.pointerEnter == this.transform.Find("ViewBG").gameObject)
		{
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// 静态函数，创建一个对象
	/// </summary>
	public static BattleUnitLockView Create()
	{
		GameObject pAsset = Resources.Load<GameObject>("ui/militaryfactories/BattleUnitLockView");
		GameObject pObject = Instantiate(pAsset) as GameObject;
		BattleUnitLockView pBattleUnitLockView = pObject.GetComponent<BattleUnitLockView>();
		// InitView is not called here, so the view stays empty until the caller calls it.
		return pBattleUnitLockView;
	}

	public void InitView(GameObject pPreView)
	{
		// The previous view is kept so it can be destroyed when the player leaves for the tech
		// tree.
		m_pPreView = pPreView;
		// 在下一个生命周期刷新UI
		m_bInvalidate = true;
	}

	private void Awake()
	{
		m_pIconImage = this.GetTImage("MainPanel/Image_Icon");
		m_pLockInfoText = this.GetTText("MainPanel/SubPanel/Text_LockInfo");
		m_pNameText = this.GetTText("MainPanel/Text_Name");
		m_pRestrainedPanel = this.GetTUI<BattleUnitTypePanel>("MainPanel/BattleUnitTypePanel_Restrained");
		m_pRestraintPanel = this.GetTUI<BattleUnitTypePanel>("MainPanel/BattleUnitTypePanel_Restraint");
		m_pTypePanel = this.GetTUI<BattleUnitTypePanel>("MainPanel/BattleUnitTypePanel_Type");
	}

	private void Update()
	{
		// 某处调用了InvalidateView,则在生命周期结束之前执行一次
		if (m_bInvalidate)
		{
			RefreshView();
		}
	}

	private void RefreshView()
	{
		m_bInvalidate = false;

		BattleUnitVO pBattleUnitVO = BattleUnitBuildSession.GetInstance.pActiveBattleUnit;
		m_pIconImage.sprite = TResources.loadSprite(pBattleUnitVO.icon, "png");
		m_pNameText.text = pBattleUnitVO.name;
		m_pTypePanel.SetShowType(new System.Collections.Generic.List<int>() { pBattleUnitVO.type });
		m_pRestraintPanel.SetShowType(pBattleUnitVO.restraintList);
		m_pRestrainedPanel.SetShowType(pBattleUnitVO.restrainedList);

		string strInfo = string.Empty;
		// Builds a space-separated list of unfinished dependencies; for example, with techs A and
		// B unfinished the text is "A B " with a trailing space.
		foreach (int nTecID in BattleUnitBuildSession.GetInstance.pActiveBattleUnit.dependList)
		{
			TecAdvancedVO pTecAdvancedVO = TecConfProxy.instance.getTecAdvancedVOByID(nTecID);
			TecVO pTecVO = new TecVO(pTecAdvancedVO);
			if (pTecAdvancedVO != null && !pTecVO.finished)
			{
				strInfo += (pTecAdvancedVO.name + " ");
				// Overwritten on each match, so the last unfinished tech wins; if none is
				// unfinished, the earlier value stays.
				m_nTecKind = pTecAdvancedVO.kind;
			}
		}

		LM.setText(m_pLockInfoText, "BattleUnitLockView@Text_LockInfo", strInfo);
	}

	public void OnAttributeBtnClick()
	{
		// Copies the unit into the attribute session and picks the build context from the defence
		// flag, before the attribute view reads both on its first refresh.
		BattleUnitAttributeSession.GetInstance.pBattleUnitVO = BattleUnitBuildSession.GetInstance.pActiveBattleUnit;
		if (BattleUnitBuildSession.GetInstance.bIsDefenceSystemSession)
		{
			BattleUnitAttributeSession.GetInstance.nType = BattleUnitAttributeSessionType.DEFENCE_SYSTEM_BUILD;
		}
		else
		{
			BattleUnitAttributeSession.GetInstance.nType = BattleUnitAttributeSessionType.MILITARY_FACTORIES;
		}
		BattleUnitAttributeView.Create();
		Destroy(gameObject);
	}

	public void OnResearchBtnClick()
	{
		TecTreeView.create(m_nTecKind);
		if (m_pPreView != null)
		{
			// Closes the previous view as well, so the tech tree is not left with that view still
			// open.
			Destroy(m_pPreView);
		}
		Destroy(gameObject);
	}
}
