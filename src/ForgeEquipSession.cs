/*
 * Keeps one shared forging selection: a private copy of the player's forge material stock, up to
 * four chosen materials, and the equipment, gem cost, resource cost and time those materials
 * produce. CreateSession rebuilds the stock copy and clears the selection. It runs when
 * ForgeService dispatches ON_GET_FORGE_INFO, when a view calls it, and from SetBluePrint. Add and
 * RemovePart move one unit between the stock copy and the selection, then UpdateValue recomputes
 * target and costs. Both then dispatch ON_SESSION_CHANGE for the stock list and ON_SELECT_CHANGE
 * for the selection, so listeners can redraw. Forge hands the current selection and the last
 * computed costs to ForgeService.
 */
using System;
using System.Collections.Generic;
using ArabicSupport;
using UnityEngine;
using data;

public class ForgeEquipSession : TEventDispatcher
{
	public const string ON_SELECT_CHANGE = "ON_SELECT_CHANGE";
	public const string ON_SESSION_CHANGE = "ON_SESSION_CHANGE";
	public const string ON_SELECT_BLUE_PRINT = "ON_SELECT_BLUE_PRINT";

	/// <summary>
	/// Backing field for GetInstance, created on first access.
	/// </summary>
	private static ForgeEquipSession m_pInstance;

	private EquipmentVO m_pEquipmentVO;

	/// <summary>
	/// Stock copy built by GenerateList; each entry's gm_num counts units not yet selected, and an
	/// entry is removed when its last unit is taken.
	/// </summary>
	private List<ForgeMaterialAdvancedVO> m_pForgeMaterialAdvancedVOList;
	/// <summary>
	/// Selected materials in the order added, never more than four because Add refuses beyond that;
	/// the same material id may appear more than once.
	/// </summary>
	private List<ForgeMaterialVO> m_pForgeMaterialVOList;
	/// <summary>
	/// Ids of the selected materials, kept alongside m_pForgeMaterialVOList by Add and
	/// RemoveForgeMaterialVO; IsChosen reads it.
	/// </summary>
	private List<int> m_pSelectItemIDList;

	/// <summary>
	/// True only while UpdateValue found an equipment for the current materials.
	/// </summary>
	private bool m_bCanForge;

	/// <summary>
	/// Build time, gem cost and resource cost: zeroed by CreateSession and recomputed from scratch
	/// by UpdateValue.
	/// </summary>
	private ulong m_ulBuildTime;
	private ulong m_ulCash;
	private ulong m_ulResource;

	/// <summary>
	/// Initializes a new instance of the <see cref="ForgeEquipSession"/> class.
	/// </summary>
	public ForgeEquipSession()
	{
		m_pForgeMaterialVOList = new List<ForgeMaterialVO>();
		m_pSelectItemIDList = new List<int>();

		// Each ON_GET_FORGE_INFO from ForgeService rebuilds the session through OnGetForgeInfo.
		ForgeService.GetInstance.addEventListener(ForgeService.ON_GET_FORGE_INFO, OnGetForgeInfo);
	}

	#region ===== Public Properity =====
	public static ForgeEquipSession GetInstance
	{
		get {
			// The first access also runs the constructor, which subscribes the instance to
			// ForgeService.
			if (m_pInstance == null)
			{
				m_pInstance = new ForgeEquipSession();
			}
			return m_pInstance;
		}
	}
	
	/// <summary>
	/// Checks for the singleton without creating it, so without subscribing to ForgeService.
	/// </summary>
	public static bool HasInstance
	{
		get {
			return m_pInstance == null ? false : true;
		}
	}

	public EquipmentVO pEquipmentVO
	{
		get {
			return m_pEquipmentVO;
		}
	}

	public List<ForgeMaterialVO> pForgeMaterialVOList
	{
		get {
			return m_pForgeMaterialVOList;
		}
	}

	public List<ForgeMaterialAdvancedVO> pForgeMaterialAdvancedVOList
	{
		get {
			return m_pForgeMaterialAdvancedVOList;
		}
	}

	/// <summary>
	/// 是否可以打造
	/// </summary>
	public bool bCanForge
	{
		get {
			return m_bCanForge;
		}
	}

	/// <summary>
	/// 打造所需时间
	/// </summary>
	/// <value>The n build time.</value>
	public int nBuildTime {
		get {
			return (int)m_ulBuildTime;
		}
	}

	/// <summary>
	/// 立即打造所需宝石
	/// </summary>
	/// <value>The n cash.</value>
	public int nCash {
		get {
			return (int)m_ulCash;
		}
	}

