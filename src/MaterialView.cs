/*
 * Shows the player's jewels or forge materials, chosen by the type tab, with a "no item" label
 * when the list is empty. Tab changes and the ForgeService jewel and material events only mark the
 * view dirty, and Update rebuilds on the next frame. The listeners added in Awake are removed in
 * OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;
using data;
using UnityEngine.UI;

public class MaterialView : MonoBehaviour 
{
	private MaterialVList 									m_pMaterialVList;
	private SimpleTab										m_pSimpleTab;
	private Text											m_pNoItemText;

	private bool											m_bInvalidate;

	public static MaterialView Create()
	{
		GameObject tPrefab = Resources.Load<GameObject>("ui/forge/material/MaterialView");
		GameObject tView = Instantiate(tPrefab) as GameObject;
		MaterialView tForgeMaterialView = tView.GetComponent<MaterialView>();
		
		return tForgeMaterialView;
	}
	
	public void InitView(GameObject pPreView = null)
	{
		transform.GetComponent<PreView>().preView = pPreView;
		m_bInvalidate = true;
	}

	private void Awake()
	{
		m_pMaterialVList = transform.Find("Panel/Panel/Mask/List").GetComponent<MaterialVList>();
		m_pNoItemText = transform.Find("Panel/Text_NoItem").GetComponent<Text>();
		m_pSimpleTab = transform.Find("Panel/TypeTab").GetComponent<SimpleTab>();
		
		// Tab switches go through the same dirty flag as data events, so both lead to a single
		// rebuild.
		m_pSimpleTab.onTabChangeEvent += new SimpleTab.OnTabChangeDelegate (OnTabChange);

		ForgeService.GetInstance.addEventListener("ON_FORGE_JEWEL_CHANGE",OnItemChange);
		ForgeService.GetInstance.addEventListener("ON_FORGE_MATERIAL_CHANGE",OnItemChange);
	}

	private void OnItemChange(TEvent pEvent)
	{
		m_bInvalidate = true;
	}
	
	public void OnTabChange(int dex)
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

		List<object> tList;
		
		// Tab 0 shows jewels; any other index shows materials.
		if(m_pSimpleTab.selectedIndex == 0)
		{
			tList = DataProviderUtil.getDataProvier(ForgeService.GetInstance.GetForgeJewelAdvancedVOList());
		}
		else
		{
			tList = DataProviderUtil.getDataProvier(ForgeService.GetInstance.GetForgeMaterialAdvancedVOList());
		}
		
		// A null list and an empty list both show the placeholder text.
		if(tList != null && tList.Count > 0)
		{
			m_pNoItemText.gameObject.SetActive(false);
		}
		else
		{
			m_pNoItemText.gameObject.SetActive(true);
		}
		
		// Assigned even when empty, so the list drops its old rows.
		m_pMaterialVList.dataProvider = tList;
	}

	private void OnDestroy()
	{
		ForgeService.GetInstance.removeEventListener("ON_FORGE_JEWEL_CHANGE", OnItemChange);
		ForgeService.GetInstance.removeEventListener("ON_FORGE_MATERIAL_CHANGE", OnItemChange);
	}
}
