/*
 * Main equipment-forge screen, drawn from the ForgeEquipSession singleton. Awake caches the UI
 * parts, subscribes to the session's two events and resets the session, which fills the stock
 * list. Stock changes rebuild the list at once. Selection changes only set m_bInvalidate, so
 * Update redraws once through RefreshView. Clicking a source icon returns that material to stock,
 * the forge buttons send the selection to ForgeService, and OnDestroy removes the listeners held
 * by the singleton.
 */
using data;
using DG.Tweening;
using System.Collections.Generic;
using ArabicSupport;
using UnityEngine;
using UnityEngine.UI;

public class ForgeEquipView : MonoBehaviour
{
	private Button m_pForgeButton;
	private Button m_pForgeInstantButton;
	private ForgeBaseIcon m_pTargetForgeBaseIcon;
	
	private ForgeEquipProgressPanel m_pForgeEquipProgressPanel;
	private ForgeEquipVList m_pForgeEquipVList;
	
	/// <summary>
	/// Four source icons, indexed like the session's pForgeMaterialVOList.
	/// </summary>
	private List<ForgeBaseIcon> m_pSourceForgeBaseIconList;
	/// <summary>
	/// Six texts; index i shows the blueprint rate for level i + 1.
	/// </summary>
	private List<Text> m_pProbabilityTextList;

	private Text m_pForgeButtonText;
	private Text m_pForgeInstantButtonText;
	private Text m_pNoItemText;
	private Text m_pResourceText;
	private Text m_pTargetNameText;

	/// <summary>
	/// Redraw flag polled by Update, set by InitView and ON_SELECT_CHANGE, so several changes in
	/// one frame cost one RefreshView.
	/// </summary>
	private bool m_bInvalidate;

	public ForgeEquipView()
	{

	}

	#region ===== Public Function =====
	
	public static ForgeEquipView Create()
	{
		GameObject pPrefab = Resources.Load<GameObject>("ui/forge/forgeequip/ForgeEquipView");
		
		GameObject pRenderUI = Instantiate(pPrefab) as GameObject;
		
		ForgeEquipView pForgeEquipView = pRenderUI.GetComponent<ForgeEquipView>();

		return pForgeEquipView;
	}
	
	public void InitView(GameObject pPreView = null)
	{
		transform.GetComponent<PreView>().preView = pPreView;
		m_bInvalidate = true;
	}
	#endregion
	
	#region ===== Private Function =====
	private void Awake()
	{
		m_pSourceForgeBaseIconList = new List<ForgeBaseIcon>();
		m_pProbabilityTextList = new List<Text>();
		
		m_pForgeEquipProgressPanel = this.GetTUI<ForgeEquipProgressPanel>("Panel/Panel_Top/ProgressPanel");
		m_pForgeButtonText = transform.Find("Panel/Panel_Bottom/Button_Forge/Panel/Text").GetComponent<Text>();
		m_pForgeButton = transform.Find("Panel/Panel_Bottom/Button_Forge").GetComponent<Button>();
		m_pForgeEquipVList = transform.Find("Panel/Mask/List").GetComponent<ForgeEquipVList>();
		m_pForgeInstantButtonText = transform.Find("Panel/Panel_Bottom/Button_ForgeInstant/Panel/Text").GetComponent<Text>();
		m_pForgeInstantButton = transform.Find("Panel/Panel_Bottom/Button_ForgeInstant").GetComponent<Button>();
		m_pNoItemText = transform.Find("Panel/Text_NoItem").GetComponent<Text>();
		m_pResourceText = transform.Find("Panel/Panel_Top/Text_Num").GetComponent<Text>();
		m_pTargetForgeBaseIcon = transform.Find("Panel/Panel_Top/ForgeBaseIcon_Target").GetComponent<ForgeBaseIcon>();
		m_pTargetNameText = transform.Find("Panel/Panel_Top/Text_TargetName").GetComponent<Text>();

		// One loop fills both lists: all six passes add a probability text, and only the first
		// four add a source icon.
		for (int i = 0; i < 6; i++) {
			if (i < 4) {
				ForgeBaseIcon pForgeBaseIcon = transform.Find("Panel/Panel_Top/ForgeBaseIcon" + i).GetComponent<ForgeBaseIcon>();
				pForgeBaseIcon.OnRenderClick += OnSourceForgeBaseIconClick;
				m_pSourceForgeBaseIconList.Add(pForgeBaseIcon);
			}
			
			m_pProbabilityTextList.Add(transform.Find("Panel/Panel_Info/Panel/Panel_Level" + i + "/Text").GetComponent<Text>());
		}
		
		m_pTargetForgeBaseIcon.OnRenderClick += OnTargetForgeBaseIconClick;
		
		// The listeners go on before CreateSession, since CreateSession dispatches both events and
		// OnSessionChange then fills the list.
		ForgeEquipSession.GetInstance.addEventListener(ForgeEquipSession.ON_SELECT_CHANGE, OnSelectMaterialChange);
		ForgeEquipSession.GetInstance.addEventListener(ForgeEquipSession.ON_SESSION_CHANGE, OnSessionChange);
		ForgeEquipSession.GetInstance.CreateSession();
	}

