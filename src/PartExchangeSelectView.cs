/*
 * Confirmation screen for swapping a core or part. It shows the item chosen in PartSelectSession
 * beside the chosen replacement, together with the exchange price. It refreshes once after
 * InitView and listens to no events. The exchange button checks the configured cash and then
 * closes both this screen and the view passed to InitView.
 */
using UnityEngine;
using data;
using UnityEngine.UI;

public class PartExchangeSelectView : MonoBehaviour 
{
	/// <summary>
	/// The screen that opened this one; it is destroyed together with this screen after an exchange
	/// attempt.
	/// </summary>
	private GameObject 				m_pPreView;
	private	ShowItemFuncPanel		m_pShowItemFuncPanel1;
	private	ShowItemFuncPanel		m_pShowItemFuncPanel2;
	private	ShowItemInfoPanel		m_pShowItemInfoPanel1;
	private	ShowItemInfoPanel		m_pShowItemInfoPanel2;
	private Text				 	m_pPriceText;
	
	private bool 					m_bInvalidate;
	
	public	static PartExchangeSelectView Create()
	{
		GameObject tPrefab = Resources.Load<GameObject>("ui/forge/part/PartExchangeSelectView");
		GameObject tView = Instantiate(tPrefab) as GameObject;
		PartExchangeSelectView tPartPartExchangeSelectView = tView.GetComponent<PartExchangeSelectView>();
		
		return tPartPartExchangeSelectView;
	}

	public void InitView(GameObject pPreView)
	{
		m_pPreView = pPreView;
		m_bInvalidate = true;
	}

	private void Awake()
	{
		m_pShowItemInfoPanel1 = transform.Find("Panel/ShowItemInfoPanel1").GetComponent<ShowItemInfoPanel>();
		m_pShowItemFuncPanel1 = transform.Find("Panel/ShowItemFuncPanel1").GetComponent<ShowItemFuncPanel>();
		
		m_pShowItemInfoPanel2 = transform.Find("Panel/ShowItemInfoPanel2").GetComponent<ShowItemInfoPanel>();
		m_pShowItemFuncPanel2 = transform.Find("Panel/ShowItemFuncPanel2").GetComponent<ShowItemFuncPanel>();
		
		m_pPriceText = transform.Find("Panel/Button_Exchange/Panel/Text").GetComponent<Text>();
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

		// The same parameter is read as text here and as an integer when the button is clicked.
		m_pPriceText.text = ParamConfProxy.instance.getParam ("equippart_change_cash");

		// The first pair of panels shows the item being given up, and the second pair shows its
		// replacement.
		m_pShowItemInfoPanel1.pData = PartSelectSession.GetInstance.pSelectForgeAdvancedVO;
		m_pShowItemFuncPanel1.pData = PartSelectSession.GetInstance.pSelectForgeAdvancedVO;
		
		m_pShowItemInfoPanel2.pData = PartSelectSession.GetInstance.pExchangeForgeAdvancedVO;
		m_pShowItemFuncPanel2.pData = PartSelectSession.GetInstance.pExchangeForgeAdvancedVO;
	}

	public void OnBackBtnClick()
	{
		Destroy(gameObject);
	}

	public void OnExchangeBtnClick()
	{
		bool isToShop = HandleOpenShopCommand.CheckCashAndGoShop (ParamConfProxy.instance.GetIntParam("equippart_change_cash"), null);
		
		// The exchange runs only when the cash check returns true.
		if (isToShop) {
			PartSelectSession.GetInstance.Exchange ();
		}

		// Both screens close whether or not the exchange ran.
		Destroy(m_pPreView);
		Destroy(gameObject);
	}
}