	/// <summary>
	/// 打造所需资源
	/// </summary>
	/// <value>The n resource.</value>
	public int nResource {
		get {
			return (int)m_ulResource;
		}
	}
	#endregion
	
	#region ===== Private Function =====
	/// <summary>
	/// Removes the ForgeService listener when the instance is finalized.
	/// </summary>
	~ForgeEquipSession() {
		ForgeService.GetInstance.removeEventListener(ForgeService.ON_GET_FORGE_INFO, OnGetForgeInfo);
	}

	private void OnGetForgeInfo(TEvent pEvent) {
		CreateSession();
	}
	#endregion
	
	#region ===== Public Function =====

	/// <summary>
	/// ON_SESSION_CHANGE fires inside GenerateList after the stock copy is rebuilt;
	/// ON_SELECT_CHANGE fires last, once the selection and totals are cleared.
	/// </summary>
	public void CreateSession() {
		GenerateList();
		
		m_bCanForge = false;

		m_pEquipmentVO = null;

		m_pForgeMaterialVOList.Clear();
		
		m_pSelectItemIDList.Clear();

		m_ulBuildTime = 0;
		m_ulCash = 0;
		m_ulResource = 0;

		dispatchEvent(ON_SELECT_CHANGE);
	}

	/// <summary>
	/// Builds a fresh GemOrMaterialInfo for every stock entry instead of passing on the service's
	/// own objects, copying only uid and count.
	/// </summary>
	private void GenerateList() {
		m_pForgeMaterialAdvancedVOList = new List<ForgeMaterialAdvancedVO>();

		ForgeService.GetInstance.GetForgeMaterialAdvancedVOList().ForEach(pForgeMaterialAdvancedVO => {
			GemOrMaterialInfo pGemOrMaterialInfo = new GemOrMaterialInfo();
			pGemOrMaterialInfo.gm_uid = pForgeMaterialAdvancedVO.pGemOrMaterialInfo.gm_uid;
			pGemOrMaterialInfo.gm_num = pForgeMaterialAdvancedVO.pGemOrMaterialInfo.gm_num;
			m_pForgeMaterialAdvancedVOList.Add(new ForgeMaterialAdvancedVO(pGemOrMaterialInfo));
		});

		dispatchEvent(ON_SESSION_CHANGE);
	}

	/// <summary>
	/// 添加铸造所需材料（未铸造的数据）
	/// </summary>
	/// <param name="pVO">P v.</param>
	public void Add(object pVO) {
		// Four slots, one per source icon in ForgeEquipView; a fifth Add returns without changes
		// or events.
		if (m_pForgeMaterialVOList.Count >= 4) {
			return;
		}
		
		if (pVO is ForgeMaterialAdvancedVO) {

			ForgeMaterialAdvancedVO pForgeMaterialAdvancedVO = pVO as ForgeMaterialAdvancedVO;
			m_pSelectItemIDList.Add(pForgeMaterialAdvancedVO.pForgeMaterialVO.nID);
			m_pForgeMaterialVOList.Add(pForgeMaterialAdvancedVO.pForgeMaterialVO);

			// Takes one unit from the stock copy. For example, gm_num 3 becomes 2, while a last
			// unit (gm_num 1) deletes the entry from the list.
			ForgeMaterialAdvancedVO pStockVO = m_pForgeMaterialAdvancedVOList.Find(pData => {
				return pData.pForgeMaterialVO.nID == pForgeMaterialAdvancedVO.pForgeMaterialVO.nID;
			});

			if (pStockVO.pGemOrMaterialInfo.gm_num == 1) {
				m_pForgeMaterialAdvancedVOList.Remove(pStockVO);
			} else {
				pStockVO.pGemOrMaterialInfo.gm_num -= 1;
			}
		} else {
			// Any other type, including a plain ForgeMaterialVO, is rejected.
			throw new Exception("传入数据无效!");
		}

		// Totals are recomputed before both events, so listeners read the new target and costs.
		UpdateValue();
		
		dispatchEvent(ON_SESSION_CHANGE);
		dispatchEvent(ON_SELECT_CHANGE);
	}

