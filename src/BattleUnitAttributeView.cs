/*
 * Shows a unit's stats and the bonuses that affect it, and lets the player dismiss or destroy some
 * of its units. Create instantiates the prefab and raises a dirty flag, and the next Update runs
 * RefreshView once. RefreshView reads the unit and the context type from the shared
 * BattleUnitAttributeSession singleton. It fills the text fields, sets the slider's bound from the
 * owned or repairable count, and builds grouped lists of matching techs, buffs, gem bonuses and,
 * in the factory context, buildings for the scroll list. The dismiss button reads the same session
 * and the slider value, calls the matching service, and closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections.Generic;

/// <summary>
/// 战斗兵种属性面板
/// </summary>
public class BattleUnitAttributeView : MonoBehaviour
{
	#region UI引用

	private BattleUnitTypePanel m_pRestrainedPanel;
	private BattleUnitTypePanel m_pRestraintPanel;
	private BattleUnitTypePanel m_pTypePanel;
	private Button m_pDismissButton;
	private GameObject m_pMask;
	private Image m_pIconImage;
	private SimpleVList m_pSimpleVList;
	private SliderInputBindUtil m_pSliderInputBindUtil;
	private Text m_pAtkText;
	private Text m_pCostText;
	private Text m_pDefText;
	private Text m_pHPText;
	private Text m_pNameText;
	private Text m_pPowerText;
	private Text m_pSpeedText;
	private Text m_pTransportCapacityText;

	#endregion

	/// <summary>
	/// Dirty flag set by InitView and cleared by RefreshView, so the panel is rebuilt once per
	/// request rather than every frame.
	/// </summary>
	private bool m_bInvalidate;

	/// <summary>
	/// 静态函数，创建一个对象
	/// </summary>
	public static BattleUnitAttributeView Create()
	{
		// Loads the prefab, clones it and calls InitView, so the first Update after creation fills
		// the panel from the session.
		GameObject pAsset = Resources.Load<GameObject>("ui/militaryfactories/BattleUnitAttributeView");
		GameObject pObject = Instantiate(pAsset) as GameObject;
		BattleUnitAttributeView pBattleUnitAttributeView = pObject.GetComponent<BattleUnitAttributeView>();
		pBattleUnitAttributeView.InitView();
		return pBattleUnitAttributeView;
	}

	public void InitView()
	{
		// 在下一个生命周期刷新UI
		m_bInvalidate = true;
	}

	private void Awake()
	{
		// All paths are relative to this object; these references must be resolved here before
		// RefreshView runs in Update.
		m_pAtkText = this.GetTText("MainPanel/Text_Atk");
		m_pCostText = this.GetTText("MainPanel/Text_Cost");
		m_pDefText = this.GetTText("MainPanel/Text_Def");
		m_pDismissButton = this.GetTButton("MainPanel/Button_Dismiss");
		m_pHPText = this.GetTText("MainPanel/Text_HP");
		m_pIconImage = this.GetTImage("MainPanel/Image_Icon");
		m_pMask = this.GetTGameObject("MainPanel/Maks");
		m_pNameText = this.GetTText("MainPanel/Text_Name");
		m_pPowerText = this.GetTText("MainPanel/Text_Power");
		m_pRestrainedPanel = this.GetTUI<BattleUnitTypePanel>("MainPanel/BattleUnitTypePanel_Restrained");
		m_pRestraintPanel = this.GetTUI<BattleUnitTypePanel>("MainPanel/BattleUnitTypePanel_Restraint");
		m_pSimpleVList = this.GetTUI<SimpleVList>("MainPanel/Maks/List");
		// The slider helper sits on MainPanel itself and drives the quantity chosen for dismissal.
		m_pSliderInputBindUtil = this.GetTUI<SliderInputBindUtil>("MainPanel");
		m_pSpeedText = this.GetTText("MainPanel/Text_Speed");
		m_pTransportCapacityText = this.GetTText("MainPanel/Text_TransportCapacity");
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
		// Cleared first so that Update does not call RefreshView again on the next frame.
		m_bInvalidate = false;

		// Each entry is one group list for the scroll view. The building list is added directly,
		// and the later groups are inserted at the front, so the final order is techs, buffs,
		// gems, then buildings.
		List<System.Object> pDataProviderList = new List<System.Object>();

		BattleUnitVO pBattleUnitVO = BattleUnitAttributeSession.GetInstance.pBattleUnitVO;
		int nNum = 0;
		// The context type picks which count is read (owned or repairable), the label keys, and
		// which service the dismiss button calls later.
		switch (BattleUnitAttributeSession.GetInstance.nType)
		{
			case BattleUnitAttributeSessionType.MILITARY_FACTORIES:
				nNum = MilitaryTroopService.GetInstance.GetOperationalUnitCountByID(pBattleUnitVO.id);
				LM.setText(transform.Find("MainPanel/Text_Num").GetComponent<Text>(), "com@ownNumber", nNum);
				LM.setText(transform.Find("MainPanel/Button_Dismiss/Text").GetComponent<Text>(), "com@dismiss");
				// Only the factory context adds a building group, so the other contexts show at
				// most three groups.
				pDataProviderList.Add(BuildingService.instance.getBuildingListByType(ParamConfProxy.instance.GetIntParam("res5factory_class")));
				break;
			case BattleUnitAttributeSessionType.REPAIR_CENTER:
				nNum = MilitaryTroopService.GetInstance.GetRepairableUnitCountByID(pBattleUnitVO.id);
				LM.setText(transform.Find("MainPanel/Text_Num").GetComponent<Text>(), "com@repairNumber", nNum);
				LM.setText(transform.Find("MainPanel/Button_Dismiss/Text").GetComponent<Text>(), "com@destroy");
				break;
			case BattleUnitAttributeSessionType.DEFENCE_SYSTEM_BUILD:
				nNum = DefenceSystemService.GetInstance.GetUnitCountByID(pBattleUnitVO.id);
				LM.setText(transform.Find("MainPanel/Text_Num").GetComponent<Text>(), "com@ownNumber", nNum);
				LM.setText(transform.Find("MainPanel/Button_Dismiss/Text").GetComponent<Text>(), "com@dismiss");
				break;
			case BattleUnitAttributeSessionType.DEFENCE_SYSTEM_REPAIR:
				nNum = DefenceSystemService.GetInstance.GetRepairableUnitCountByID(pBattleUnitVO.id);
				LM.setText(transform.Find("MainPanel/Text_Num").GetComponent<Text>(), "com@repairNumber", nNum);
				LM.setText(transform.Find("MainPanel/Button_Dismiss/Text").GetComponent<Text>(), "com@destroy");
				break;
		}
		// nNum is passed to the slider as its bound, so the quantity offered cannot exceed the
		// count just read; OnValueChange is its change callback.
		m_pSliderInputBindUtil.Init(0, nNum, 0, OnValueChange, null);

		List<ForgeJewelVO> pForgeJewelVOList = new List<ForgeJewelVO>();

		// Only equipped gear counts; unequipped items contribute no gem bonuses.
		List<EquipmentAdvancedVO> pEquipmentAdvancedVOList = EquipmentProxy.GetInstance.getOwnEquipmentAdvancedVOList().FindAll((EquipmentAdvancedVO pVO) => pVO.isEquiped) ;
		foreach (var pEquipmentAdvancedVO in pEquipmentAdvancedVOList)
		{
			pEquipmentAdvancedVO.pArticleInfo.embed_gem_info.ForEach((data.EmbedGemInfo pInfo) =>
			{
				ForgeJewelVO pForgeJewelVO = ForgeJewelConfProxy.GetInstance.GetForgeJewelVOByID(pInfo.gem_id);
				// pFuncList and pFuncParamList are parallel by index. A function matches if its
				// description id is 49, 50 or 51, if its param is 0 or -1, if paramType is 2 and
				// the param equals the unit id, or if paramType is 3 and the param equals the unit
				// type. For example, with unit id 1001, a paramType 2 function with param 1001
				// matches, but one with param 1002 does not.
				for (int i = 0; i < pForgeJewelVO.pFuncList.Count; i++)
				{
					FucDescVO pFucDescVO = FucDescConf.instance.getFucDescVOByID(pForgeJewelVO.pFuncList[i]);
					int nFuncParam = pForgeJewelVO.pFuncParamList[i];
					/*不可检测：
					 *- 兵种相克减少资源消耗【49】
					 *- 兵种相克增加出售性价比【50】
					 *- 兵种相克减少建造时间【51】
					 *强制添加
					*/
					if (pFucDescVO != null && System.Array.IndexOf(new int[] { 49, 50, 51 }, pFucDescVO.id) != -1)
					{
						// The whole jewel is added once for each matching function, so a jewel can
						// appear more than once in this list.
						pForgeJewelVOList.Add(pForgeJewelVO);
					}
					// 由于增加对所有兵造价的赋宝石的功能ID为0, funcParam为0,增加对所有建筑建设消耗的赋宝石的功能ID为无，funcParam为-1，会导致功能判断出错，因为功能ID为0和-1的不需要检测，强制添加
					else if (System.Array.IndexOf(new int[] { 0, -1 }, nFuncParam) != -1)
					{
						pForgeJewelVOList.Add(pForgeJewelVO);
					}
					else if (pFucDescVO.paramType == 2 && nFuncParam == pBattleUnitVO.id)
					{
						pForgeJewelVOList.Add(pForgeJewelVO);
					}
					else if (pFucDescVO.paramType == 3 && nFuncParam == pBattleUnitVO.type)
					{
						pForgeJewelVOList.Add(pForgeJewelVO);
					}
				}
			});
		}
		// This second pass keeps only jewels that have at least one function listed in the unit's
		// showTechFuncList, which drops matches that do not apply to this unit.
		pDataProviderList.Insert(0, pForgeJewelVOList.FindAll((ForgeJewelVO pVO) =>
		{
			foreach (int nFuncID in pVO.pFuncList)
			{
				if (pBattleUnitVO.showTechFuncList.IndexOf(nFuncID) != -1)
				{
					return true;
				}
			}
			return false;
		}));

		List<data.BufStatusInfo> pFiltBufStatusInfoList = new List<data.BufStatusInfo>();
		// Active buffs come from the login data; func_param plays the role that the jewel param
		// plays above.
		List<data.BufStatusInfo> pBufStatusInfoList = LoginService.Instance.loginInfo.home_user_data.hero_change_info.buf_list;
		pBufStatusInfoList.ForEach((data.BufStatusInfo pBufStatusInfo) =>
		{
			// Unlike the jewel pass, buffs are first restricted to functions in showTechFuncList
			// and only then put through the same four tests.
			if (pBattleUnitVO.showTechFuncList.IndexOf(pBufStatusInfo.func) != -1)
			{
				FucDescVO pFucDescVO = FucDescConf.instance.getFucDescVOByID(pBufStatusInfo.func);
				int nFuncParam = pBufStatusInfo.func_param;
				/*不可检测：
				 *- 兵种相克减少资源消耗【49】
				 *- 兵种相克增加出售性价比【50】
				 *- 兵种相克减少建造时间【51】
				 *强制添加
				*/
				if (System.Array.IndexOf(new int[] { 49, 50, 51 }, pFucDescVO.id) != -1)
				{
					pFiltBufStatusInfoList.Add(pBufStatusInfo);
				}
				// 由于增加对所有兵造价的赋宝石的功能ID为0, funcParam为0,增加对所有建筑建设消耗的赋宝石的功能ID为无，funcParam为-1，会导致功能判断出错，因为功能ID为0和-1的不需要检测，强制添加
				else if (System.Array.IndexOf(new int[] { 0, -1 }, nFuncParam) != -1)
				{
					pFiltBufStatusInfoList.Add(pBufStatusInfo);
				}
				else if (pFucDescVO.paramType == 2 && nFuncParam == pBattleUnitVO.id)
				{
					pFiltBufStatusInfoList.Add(pBufStatusInfo);
				}
				else if (pFucDescVO.paramType == 3 && nFuncParam == pBattleUnitVO.type)
				{
					pFiltBufStatusInfoList.Add(pBufStatusInfo);
				}
			}
		});
		// Inserted at the front, ahead of the jewel group.
		pDataProviderList.Insert(0, pFiltBufStatusInfoList);

		List<TecAdvancedVO> pTecAdvancedVOList = new List<TecAdvancedVO>();
		// Only finished research is considered; each entry is mapped to its config record, and
		// param2 serves as the function param.
		List<data.ReaeachClassInfo> pReaeachClassInfoList = AcademyService.instance.finishedTecs;
		pReaeachClassInfoList.ForEach((data.ReaeachClassInfo pReaeachClassInfo) =>
		{
			TecAdvancedVO pTecAdvancedVO = TecConfProxy.instance.getTecAdvancedVOByID(pReaeachClassInfo.id);
			if (pBattleUnitVO.showTechFuncList.IndexOf(pTecAdvancedVO.tecFuc) != -1)
			{
				FucDescVO pFucDescVO = FucDescConf.instance.getFucDescVOByID(pTecAdvancedVO.tecFuc);
				int nFuncParam = pTecAdvancedVO.param2;
				/*不可检测：
				 *- 兵种相克减少资源消耗【49】
				 *- 兵种相克增加出售性价比【50】
				 *- 兵种相克减少建造时间【51】
				 *强制添加
				*/
				if (System.Array.IndexOf(new int[] { 49, 50, 51 }, pFucDescVO.id) != -1)
				{
					pTecAdvancedVOList.Add(pTecAdvancedVO);
				}
				// 由于增加对所有兵造价的赋宝石的功能ID为0, funcParam为0,增加对所有建筑建设消耗的赋宝石的功能ID为无，funcParam为-1，会导致功能判断出错，因为功能ID为0和-1的不需要检测，强制添加
				else if (System.Array.IndexOf(new int[] { 0, -1 }, nFuncParam) != -1)
				{
					pTecAdvancedVOList.Add(pTecAdvancedVO);
				}
				else if (pFucDescVO.paramType == 2 && nFuncParam == pBattleUnitVO.id)
				{
					pTecAdvancedVOList.Add(pTecAdvancedVO);
				}
				else if (pFucDescVO.paramType == 3 && nFuncParam == pBattleUnitVO.type)
				{
					pTecAdvancedVOList.Add(pTecAdvancedVO);
				}
			}
		});
		// Inserted at the front, so techs are the first group shown.
		pDataProviderList.Insert(0, pTecAdvancedVOList);

		m_pIconImage.sprite = TResources.loadSprite(pBattleUnitVO.icon, "png");
		m_pNameText.text = pBattleUnitVO.name;
		m_pTypePanel.SetShowType(new List<int>() { pBattleUnitVO.type });
		m_pRestraintPanel.SetShowType(pBattleUnitVO.restraintList);
		m_pRestrainedPanel.SetShowType(pBattleUnitVO.restrainedList);

		// Each label is filled from a localized format key with the unit's raw stat value.
		LM.setText(m_pAtkText, "BattleUnitAttributeView@Text_Atk", pBattleUnitVO.damage);
		LM.setText(m_pCostText, "BattleUnitAttributeView@Text_Cost", pBattleUnitVO.resourceCost);
		LM.setText(m_pDefText, "BattleUnitAttributeView@Text_Def", pBattleUnitVO.defence);
		LM.setText(m_pHPText, "BattleUnitAttributeView@Text_HP", pBattleUnitVO.hp);
		LM.setText(m_pPowerText, "BattleUnitAttributeView@Text_Power", pBattleUnitVO.power);
		LM.setText(m_pSpeedText, "BattleUnitAttributeView@Text_Speed", pBattleUnitVO.speed);
		LM.setText(m_pTransportCapacityText, "BattleUnitAttributeView@Text_TransportCapacity", pBattleUnitVO.transportCapacity);

		// The list counts as visible as soon as any group, including the building group, has at
		// least one entry.
		bool bVisible = false;
		if (pDataProviderList != null)
		{
			foreach (System.Collections.IList pGroup in pDataProviderList)
			{
				if (pGroup.Count > 0)
				{
					bVisible = true;
				}
			}
		}

		// With every group empty the list is given null and its mask is hidden, so no empty frame
		// is shown.
		m_pSimpleVList.dataProvider = bVisible ? pDataProviderList : null;
		m_pMask.SetActive(bVisible);
	}


	private void OnValueChange(int nValue)
	{
		// A selection of zero disables the button, so dismissing zero units can't be requested.
		m_pDismissButton.interactable = (nValue != 0);
	}

	public void OnCloseBtnClick()
	{
		// Closing destroys the whole view; nothing is written to the session.
		Destroy(gameObject);
	}

	public void OnDismissBtnClick()
	{
		BattleUnitVO pBattleUnitVO = BattleUnitAttributeSession.GetInstance.pBattleUnitVO;
		// The amount comes from the slider, which was bounded by the count shown in RefreshView.
		int nNum = m_pSliderInputBindUtil.nSelectValue;
		// The contexts map as they do in RefreshView: factory and defence build dismiss units,
		// while repair center and defence repair destroy them.
		switch (BattleUnitAttributeSession.GetInstance.nType)
		{
			case BattleUnitAttributeSessionType.MILITARY_FACTORIES:
				MilitaryTroopService.GetInstance.DismissUnit(pBattleUnitVO, nNum);
				break;
			case BattleUnitAttributeSessionType.REPAIR_CENTER:
				MilitaryTroopService.GetInstance.DestroyUnit(pBattleUnitVO, nNum);
				break;
			case BattleUnitAttributeSessionType.DEFENCE_SYSTEM_BUILD:
				DefenceSystemService.GetInstance.DismissUnit(pBattleUnitVO, nNum);
				break;
			case BattleUnitAttributeSessionType.DEFENCE_SYSTEM_REPAIR:
				DefenceSystemService.GetInstance.DestroyUnit(pBattleUnitVO, nNum);
				break;
		}
		// The panel closes after any action; the called service is responsible for any refresh
		// that follows.
		Destroy(gameObject);
	}
}
