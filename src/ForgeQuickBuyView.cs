/*
 * Quick-buy popup listing shop items for one function ID. InitView stores the ID, links the
 * previous view, sets the texts and marks the list dirty. Pack changes from PackService also mark
 * it dirty. Update rebuilds at most once per frame while the flag is set, so several changes in
 * one frame cost a single rebuild. The listener added in Awake is removed in OnDestroy.
 */
using System.Collections.Generic;
using data;
using UnityEngine;
using UnityEngine.UI;

public class ForgeQuickBuyView : MonoBehaviour
{
	private QuickBuyItemVList m_pVList;

	private UnityEngine.UI.Text m_pNoticeText;

	private UnityEngine.UI.Text m_pTitleText;

	private bool m_bInvalidate;

	private int m_nFuncID;

	public static ForgeQuickBuyView Create()
	{
		GameObject original = Resources.Load<GameObject>("ui/forge/base/ForgeQuickBuyView");
		GameObject gameObject = Object.Instantiate(original) as GameObject;
		ForgeQuickBuyView component = gameObject.GetComponent<ForgeQuickBuyView>();
		return component;
	}

	public void InitView(GameObject pPreView = null, int nFuncID = 52, string strTitle = "com@QuickBuy", string strNotice = "ForgeQuickBuyView@Notice")
	{
		m_nFuncID = nFuncID;
		base.transform.GetComponent<PreView>().preView = pPreView;
		LM.setText(m_pTitleText, strTitle);
		LM.setText(m_pNoticeText, strNotice);
		m_bInvalidate = true;
	}

	private void Awake()
	{
		m_pNoticeText = base.transform.Find("LayOut/Panel_Info/Text_Notice").GetComponent<UnityEngine.UI.Text>();
		m_pTitleText = base.transform.Find("ViewTopUI/nameTxt").GetComponent<UnityEngine.UI.Text>();
		m_pVList = base.transform.Find("LayOut/Mask/List").GetComponent<QuickBuyItemVList>();
		// The subscription is made in Awake, before any InitView call, so pack changes are tracked
		// from creation on.
		TInstanceWithEventDispatcher<PackService>.GetInstance.AddEventListener("ON_USER_PACK_CHANGE", OnPackChange);
	}

	private void OnPackChange(TEvent pEvent)
	{
		m_bInvalidate = true;
	}

	private void Update()
	{
		if (m_bInvalidate)
		{
			OnRefreshView();
		}
	}

	private void OnRefreshView()
	{
		// The flag is cleared before rebuilding, so a change raised during the rebuild still
		// schedules another pass.
		m_bInvalidate = false;
		List<object> list = new List<object>();
		// When the ID equals the equip_eventt_chest_func parameter, the list shows that function's
		// items followed by the equip_coreandpart_chest_func items. Any other ID shows only its
		// own items.
		if (m_nFuncID == ParamConfProxy.instance.GetIntParam("equip_eventt_chest_func"))
		{
			list.AddRange(DataProviderUtil.getDataProvier(ShopConfProxy.GetInstance.GetQuickBuyItemVOByFuncID(ParamConfProxy.instance.GetIntParam("equip_eventt_chest_func"))));
			list.AddRange(DataProviderUtil.getDataProvier(ShopConfProxy.GetInstance.GetQuickBuyItemVOByFuncID(ParamConfProxy.instance.GetIntParam("equip_coreandpart_chest_func"))));
		}
		else
		{
			list = DataProviderUtil.getDataProvier(ShopConfProxy.GetInstance.GetQuickBuyItemVOByFuncID(m_nFuncID));
		}
		m_pVList.dataProvider = list;
	}

	private void OnDestroy()
	{
		TInstanceWithEventDispatcher<PackService>.GetInstance.RemoveEventListener("ON_USER_PACK_CHANGE", OnPackChange);
	}
}
