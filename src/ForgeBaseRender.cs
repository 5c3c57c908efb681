/*
 * Base list cell for forge items, showing icon, level badge, level text, name, count, time marker,
 * mask and chosen highlight. refreshView picks the VO from the data's runtime type, unwraps
 * Advanced wrappers and resolves ForgeItemInfo through the config proxies by item_type. It then
 * fills count, mask and highlight from three virtual hooks that subclasses override. The base
 * hooks give no mask, no highlight, and a count read from the wrapper's info object.
 */
using data;
using UnityEngine;
using UnityEngine.UI;

public class ForgeBaseRender : ARender
{
	protected UnityEngine.UI.Image m_pChooseImage;

	protected UnityEngine.UI.Image m_pIconImage;

	protected UnityEngine.UI.Image m_pLevelImage;

	protected UnityEngine.UI.Image m_pMaskImage;

	protected UnityEngine.UI.Image m_pTimeImage;

	protected UnityEngine.UI.Text m_pLevelText;

	protected UnityEngine.UI.Text m_pNameText;

	protected UnityEngine.UI.Text m_pNumText;

	/// <summary>
	/// All eight named children must be in the prefab; a missing one makes the chained GetComponent
	/// call fail.
	/// </summary>
	private void Awake()
	{
		m_pChooseImage = base.transform.Find("Image_Choose").GetComponent<UnityEngine.UI.Image>();
		m_pIconImage = base.transform.Find("Image_Icon").GetComponent<UnityEngine.UI.Image>();
		m_pLevelImage = base.transform.Find("Image_Level").GetComponent<UnityEngine.UI.Image>();
		m_pLevelText = base.transform.Find("Panel_Level/Text_Level").GetComponent<UnityEngine.UI.Text>();
		m_pMaskImage = base.transform.Find("Image_Mask").GetComponent<UnityEngine.UI.Image>();
		m_pNameText = base.transform.Find("Panel_Name/Text_Name").GetComponent<UnityEngine.UI.Text>();
		m_pNumText = base.transform.Find("Panel_Num/Text_Num").GetComponent<UnityEngine.UI.Text>();
		m_pTimeImage = base.transform.Find("Image_Time").GetComponent<UnityEngine.UI.Image>();
	}

	/// <summary>
	/// Redraws at once when data is set and clears the inherited _needRefreshView flag.
	/// </summary>
	protected override void onSetData()
	{
		refreshView();
		_needRefreshView = false;
	}

	protected override void refreshView()
	{
		if (this.data is ForgeCoreVO)
		{
			SetForgeVO(this.data as ForgeCoreVO);
		}
		else if (this.data is ForgePartVO)
		{
			SetForgeVO(this.data as ForgePartVO);
		}
		else if (this.data is ForgeJewelVO)
		{
			SetForgeVO(this.data as ForgeJewelVO);
		}
		else if (this.data is ForgeMaterialVO)
		{
			SetForgeVO(this.data as ForgeMaterialVO);
		}
		else if (this.data is ForgeCoreAdvancedVO)
		{
			SetForgeVO((this.data as ForgeCoreAdvancedVO).pForgeCoreVO);
		}
		else if (this.data is ForgePartAdvancedVO)
		{
			SetForgeVO((this.data as ForgePartAdvancedVO).pForgePartVO);
		}
		else if (this.data is ForgeJewelAdvancedVO)
		{
			SetForgeVO((this.data as ForgeJewelAdvancedVO).pForgeJewelVO);
		}
		else if (this.data is ForgeMaterialAdvancedVO)
		{
			SetForgeVO((this.data as ForgeMaterialAdvancedVO).pForgeMaterialVO);
		}
		else if (this.data is ForgeItemInfo)
		{
			ForgeItemInfo form_info = this.data as ForgeItemInfo;
			// Each case calls its own proxy: 1 core, 2 part, 3 jewel, 4 material. Any other value
			// leaves the name, level and sprites from the previous data.
			switch (form_info.item_type)
			{
			case 1:
				SetForgeVO(ForgeCoreConfProxy.GetInstance.GetForgeCoreVOByID(form_info.item_info.item_id));
				break;
			case 2:
				SetForgeVO(ForgePartConfProxy.GetInstance.GetForgePartVOByID(form_info.item_info.item_id));
				break;
			case 3:
				SetForgeVO(ForgeJewelConfProxy.GetInstance.GetForgeJewelVOByID(form_info.item_info.item_id));
				break;
			case 4:
				SetForgeVO(ForgeMaterialConfProxy.GetInstance.GetForgeMaterialVOByID(form_info.item_info.item_id));
				break;
			}
		}
		// Plain VOs and ForgeItemInfo show 0 here, because GetNumber reads only Advanced wrappers.
		m_pNumText.text = GetNumber().ToString();
		m_pMaskImage.gameObject.SetActive(IsShowMask());
		m_pChooseImage.gameObject.SetActive(IsChosen());
	}

