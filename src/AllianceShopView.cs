/*
 * The main alliance shop window. It shows the player's alliance points and a two-section list: the
 * type 0 catalogue items, followed by the items currently stocked in the alliance store. InitView
 * and each ON_ITEM_CHANGE event mark the window dirty, and Update rebuilds it once per dirty flag.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/*
* @Description: 同盟商店界面
*/
public class AllianceShopView : MonoBehaviour {

	#region Function

	#endregion

	#region UI
	/// <summary>
	/// 文本
	/// </summary>
    private Text m_pPointValue;

    /// <summary>
    /// 列表
    /// </summary>
    private SimpleVList m_pSimpleVList;
    #endregion

	#region SELF
    /// <summary>
    /// 刷新界面用
    /// </summary>
    private bool m_bInvalidate = false;

	/// <summary>
	/// 创建同盟商店界面
	/// </summary>
	public static AllianceShopView Create()
	{
		GameObject pResource = Resources.Load<GameObject >("ui/alliance/allianceshop/AllianceShopView");
		GameObject go = Instantiate (pResource) as GameObject;
		AllianceShopView view = go.GetComponent<AllianceShopView> ();

		return view;
	}

	/// <summary>
	/// 初始化界面
	/// </summary>
	public void InitView(GameObject pPreView = null)
	{
		// A PreView component is required on the same object. pPreView is handed to it and may be
		// null.
		transform.GetComponent<PreView>().preView = pPreView;
        m_bInvalidate = true;
	}

	/// <summary>
	/// 初始化
	/// </summary>
	void Awake()
	{
        m_pPointValue = transform.Find("Panel/Panel_Point/Text").GetComponent<Text>();
        m_pSimpleVList = transform.Find("Panel/Mask/List").GetComponent<SimpleVList>();

        AllianceShopService.GetInstance.AddEventListener(AllianceShopService.ON_ITEM_CHANGE, OnItemChange);
    }



    private void OnItemChange(TEvent pEvent)
    {
        m_bInvalidate = true;
    }

    /// <summary>
    /// 更新
    /// </summary>
    void Update ()
	{
        if (m_bInvalidate)
        {
            RefreshView();
        }

	}

    /// <summary>
    /// 刷新界面
    /// </summary>
    private void RefreshView()
    {
        m_bInvalidate = false;

        m_pPointValue.text = AllianceMemberService.GetInstance.GetMyAlliancePoint().ToString("N0");

        List<List<AllianceShopItemVO>> pDataList = new List<List<AllianceShopItemVO>>();

        // GetAllianceShopItemVOsByType throws if the catalogue has no type 0 rows, so the window
        // cannot draw without them. The second section comes from the store entries with a nonzero
        // count.
        pDataList.Add(AllianceShopConfProxy.GetInstance.GetAllianceShopItemVOsByType(0));
        pDataList.Add(AllianceShopService.GetInstance.GetAllianceShopItemVOsList());

        m_pSimpleVList.dataProvider = DataProviderUtil.getDataProvier(pDataList);

    }

    /// <summary>
    /// 查看更多信息
    /// </summary>
    public void OnMoreInfoBtnClick()
    {
        AllianceShopPoint1InfoView.Create();
    }

    /// <summary>
    /// 释放
    /// </summary>
    private void OnDestroy()
    {
        // The service singleton outlives this window, so the listener has to be removed when the
        // window is destroyed.
        AllianceShopService.GetInstance.RemoveEventListener(AllianceShopService.ON_ITEM_CHANGE, OnItemChange);
    }
	#endregion
}