	private void OnSessionChange(TEvent pEvent) {
		// Rebuilds the list data from the stock copy and shows the no-item text when it is empty.
		m_pForgeEquipVList.dataProvider = DataProviderUtil.getDataProvier(ForgeEquipSession.GetInstance.pForgeMaterialAdvancedVOList);
		
		if (m_pForgeEquipVList.dataProvider != null && m_pForgeEquipVList.dataProvider.Count > 0) {
			m_pNoItemText.gameObject.SetActive(false);
		} else {
			m_pNoItemText.gameObject.SetActive(true);
		}
	}
	
	private void OnSelectMaterialChange(TEvent pEvent) {
		m_bInvalidate = true;
	}
	
	private void OnSourceForgeBaseIconClick(object pData)
	{
		ForgeEquipSession.GetInstance.RemovePart(pData);
	}
	
	private void OnTargetForgeBaseIconClick(object pData)
	{
		// While a forge runs, the target icon shows the item in progress and clicks on it are
		// ignored.
		if (m_pForgeEquipProgressPanel.gameObject.activeSelf) {
			return;
		}
		
		EquipInfoView.Create().InitView(pData as EquipmentVO);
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
		// Cleared first, so a change dispatched during this redraw schedules another one.
		m_bInvalidate = false;
		
		// Everything is hidden first; only the parts with data are shown again below.
		m_pTargetForgeBaseIcon.gameObject.SetActive(false);
		
		for (int i = 0; i < 4; i++)
		{
			m_pSourceForgeBaseIconList[i].gameObject.SetActive(false);
		}
		
		m_pResourceText.text = UserResourceUtil.GetResourceValueForShort(ResourceType.SPIRIT);
		
		// Normal forge needs a target and enough spirit on hand. Instant forge needs only a
		// target, because gems are checked on click.
		m_pForgeButton.interactable = ForgeEquipSession.GetInstance.bCanForge && ForgeEquipSession.GetInstance.nResource <= (int)UserResourceUtil.GetResourceValue(ResourceType.SPIRIT) ? true : false;
		m_pForgeInstantButton.interactable = ForgeEquipSession.GetInstance.bCanForge;
		// Both prices read "0" when nothing can be forged.
		m_pForgeButtonText.text = !ForgeEquipSession.GetInstance.bCanForge ? "0" : ForgeEquipSession.GetInstance.nResource.ToString();
		m_pForgeInstantButtonText.text = !ForgeEquipSession.GetInstance.bCanForge ? "0" : ForgeEquipSession.GetInstance.nCash.ToString();
		
		BluePrintVO pBluePrintVO = null;
		
		if (ForgeEquipSession.GetInstance.pEquipmentVO != null) {
			m_pTargetForgeBaseIcon.bIsShowLevel = false;
			m_pTargetForgeBaseIcon.data = ForgeEquipSession.GetInstance.pEquipmentVO;
			m_pTargetForgeBaseIcon.gameObject.SetActive(true);
			m_pTargetNameText.text = ForgeEquipSession.GetInstance.pEquipmentVO.strName;

			// Blueprint rates are looked up only when there is a target; otherwise all six texts
			// are cleared below.
			pBluePrintVO = BluePrintConfProxy.GetInstance.GetBluePrintVOByForgeMaterialVOList(ForgeEquipSession.GetInstance.pForgeMaterialVOList);
		}
		
		if (ForgeEquipSession.GetInstance.pForgeMaterialVOList != null && ForgeEquipSession.GetInstance.pForgeMaterialVOList.Count > 0) {
			// The session caps the selection at four, matching the four icons indexed here.
			for (int i = 0; i < ForgeEquipSession.GetInstance.pForgeMaterialVOList.Count; i++) {
				m_pSourceForgeBaseIconList[i].data = ForgeEquipSession.GetInstance.pForgeMaterialVOList[i];
				m_pSourceForgeBaseIconList[i].gameObject.SetActive(true);
			}
		}
		
		for (int i = 0; i < 6; i++) {
			if (pBluePrintVO != null) {
				m_pProbabilityTextList[i].text = pBluePrintVO.GetRateByLevel(i + 1);
			} else {
				m_pProbabilityTextList[i].text = string.Empty;
			}
		}
		
		// Non-null progress info means a forge is running: both forge buttons hide, and the target
		// icon shows the item being forged unless it is core equipment.
		ProgressInfo pProgressInfo = ForgeService.GetInstance.GetProgressInfo();
		
		m_pForgeEquipProgressPanel.SetProgressInfo(pProgressInfo);
		
		if (pProgressInfo != null)
		{
			m_pForgeButton.gameObject.SetActive(false);
			m_pForgeInstantButton.gameObject.SetActive(false);
			
			EquipmentAdvancedVO pEquipmentAdvancedVO = new EquipmentAdvancedVO(LoginService.Instance.loginInfo.home_user_data.forge_info.forging_art);

			if (!pEquipmentAdvancedVO.isCoreEquipment) {
				m_pTargetForgeBaseIcon.bIsShowLevel = false;
				m_pTargetForgeBaseIcon.data = pEquipmentAdvancedVO;
				m_pTargetForgeBaseIcon.gameObject.SetActive(true);
			}
		}
		else
		{
			m_pForgeButton.gameObject.SetActive(true);
			m_pForgeInstantButton.gameObject.SetActive(true);
		}
	}
	