	private void SetForgeVO(ForgeCoreVO pForgeCoreVO)
	{
		// The level text is built from the com@buildLv key, with nLevel passed as its argument.
		LM.setText(m_pLevelText, "com@buildLv", pForgeCoreVO.nLevel);
		m_pIconImage.sprite = TResources.loadSprite(pForgeCoreVO.strIcon, "png");
		m_pLevelImage.sprite = TResources.loadSprite(pForgeCoreVO.strLevelIcon, "png");
		m_pNameText.text = pForgeCoreVO.strName;
		// The time marker shows whenever nDuration is non-zero. Only cores and parts check this;
		// jewels and materials always hide it.
		m_pTimeImage.gameObject.SetActive(pForgeCoreVO.nDuration != 0);
	}

	private void SetForgeVO(ForgePartVO pForgePartVO)
	{
		LM.setText(m_pLevelText, "com@buildLv", pForgePartVO.nLevel);
		m_pIconImage.sprite = TResources.loadSprite(pForgePartVO.strIcon, "png");
		m_pLevelImage.sprite = TResources.loadSprite(pForgePartVO.strLevelIcon, "png");
		m_pNameText.text = pForgePartVO.strName;
		m_pTimeImage.gameObject.SetActive(pForgePartVO.nDuration != 0);
	}

	private void SetForgeVO(ForgeJewelVO pForgeJewelVO)
	{
		LM.setText(m_pLevelText, "com@buildLv", pForgeJewelVO.nLevel);
		m_pIconImage.sprite = TResources.loadSprite(pForgeJewelVO.strIcon, "png");
		m_pLevelImage.sprite = TResources.loadSprite(pForgeJewelVO.strLevelIcon, "png");
		m_pNameText.text = pForgeJewelVO.strName;
		m_pTimeImage.gameObject.SetActive(value: false);
	}

	private void SetForgeVO(ForgeMaterialVO pForgeMaterialVO)
	{
		LM.setText(m_pLevelText, "com@buildLv", pForgeMaterialVO.nLevel);
		m_pIconImage.sprite = TResources.loadSprite(pForgeMaterialVO.strIcon, "png");
		m_pLevelImage.sprite = TResources.loadSprite(pForgeMaterialVO.strLevelIcon, "png");
		m_pNameText.text = pForgeMaterialVO.strName;
		m_pTimeImage.gameObject.SetActive(value: false);
	}

	/// <summary>
	/// Mask and chosen hooks return false here, so a plain ForgeBaseRender shows neither.
	/// </summary>
	protected virtual bool IsShowMask()
	{
		return false;
	}

	protected virtual bool IsChosen()
	{
		return false;
	}

	/// <summary>
	/// Each wrapper keeps its count in a different info object: cp_num for cores, sp_num for parts,
	/// and gm_num for both jewels and materials. Any other data yields 0.
	/// </summary>
	protected virtual int GetNumber()
	{
		int result = 0;
		if (this.data is ForgeCoreAdvancedVO)
		{
			result = (this.data as ForgeCoreAdvancedVO).pCorePartsInfo.cp_num;
		}
		else if (this.data is ForgePartAdvancedVO)
		{
			result = (this.data as ForgePartAdvancedVO).pSparePartsInfo.sp_num;
		}
		else if (this.data is ForgeJewelAdvancedVO)
		{
			result = (this.data as ForgeJewelAdvancedVO).pGemOrMaterialInfo.gm_num;
		}
		else if (this.data is ForgeMaterialAdvancedVO)
		{
			result = (this.data as ForgeMaterialAdvancedVO).pGemOrMaterialInfo.gm_num;
		}
		return result;
	}
}
