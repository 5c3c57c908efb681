/*
 * Shows quick-buy offers for one of five resource types, with one tab per type labelled with the
 * player's current amount. Tab changes and pack changes only set m_bInvalidate, and Update then
 * rebuilds the tab texts and the list once. SetQuickBuyResourceID selects the tab for ids 1 to 5;
 * the tab index maps to a resource id by adding one.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// QuickBuy 购买项 资源界面
/// </summary>
public class QuickBuyResourceView : MonoBehaviour
{
	private SimpleTab m_pTypeTab;
	private SimpleVList m_pList;

	private bool m_bInvalidate;
	private int m_nResID;

	void Awake()
	{
		this.m_pTypeTab = this.transform.Find("TypeTab").GetComponent<SimpleTab>();
		this.m_pList = this.transform.Find("Panel/Mask/List").GetComponent<SimpleVList>();
		this.m_pTypeTab.onTabChangeEvent += this.OnTabChange;
		TInstanceWithEventDispatcher<PackService>.GetInstance.AddEventListener("ON_USER_PACK_CHANGE", this.OnPackChange);
	}

	private void OnPackChange(TEvent pEvent)
	{
		m_bInvalidate = true;
	}

	public void SetQuickBuyResourceID(int nID)
	{
		this.m_nResID = nID;
		// Ids outside 1 to 5 leave the tab as it is, while id 3 clicks tab index 2.
		if (1 <= nID && nID <= 5)
		{
			this.m_pTypeTab.onBtnClick(this.m_nResID - 1);
		}
	}

	public void OnTabChange(int nIndex)
	{
		m_bInvalidate = true;
		// Index 0 is resource 1, so tab index 2 lists offers for resource 3.
		this.m_nResID = nIndex + 1;
	}

	private void Update()
	{
		if (m_bInvalidate)
		{
			RefreshView();
		}
	}

	private void RefreshView()
	{
		m_bInvalidate = false;

		string[] arr = new string[5] {
			UserResourceUtil.GetResourceValueForShort(1),
			UserResourceUtil.GetResourceValueForShort(2),
			UserResourceUtil.GetResourceValueForShort(3),
			UserResourceUtil.GetResourceValueForShort(4),
			UserResourceUtil.GetResourceValueForShort(5)
		};
		m_pTypeTab.SetButtonText(arr);
		this.m_pList.dataProvider = ShopConfProxy.GetInstance.GetALLQuickBuyItemVOByResID(this.m_nResID);
	}

	void OnDestroy()
	{
		if (this.m_pTypeTab != null)
		{
			this.m_pTypeTab.onTabChangeEvent -= this.OnTabChange;
		}
		TInstanceWithEventDispatcher<PackService>.GetInstance.RemoveEventListener("ON_USER_PACK_CHANGE", this.OnPackChange);
	}
}