	public void OnInfoBtnClick() {
		ForgeBaseInfoView.Create().InitView("ForgeCoreEquipView@Button_Forge", "ForgeEquipInfoView@Text_Desc", true);
	}
	
	public void OnForgeInstantBtnClick()
	{
		// Instant forging goes ahead only when CheckCashAndGoShop returns true for the current gem
		// price.
		if (HandleOpenShopCommand.CheckCashAndGoShop(ForgeEquipSession.GetInstance.nCash, gameObject)) {

			uint ulResultCode = ForgeEquipSession.GetInstance.Forge(true);
			// Both buttons receive the same result code from the one request.
			ButtonLoading.show(ulResultCode, m_pForgeButton);
			ButtonLoading.show(ulResultCode, m_pForgeInstantButton);
		}
	}
	
	public void OnForgeBtnClick()
	{
		uint ulResultCode = ForgeEquipSession.GetInstance.Forge(false);
		ButtonLoading.show (ulResultCode, m_pForgeButton);
		ButtonLoading.show (ulResultCode, m_pForgeInstantButton);
	}
	
	public void OnCleanBtnClick()
	{
		// Resetting returns every selected material to stock by rebuilding the session.
		ForgeEquipSession.GetInstance.CreateSession();
	}

	private void OnDestroy()
	{
		// The session singleton outlives this view, so its listeners are removed here.
		ForgeEquipSession.GetInstance.removeEventListener(ForgeEquipSession.ON_SELECT_CHANGE, OnSelectMaterialChange);
		ForgeEquipSession.GetInstance.removeEventListener(ForgeEquipSession.ON_SESSION_CHANGE, OnSessionChange);
	}
	#endregion
}
