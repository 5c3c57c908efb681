/*
 * Info panel showing an item's icon, level badge, name and description. Setting pData marks it
 * dirty, and Update redraws on the next frame. RefreshView accepts the four forge VO types,
 * equipment, and their Advanced wrappers, unwrapping each wrapper to its inner VO. Other data
 * changes none of the content. The badge's visibility follows IsShowLevel at redraw time.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowItemInfoPanel : MonoBehaviour
{
	private UnityEngine.UI.Image m_pIconImage;

	private UnityEngine.UI.Image m_pLevelImage;

	private object m_pData;

	private UnityEngine.UI.Text m_pDescText;

	private UnityEngine.UI.Text m_pNameText;

	private bool m_bNeedRefreshView;

	/// <summary>
	/// This is read only inside RefreshView. Changing it alone does not redraw, because only the
	/// pData setter raises the dirty flag.
	/// </summary>
	public bool IsShowLevel = true;

	public object pData
	{
		get
		{
			return m_pData;
		}
		set
		{
			m_pData = value;
			m_bNeedRefreshView = true;
		}
	}

	/// <summary>
	/// All four children must exist under this transform, or the chained GetComponent call fails.
	/// </summary>
	private void Awake()
	{
		m_pIconImage = base.transform.Find("Image_Icon").GetComponent<UnityEngine.UI.Image>();
		m_pLevelImage = base.transform.Find("Image_Level").GetComponent<UnityEngine.UI.Image>();
		m_pNameText = base.transform.Find("Text_Name").GetComponent<UnityEngine.UI.Text>();
		m_pDescText = base.transform.Find("Text_Desc").GetComponent<UnityEngine.UI.Text>();
	}

	private void Update()
	{
		// Clearing the flag first lets a pData assignment made during the redraw trigger another
		// one next frame.
		if (m_bNeedRefreshView)
		{
			m_bNeedRefreshView = false;
			RefreshView();
		}
	}

	private void RefreshView()
	{
		if (m_pData is ForgeCoreVO)
		{
			SetForgeCoreVO(m_pData as ForgeCoreVO);
		}
		else if (m_pData is ForgePartVO)
		{
			SetForgePartVO(m_pData as ForgePartVO);
		}
		else if (m_pData is ForgeJewelVO)
		{
			SetForgeJewelVO(m_pData as ForgeJewelVO);
		}
		else if (m_pData is ForgeMaterialVO)
		{
			SetForgeMaterialVO(m_pData as ForgeMaterialVO);
		}
		else if (m_pData is EquipmentVO)
		{
			SetEquipmentVO(m_pData as EquipmentVO);
		}
		else if (m_pData is ForgeCoreAdvancedVO)
		{
			SetForgeCoreVO((m_pData as ForgeCoreAdvancedVO).pForgeCoreVO);
		}
		else if (m_pData is ForgePartAdvancedVO)
		{
			SetForgePartVO((m_pData as ForgePartAdvancedVO).pForgePartVO);
		}
		else if (m_pData is ForgeJewelAdvancedVO)
		{
			SetForgeJewelVO((m_pData as ForgeJewelAdvancedVO).pForgeJewelVO);
		}
		else if (m_pData is ForgeMaterialAdvancedVO)
		{
			SetForgeMaterialVO((m_pData as ForgeMaterialAdvancedVO).pForgeMaterialVO);
		}
		else if (m_pData is EquipmentAdvancedVO)
		{
			SetEquipmentVO((m_pData as EquipmentAdvancedVO).pEquipmentVO);
		}
		// This is applied even when the data matched no type, in which case the badge keeps its
		// previous sprite.
		m_pLevelImage.gameObject.SetActive(IsShowLevel);
	}

	private void SetForgeCoreVO(ForgeCoreVO pForgeCoreVO)
	{
		// Both sprites are loaded with the png type from the VO's own icon paths.
		m_pIconImage.sprite = TResources.loadSprite(pForgeCoreVO.strIcon, "png");
		m_pLevelImage.sprite = TResources.loadSprite(pForgeCoreVO.strLevelIcon, "png");
		m_pNameText.text = pForgeCoreVO.strName;
		m_pDescText.text = pForgeCoreVO.strDesc;
	}

	private void SetForgePartVO(ForgePartVO pForgePartVO)
	{
		m_pIconImage.sprite = TResources.loadSprite(pForgePartVO.strIcon, "png");
		m_pLevelImage.sprite = TResources.loadSprite(pForgePartVO.strLevelIcon, "png");
		m_pNameText.text = pForgePartVO.strName;
		m_pDescText.text = pForgePartVO.strDesc;
	}

	private void SetForgeJewelVO(ForgeJewelVO pForgeJewelVO)
	{
		m_pIconImage.sprite = TResources.loadSprite(pForgeJewelVO.strIcon, "png");
		m_pLevelImage.sprite = TResources.loadSprite(pForgeJewelVO.strLevelIcon, "png");
		m_pNameText.text = pForgeJewelVO.strName;
		m_pDescText.text = pForgeJewelVO.strDesc;
	}

	private void SetForgeMaterialVO(ForgeMaterialVO pForgeMaterialVO)
	{
		m_pIconImage.sprite = TResources.loadSprite(pForgeMaterialVO.strIcon, "png");
		m_pLevelImage.sprite = TResources.loadSprite(pForgeMaterialVO.strLevelIcon, "png");
		m_pNameText.text = pForgeMaterialVO.strName;
		m_pDescText.text = pForgeMaterialVO.strDesc;
	}

	private void SetEquipmentVO(EquipmentVO pEquipmentVO)
	{
		// Equipment fills the same four widgets as the forge types, so every handled type sets
		// icon, badge, name and description.
		m_pIconImage.sprite = TResources.loadSprite(pEquipmentVO.strIcon, "png");
		m_pLevelImage.sprite = TResources.loadSprite(pEquipmentVO.strLevelIcon, "png");
		m_pNameText.text = pEquipmentVO.strName;
		m_pDescText.text = pEquipmentVO.strDesc;
	}
}
