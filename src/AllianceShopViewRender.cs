/*
 * A list row for one shop section. Its data is a List of AllianceShopItemVO. The row takes its
 * title from the first item's type and feeds all the items into its own nested SimpleVList.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/*
* @Description: 同盟商店父节点
*/
public class AllianceShopViewRender : ARender {

	#region Function

	#endregion

	#region UI
    /// <summary>
    /// 标题
    /// </summary>
    private Text m_pTitleText;

    /// <summary>
    /// 列表
    /// </summary>
    private SimpleVList m_pSimpleVList;
	#endregion
		
	#region SELF

    /// <summary>
    /// 初始化
    /// </summary>
    void Awake()
    {
        m_pTitleText = transform.Find("Panel_Title/Text_Title").GetComponent<Text>();
        m_pSimpleVList = transform.GetComponent<SimpleVList>();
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
        List<AllianceShopItemVO> pDataList = data as List<AllianceShopItemVO>;
        if (pDataList != null && pDataList.Count > 0)
        {
            AllianceShopItemVO pAllianceShopItemVO = pDataList[0];
            // Only the first item decides the title: type 0 gives the resource title, and any
            // other type gives the other title.
            if (pAllianceShopItemVO.nType == 0)
            {
                LM.setText(m_pTitleText,"com@AllianceShopTypeRes");
            }
            else
            {
                LM.setText(m_pTitleText, "com@AllianceShopTypeOther");
            }


            m_pSimpleVList.dataProvider = DataProviderUtil.getDataProvier(pDataList);
        }
        else
        {
            // An empty or non-list data value destroys the whole row. A store with no stocked
            // items therefore shows no second section.
            GameObject.Destroy(this.gameObject);
        }
	}
	#endregion

	#endregion
}