	/// <summary>
	/// 移出铸造所需材料（未铸造的数据）
	/// </summary>
	/// <param name="pVO">P v.</param>
	public void RemovePart(object pVO) {
		// Takes either a selected ForgeMaterialVO, as handed over by a source icon click, or a
		// stock entry. Any other type only triggers recomputation and the events.
		if (pVO is ForgeMaterialVO)
		{
			RemoveForgeMaterialVO(pVO as ForgeMaterialVO);
		} else if (pVO is ForgeMaterialAdvancedVO) {
			RemoveForgeMaterialVO((pVO as ForgeMaterialAdvancedVO).pForgeMaterialVO);
		}

		UpdateValue();
		
		dispatchEvent(ON_SESSION_CHANGE);
		dispatchEvent(ON_SELECT_CHANGE);
	}

	/// <summary>
	/// 移出铸造所需材料（未铸造的数据）
	/// </summary>
	/// <param name="pForgeMaterialVO">P forge material V.</param>
	private void RemoveForgeMaterialVO(ForgeMaterialVO pForgeMaterialVO) {
		// 获得已选择的材料数据
		ForgeMaterialVO pSelectedForgeMaterialVO = m_pForgeMaterialVOList.Find(pData => {
			return pData.nID == pForgeMaterialVO.nID;
		});
		
		// Removing a material that is not selected throws; otherwise one unit goes back to stock
		// and then the selection entry is dropped.
		if (pSelectedForgeMaterialVO == null) {
			throw new Exception("无法移除");
		}

		// List.Remove drops only the first matching id, so each call gives back one unit even when
		// the id was selected twice.
		m_pSelectItemIDList.Remove(pForgeMaterialVO.nID);

		ForgeMaterialAdvancedVO pStockVO = m_pForgeMaterialAdvancedVOList.Find(pData => {
			return pData.pForgeMaterialVO.nID == pForgeMaterialVO.nID;
		});

		// If units remain in stock, the count grows by one. If Add had deleted the entry, it is
		// recreated with gm_num 1 and the list is re-sorted by the element type's own ordering.
		if (pStockVO != null) {
			pStockVO.pGemOrMaterialInfo.gm_num += 1;
		} else {
			GemOrMaterialInfo pGemOrMaterialInfo = new GemOrMaterialInfo();
			pGemOrMaterialInfo.gm_uid = pForgeMaterialVO.nID;
			pGemOrMaterialInfo.gm_num = 1;
			m_pForgeMaterialAdvancedVOList.Add(new ForgeMaterialAdvancedVO(pGemOrMaterialInfo));
			m_pForgeMaterialAdvancedVOList.Sort();
		}


		m_pForgeMaterialVOList.Remove(pSelectedForgeMaterialVO);
	}

	/// <summary>
	/// 打造
	/// </summary>
	/// <param name="bIsInstant">If set to <c>true</c> b is instant.</param>
	public uint Forge(bool bIsInstant = false) {
		// Sends the selection together with the costs from the last UpdateValue; the view hands
		// the returned code to ButtonLoading.
		return ForgeService.GetInstance.ForgeEquip(m_pEquipmentVO, m_pForgeMaterialVOList, bIsInstant, nCash, nResource, nBuildTime);
	}

	/// <summary>
	/// Each inner list holds the acceptable alternatives for one slot. ON_SELECT_BLUE_PRINT fires
	/// before the session is reset, then each slot receives its highest-level alternative still in
	/// stock.
	/// </summary>
	public void SetBluePrint(List<List<ForgeMaterialVO>> pForgeMaterialVOList) {

		dispatchEvent(ON_SELECT_BLUE_PRINT);

		CreateSession();
		
		pForgeMaterialVOList.ForEach(pForgeMaterialVOSubList => {
			ForgeMaterialVO pUserForgeMaterialVO = null;
			bool bHasMaterial = false;

			pForgeMaterialVOSubList.ForEach(pForgeMaterialVO => {

				// Example: alternatives at levels 1, 3 and 2, all in stock, pick level 3. On equal
				// levels the earlier one stays, and a slot with nothing in stock is skipped.
				if (m_pForgeMaterialAdvancedVOList.Exists(pData => pData.pForgeMaterialVO.nID == pForgeMaterialVO.nID && pData.pGemOrMaterialInfo.gm_num > 0)) {
					bHasMaterial = true;
					if (pUserForgeMaterialVO != null) {
						if (pUserForgeMaterialVO.nLevel < pForgeMaterialVO.nLevel) {
							pUserForgeMaterialVO = pForgeMaterialVO;
						}
					} else {
						pUserForgeMaterialVO = pForgeMaterialVO;
					}
				}
			});
			
			if (bHasMaterial) {
				// Each filled slot goes through Add, so totals and events update once per slot,
				// and slots after the fourth are ignored.
				Add(m_pForgeMaterialAdvancedVOList.Find(pVO => {
					return pVO.pForgeMaterialVO.nID == pUserForgeMaterialVO.nID;
				}));
			} 
		});
	}

