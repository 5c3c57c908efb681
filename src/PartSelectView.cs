/*
 * Detail screen for a core or part chosen in PartView. It shows the item, one row for each of its
 * functions with parameter and limits, a slider for how many to discard, and an exchange panel
 * that appears only for locked items. The content is built on the first Update after InitView.
 * Discard hands the slider value to PartSelectSession, while Exchange opens PartExchangeView with
 * the same previous view and closes this screen.
 */
using UnityEngine;
using data;
using UnityEngine.UI;

public class PartSelectView : MonoBehaviour 
{
	private Button								m_pDiscardButton;
	private	GameObject 							m_pPreView;
	/// <summary>
	/// Prefab for each function row; its root must carry an ARender to receive the row data.
	/// </summary>
	public 	GameObject							RenderPrefab;
	private	ShowItemInfoPanel 					m_pShowItemInfoPanel;
	private	SliderInputBindUtil 				m_pSliderInputBindUtil;
	private	Text 								m_pTitleText;
	private	Transform							m_pCenterPanel;
	private	Transform							m_pExchangePanel;
	
	private bool 								m_bInvalidate;
	
	public	static PartSelectView Create()
	{
		GameObject tPrefab = Resources.Load<GameObject>("ui/forge/part/PartSelectView");
		GameObject tView = Instantiate(tPrefab) as GameObject;
		PartSelectView tPartPartSelectView = tView.GetComponent<PartSelectView>();
		
		return tPartPartSelectView;
	}
	
	public void InitView(GameObject pPreView)
	{
		m_pPreView = pPreView;
		m_bInvalidate = true;
	}
	
	private void Awake()
	{
		m_pCenterPanel = transform.Find("Panel/Panel_Center");
		m_pDiscardButton = transform.Find("Panel/Panel_Bottom/Button_Discard").GetComponent<Button>();
		m_pExchangePanel = transform.Find("Panel/Panel_Exchange");
		m_pShowItemInfoPanel = transform.Find("Panel/Panel_Top/ShowItemInfoPanel").GetComponent<ShowItemInfoPanel>();
		m_pSliderInputBindUtil = this.GetTUI<SliderInputBindUtil>("Panel/Panel_Bottom");
		m_pTitleText = transform.Find("Panel/Panel_Top/Text_Title").GetComponent<Text>();
		
		// The slider starts at zero, and its range is raised in RefreshView once the item is
		// known.
		m_pSliderInputBindUtil.Init (0, 0, 0, OnSelectValueChange, null);
	}
	
	private void OnSelectValueChange(int nValue)
	{
		// Discarding zero items is not possible, so the button follows the slider value.
		m_pDiscardButton.interactable = nValue > 0;
	}
	
	private void Update()
	{
		if(m_bInvalidate)
		{
			RefreshView();
		}
	}
	
	private void RefreshView()
	{
		m_bInvalidate = false;

		int[] tFuncTypeArray = null;
		int[] tFuncParameArray = null;
		int[] tLowerLimitArray = null;
		int[] tUpperLimitArray = null;

		m_pShowItemInfoPanel.pData = PartSelectSession.GetInstance.pSelectForgeAdvancedVO;

		// Cores and parts carry the same four lists under different VO fields. Any other selection
		// leaves the arrays null, and no rows are built.
		if(PartSelectSession.GetInstance.pSelectForgeAdvancedVO is ForgeCoreAdvancedVO)
		{
			ForgeCoreAdvancedVO tForgeCoreAdvancedVO = PartSelectSession.GetInstance.pSelectForgeAdvancedVO as ForgeCoreAdvancedVO;

			LM.setText(m_pTitleText, "com@ForgeCore");
			
			tFuncTypeArray = tForgeCoreAdvancedVO.pForgeCoreVO.pFuncList.ToArray();
			tFuncParameArray = tForgeCoreAdvancedVO.pForgeCoreVO.pFuncParamList.ToArray();
			tLowerLimitArray = tForgeCoreAdvancedVO.pForgeCoreVO.pLowerLimit.ToArray();
			tUpperLimitArray = tForgeCoreAdvancedVO.pForgeCoreVO.pUpperLimit.ToArray();

			// The exchange panel is visible only when bIsLocked is true.
			m_pExchangePanel.gameObject.SetActive(tForgeCoreAdvancedVO.pForgeCoreVO.bIsLocked);

			// The slider maximum is the owned count, so at most every owned copy can be discarded.
			m_pSliderInputBindUtil.SetMaxValue(tForgeCoreAdvancedVO.pCorePartsInfo.cp_num);
		}
		else if(PartSelectSession.GetInstance.pSelectForgeAdvancedVO is ForgePartAdvancedVO)
		{
			ForgePartAdvancedVO tForgePartAdvancedVO = PartSelectSession.GetInstance.pSelectForgeAdvancedVO as ForgePartAdvancedVO;
			
			LM.setText(m_pTitleText, "com@ForgePart");

			tFuncTypeArray = tForgePartAdvancedVO.pForgePartVO.pFuncList.ToArray();
			tFuncParameArray = tForgePartAdvancedVO.pForgePartVO.pFuncParamList.ToArray();
			tLowerLimitArray = tForgePartAdvancedVO.pForgePartVO.pLowerLimit.ToArray();
			tUpperLimitArray = tForgePartAdvancedVO.pForgePartVO.pUpperLimit.ToArray();

			m_pExchangePanel.gameObject.SetActive(tForgePartAdvancedVO.pForgePartVO.bIsLocked);

			m_pSliderInputBindUtil.SetMaxValue(tForgePartAdvancedVO.pSparePartsInfo.sp_num);
		}

		if(tFuncTypeArray != null)
		{
			// The four arrays are read by the same index, so each of them must have at least as
			// many entries as the function list.
			for(int i = 0, len = tFuncTypeArray.Length; i < len; i ++)
			{
				GameObject tRender = Instantiate (RenderPrefab) as GameObject;
				tRender.GetComponent<RectTransform>().SetParent(m_pCenterPanel.GetComponent<RectTransform>(), false);
				
				ARender tArender = tRender.GetComponent<ARender>();
				if (tArender != null)
				{
					// Each row gets its data in this order: function type, parameter, lower limit,
					// upper limit.
					tArender.data = new int[]{tFuncTypeArray[i], tFuncParameArray[i], tLowerLimitArray[i], tUpperLimitArray[i]};
				}
			}
		}
		
		// Disabled after building, until the slider reports a value above zero.
		m_pDiscardButton.interactable = false;
	}
	
	public void OnCloseBtnClick()
	{
		Destroy(gameObject);
	}
	
	public void OnExchangeBtnClick()
	{
		// Hands its previous view to the exchange list, so the later confirmation screen can close
		// it.
		PartExchangeView.Create ().InitView (m_pPreView);
		Destroy(gameObject);
	}
	
	public void OnDiscardBtnClick()
	{
		PartSelectSession.GetInstance.DiscardItem (m_pSliderInputBindUtil.nSelectValue);
		Destroy(gameObject);
	}
}
