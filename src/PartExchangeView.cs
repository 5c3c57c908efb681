/*
 * Lists replacement candidates of the same kind as the item selected in PartSelectSession: cores
 * for a selected core and parts for a selected part. It refreshes after InitView and whenever the
 * session raises ON_TYPE_CHANGE, which the session relays from forge core and part changes. Each
 * refresh waits for the next Update.
 */
using UnityEngine;
using System.Collections.Generic;
using data;
using UnityEngine.UI;

public class PartExchangeView : MonoBehaviour 
{
	private PartExchangeVList 						m_pPartExchangeVList;

	private bool 									m_bInvalidate;

	public	static PartExchangeView Create()
	{
		GameObject tPrefab = Resources.Load<GameObject>("ui/forge/part/PartExchangeView");
		GameObject tView = Instantiate(tPrefab) as GameObject;
		PartExchangeView tPartExchangeView = tView.GetComponent<PartExchangeView>();
		
		return tPartExchangeView;
	}

	public void InitView(GameObject pPreView = null)
	{
		transform.GetComponent<PreView>().preView = pPreView;
		m_bInvalidate = true;
	}

	private void Awake()
	{
		m_pPartExchangeVList = transform.Find("Mask/List").GetComponent<PartExchangeVList>();

		// Subscribed on the session singleton and removed again in OnDestroy.
		PartSelectSession.GetInstance.addEventListener ("ON_TYPE_CHANGE", OnItemChange);
	}
	
	private void OnItemChange(TEvent pEvent)
	{
		m_bInvalidate = true;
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

		// If the selection is neither a core nor a part, the list keeps its previous data.
		if(PartSelectSession.GetInstance.pSelectForgeAdvancedVO is ForgeCoreAdvancedVO)
		{
			m_pPartExchangeVList.dataProvider = DataProviderUtil.getDataProvier(ForgeService.GetInstance.GetForgeCoreAdvancedVOList());
		}
		else if(PartSelectSession.GetInstance.pSelectForgeAdvancedVO is ForgePartAdvancedVO)
		{
			m_pPartExchangeVList.dataProvider = DataProviderUtil.getDataProvier(ForgeService.GetInstance.GetForgePartAdvancedVOList());
		}
	}

	private void OnDestroy()
	{
		PartSelectSession.GetInstance.removeEventListener ("ON_TYPE_CHANGE", OnItemChange);
	}
}
