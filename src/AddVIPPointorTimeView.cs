/*
 * Builds a list of quick-buy shop items for one function ID and keeps that list current. create()
 * instantiates the prefab, and initView() stores the previous view and sets funcID. Each funcID
 * change, and each successful VIP info response, schedules one refreshView() after a short delay.
 * Start() picks the title text by comparing funcID with two configured item IDs, then subscribes
 * to the VIP event, which OnDestroy() unsubscribes.
 */
using UnityEngine;

public class AddVIPPointorTimeView : MonoBehaviour
{
    #region public

    public static AddVIPPointorTimeView create()
    {
        GameObject asset = (GameObject)UnityEngine.Resources.Load("ui/vip/AddVIPPointorTimeView");
        GameObject go = (GameObject)UnityEngine.Object.Instantiate(asset);

        return go.GetComponent<AddVIPPointorTimeView>(); ;
    }
    public void initView(int funcid, GameObject preView)
    {
		this.GetComponent<PreView> ().preView = preView;
        funcID = funcid;
    }

    #endregion

    #region private

    #region data

    // 要添加的功能ID
    private int _funcID;
    public int funcID
    {
        get
        {
            return _funcID;
        }
        set
        {
			_funcID = value;

			// Cancelling first collapses several sets within the delay into a single refresh that
			// uses the latest funcID.
			this.CancelInvoke("refreshView");
			this.Invoke ("refreshView", 0.015f);
        }
    }

    #endregion

	#region engine

	void Start()
	{
        // If funcID matches neither configured parameter, the title text keeps whatever the prefab
        // has.
        if (funcID == ParamConfProxy.instance.GetIntParam("vip_point_item"))
            LM.setText(this.GetTText("ViewTopUI/nameTxt"), "com@addvippoint");
        else if (funcID == ParamConfProxy.instance.GetIntParam("vip_time_item"))
            LM.setText(this.GetTText("ViewTopUI/nameTxt"), "com@addvipTime");

        TInstanceWithEventDispatcher<VIPService>.GetInstance.AddEventListener("RSP_VIP_INFO_SUCCESS", rspVIPInfoSuccess);
	}

    #endregion

    #region refresh

    /// <summary>
    /// 刷新
    /// </summary>
    private void refreshView()
    {
        SimpleVList _simpleList = this.transform.Find("mask/lsit").GetComponent<SimpleVList>();

        System.Collections.Generic.List<ShopItemVO> list = ShopConfProxy.GetInstance.GetQuickBuyItemVOByFuncID(funcID);

        _simpleList.dataProvider = DataProviderUtil.getDataProvier(list);
    }

    #endregion
	private void rspVIPInfoSuccess(TEvent e)
	{
		this.CancelInvoke("refreshView");
		this.Invoke ("refreshView", 0.015f);
	}

	void OnDestroy()
	{
		TInstanceWithEventDispatcher<VIPService>.GetInstance.RemoveEventListener("RSP_VIP_INFO_SUCCESS", rspVIPInfoSuccess);
	}

	#endregion
}
