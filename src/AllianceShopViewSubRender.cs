/*
 * A list cell for one AllianceShopItemVO. It shows the icon, name and price, and for items that
 * are not type 0 it also shows the current store count from AllianceShopService. Clicking the cell
 * opens AllianceShopSelectView for that item. The count is read only when data is set, so it
 * changes only when the parent list supplies data again.
 */
using UnityEngine;
using UnityEngine.UI;

/*
* @Description: 同盟商店子节点
*/
public class AllianceShopViewSubRender : ARender {

	#region UI
	/// <summary>
	/// 图标
	/// </summary>
    private Image m_pIcon;

    /// <summary>
    /// 数量图标
    /// </summary>
    private Image m_pNumImage;


    /// <summary>
    /// 名称
    /// </summary>
    private Text m_pNameText;

    /// <summary>
    /// 数量
    /// </summary>
    private Text m_pNumText;

    /// <summary>
    /// 花费
    /// </summary>
    private Text m_pPriceText;
    #endregion
		
	#region SELF
    /// <summary>
    /// 初始化
    /// </summary>
    void Awake()
    {
        m_pIcon = transform.Find("Image_Icon").GetComponent<Image>();
        m_pNameText = transform.Find("Text").GetComponent<Text>();
        m_pNumImage = transform.Find("Panel_Num/Image").GetComponent<Image>();
        m_pNumText = transform.Find("Panel_Num/Text").GetComponent<Text>();
        m_pPriceText = transform.Find("Panel_Price/Text").GetComponent<Text>();

    }

	#region override

    /// <summary>
    /// 设置数据
    /// </summary>
    override protected void onSetData ()
	{
		refreshView ();
		_needRefreshView = false;

	}

	/// <summary>
	/// 刷新视图
	/// </summary>
	override protected void refreshView ()
	{
        AllianceShopItemVO pAllianceShopItemVO = data as AllianceShopItemVO;
        m_pIcon.sprite = TResources.loadSprite(pAllianceShopItemVO.pItemVO.strIcon);
        m_pNameText.text = pAllianceShopItemVO.pItemVO.strName;


        m_pPriceText.text = pAllianceShopItemVO.nPrice.ToString("N0");



        // Type 0 items show a fixed image in place of a count. This matches the select view, which
        // does not cap type 0 items by stock.
        if (pAllianceShopItemVO.nType == 0)
        {
            m_pNumText.gameObject.SetActive(false);
            m_pNumImage.gameObject.SetActive(true);
        }
        else
        {
            m_pNumText.gameObject.SetActive(true);
            m_pNumImage.gameObject.SetActive(false);
            m_pNumText.text = AllianceShopService.GetInstance.GetAllianceShopItemCountByID(pAllianceShopItemVO.nProductID).ToString();
        }
    }

    /// <summary>
    /// 点击事件
    /// </summary>
    override public void onClickRender()
    {

        // The popup is created and given the item in one step, and it draws itself on its next
        // Update.
        AllianceShopSelectView.Create().InitView(data as AllianceShopItemVO);
    }

    #endregion
	#endregion
}