	/// <summary>
	/// 更新运算
	/// </summary>
	private void UpdateValue() {
		// All three totals restart at zero, so the result depends only on the current selection.
		m_ulBuildTime = 0;
		m_ulCash = 0;
		m_ulResource = 0;

		// The key is the selected nType values sorted ascending and joined by "|", so pick order
		// doesn't matter: types 3, 1, 3 give "1|3|3".
		string strMaterialKey = string.Empty;
		List<int> pMaterialTypeList = new List<int>();
		
		m_pForgeMaterialVOList.ForEach(pForgeMaterialVO => {
			pMaterialTypeList.Add(pForgeMaterialVO.nType);
		});
		
		pMaterialTypeList.Sort();
		
		for (int i = 0, length = pMaterialTypeList.Count; i < length; i++) {
			strMaterialKey += pMaterialTypeList[i];

			if (i < length - 1) {
				strMaterialKey += "|";
			}
		}

		List<EquipmentVO> pEquipmentVOList = EquipmentProxy.GetInstance.GetEquipmentVOByMaterial(strMaterialKey);

		// Only the first matching equipment becomes the target.
		if (pEquipmentVOList != null && pEquipmentVOList.Count > 0) {
			m_pEquipmentVO = pEquipmentVOList[0];
		} else {
			m_pEquipmentVO = null;
		}
		
		if (m_pEquipmentVO != null) {
			m_bCanForge = true;
		} else {
			m_bCanForge = false;
		}

		// Without a target, build time and resource stay 0.
		if (m_pEquipmentVO != null) {
			m_ulBuildTime += (ulong)m_pEquipmentVO.creatTime;
			m_ulResource += (ulong)m_pEquipmentVO.cast;
		}

		// 获取等级最高的装备车间
		int nReducingRate = 0;
		
		// The reduction rate is the highest nRate among workshop buildings whose status is neither
		// removed nor cut, or 0 if there are none.
		List<BuildingVO> pBuildingVOList = BuildingService.instance.getBuildingListByType(ParamConfProxy.instance.GetIntParam ("equipworkshop_class"));
		
		if (pBuildingVOList != null && pBuildingVOList.Count > 0) {
			foreach (BuildingVO pBuildingVO in pBuildingVOList) {
				if (pBuildingVO.baseInfo.status != (int)BuildingConst.BUILDING_STATUS_REMOVE && pBuildingVO.baseInfo.status != (int)BuildingConst.BUILDING_STATUS_CUT) {
					BuildingScaleVO pBuildingScaleVO = BuildingScaleConfProxy.GetInstance.GetBuildingScaleVOByID(pBuildingVO.advancedVO.id);
					nReducingRate = pBuildingScaleVO.nRate <= nReducingRate ? nReducingRate : pBuildingScaleVO.nRate;
				}
			}
		}
		
		// 加上铸造时间转换的宝石
		m_ulCash += CalculateCashUtil.GetCashByTime(m_ulBuildTime);
		// 加上资源被转换的宝石
		m_ulCash += CalculateCashUtil.GetCashByResource(m_ulResource, ResourceType.SPIRIT);
		// Gem cost is the unreduced build time converted to gems plus the spirit resource
		// converted, passed through GetCash. The workshop reduction applies to build time only
		// afterwards, so it never lowers the gem price.
		m_ulCash = CalculateCashUtil.GetCash(m_ulCash);
		
		// 最后减少的铸造时间
		m_ulBuildTime = CalculateCashUtil.Reducing(m_ulBuildTime, nReducingRate);
	}

	/// <summary>
	/// 该VO是否选中
	/// </summary>
	/// <returns><c>true</c>, if chosen was ised, <c>false</c> otherwise.</returns>
	/// <param name="pVO">P v.</param>
	public bool IsChosen(object pVO) {

		// Anything other than a stock entry is looked up as int.MaxValue, so it counts as chosen
		// only if that id was selected.
		int nItemID = int.MaxValue;

		if (pVO is ForgeMaterialAdvancedVO) {
			nItemID = (pVO as ForgeMaterialAdvancedVO).pForgeMaterialVO.nID;
		}
		return m_pSelectItemIDList.IndexOf(nItemID) == -1 ? false : true;
	}
	#endregion
}
