/*
 * Lists owned cores on tab 0 or parts on other tabs, with locked entries appended after unlocked
 * ones and a placeholder when there are none. Refreshes come from tab changes or the session's
 * ON_TYPE_CHANGE event and run on the next Update. Each refresh resets PartSelectSession, so a
 * pending selection or exchange target is cleared whenever the list changes.
 */
using UnityEngine;
using System.Collections.Generic;
using data;
using UnityEngine.UI;

public class PartView : MonoBehaviour 
{
	private PartVList 										m_pPartVList;
	private SimpleTab										m_pSimpleTab;
	private Text											m_pNoItemText;

	private bool											m_bInvalidate;

	public	static PartView Create()
	{
		GameObject tPrefab = Resources.Load<GameObject>("ui/forge/part/PartView");
		GameObject tView = Instantiate(tPrefab) as GameObject;
		PartView tPartPartView = tView.GetComponent<PartView>();
		
		return tPartPartView;
	}

	public void InitView(GameObject pPreView = null)
	{
		// Unlike the other views, this does not set the dirty flag, so the first build waits for a
		// tab change or for ON_TYPE_CHANGE.
		transform.GetComponent<PreView>().preView = pPreView;
	}

	private void Awake()
	{
		m_pNoItemText = transform.Find("Panel/Text_NoItem").GetComponent<Text>();
		m_pSimpleTab = transform.Find("Panel/TypeTab").GetComponent<SimpleTab>();
		m_pPartVList = transform.Find("Panel/Panel/Mask/List").GetComponent<PartVList>();

		m_pSimpleTab.onTabChangeEvent += new SimpleTab.OnTabChangeDelegate (OnTabChange);

		// Subscribed on the session singleton and removed again in OnDestroy.
		PartSelectSession.GetInstance.addEventListener ("ON_TYPE_CHANGE", OnItemChange);
	}
	
	public void OnTabChange(int dex)
	{
		m_bInvalidate = true;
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

		// Clears the session before the rows are rebuilt.
		PartSelectSession.GetInstance.CreateSession ();

		List<object> tList = new List<object>();

		if(m_pSimpleTab.selectedIndex == 0)
		{
			// Unlocked items come first and locked ones after them.
			tList.AddRange(DataProviderUtil.getDataProvier(ForgeService.GetInstance.GetForgeCoreAdvancedVOList()));
			tList.AddRange(DataProviderUtil.getDataProvier(ForgeService.GetInstance.GetLockedForgeCoreAdvancedVOList()));
		}
		else
		{
			tList.AddRange(DataProviderUtil.getDataProvier(ForgeService.GetInstance.GetForgePartAdvancedVOList()));
			tList.AddRange(DataProviderUtil.getDataProvier(ForgeService.GetInstance.GetLockedForgePartAdvancedVOList()));
		}

		// The list is never null here, so only its count decides.
		if(tList != null && tList.Count > 0)
		{
			m_pNoItemText.gameObject.SetActive(false);
		}
		else
		{
			m_pNoItemText.gameObject.SetActive(true);
		}

		m_pPartVList.dataProvider = tList;
	}

	private void OnDestroy()
	{
		PartSelectSession.GetInstance.removeEventListener ("ON_TYPE_CHANGE", OnItemChange);
	}
}
