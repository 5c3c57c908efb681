/*
 * Drives the forge inventory screen, which shows the player's equipment list and six pack-slot
 * unlock buttons, hiding the slots already unlocked. Forge pack changes and equipment changes only
 * set a dirty flag, and Update rebuilds on the next frame, so several events in one frame cause a
 * single refresh. The listeners added in Awake are removed in OnDestroy with the same handler.
 */
using UnityEngine;
using System.Collections.Generic;
using data;
using UnityEngine.UI;
using ArabicSupport;
using DG.Tweening;

public class ForgeItemView : MonoBehaviour 
{
	private ForgeItemVList				m_pForgeItemVList;
	private List<Button>				m_pUnlockButtonList;
	private bool 						m_bInvalidate;

	/// <summary>
	/// Instantiates the prefab from Resources; the caller must still call InitView, which triggers
	/// the first refresh.
	/// </summary>
	public	static ForgeItemView Create()
	{
		GameObject tPrefab = Resources.Load<GameObject>("ui/forge/item/ForgeItemView");
		GameObject tView = Instantiate(tPrefab) as GameObject;
		ForgeItemView tForgeItemView = tView.GetComponent<ForgeItemView>();
		
		return tForgeItemView;
	}

	public void InitView(GameObject pPreView = null)
	{
		// Requires a PreView component on the prefab root.
		transform.GetComponent<PreView>().preView = pPreView;
		m_bInvalidate = true;
	}

	private void Awake()
	{
		m_pUnlockButtonList = new List<Button>();

		for(int i = 0 ; i < 6; i ++)
		{
			// Expects children named Button_Unlock0 through Button_Unlock5; if one is missing,
			// Find returns null and this line throws.
			m_pUnlockButtonList.Add(transform.Find("Mask/List/Button_Unlock"+i).GetComponent<Button>());
		}

		m_pForgeItemVList = transform.Find("Mask/List/LayOut").GetComponent<ForgeItemVList>();

		ForgeService.GetInstance.addEventListener ("ON_FORGE_PACK_CHANGE", OnPackChange);
		GemEquipmentService.instance.addEventListener ("EQUIPMENT_CHANGE", OnPackChange);
	}

	private void OnPackChange(TEvent pEvent)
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
		// Cleared first, so an event raised during the refresh schedules another pass instead of
		// being lost.
		m_bInvalidate = false;

		if(LoginService.Instance.loginInfo != null && LoginService.Instance.loginInfo.home_user_data.forge_info != null)
		{
			ArticleTabsInfo tArticleTabsInfo = LoginService.Instance.loginInfo.home_user_data.forge_info.art_tabs_info;
			
			for(int i = 0; i < 6; i ++)
			{
				// Slots below inventory_level are unlocked. With a level of 3, buttons 0 to 2 are
				// hidden and buttons 3 to 5 stay visible.
				if(i < tArticleTabsInfo.inventory_level)
				{
					m_pUnlockButtonList[i].gameObject.SetActive(false);
				}
				else
				{
					m_pUnlockButtonList[i].gameObject.SetActive(true);
				}
			}
			
			m_pForgeItemVList.pDataProvider = DataProviderUtil.getDataProvier(EquipmentProxy.GetInstance.getOwnEquipmentAdvancedVOList());
		}
		else
		{
			// Without login or forge data, the list is emptied.
			m_pForgeItemVList.pDataProvider = null;
		}
	}

	public void OnUnlockBtnClick()
	{
		int tNum = ForgeService.GetInstance.GetUnLockPackPrice ();

		// The confirmation appears only when this check returns true, and its OK action then asks
		// ForgeService to unlock the pack.
		bool isToShop = HandleOpenShopCommand.CheckCashAndGoShop (tNum, this.gameObject);

		if(isToShop) {
			Alert.Show(LM.getText("ForgeItemView@Alert",ForgeService.GetInstance.GetUnLockPackPrice()),
			           okAction:(object pObject) =>
			           {
				           ForgeService.GetInstance.UnLockPack();
			           },
			           cancelAction:null,
			           param:null,
			           okLabel:LM.getText("com@Unlock"),
			           cancelLabel:LM.getText("com@cancelLabel"));
		}
	}

	private void OnDestroy()
	{
		ForgeService.GetInstance.removeEventListener ("ON_FORGE_PACK_CHANGE", OnPackChange);
		GemEquipmentService.instance.removeEventListener ("EQUIPMENT_CHANGE", OnPackChange);
	}
}
