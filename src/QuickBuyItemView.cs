/*
 * Drives the quick-buy popup for either a missing item or a running progress, filling a
 * QuickBuyItemVList with shop offers. Changes only set m_bInvalidate, and Update redraws when it
 * is set, so several pack events in one frame lead to a single RefreshView. In progress mode the
 * current progress lives in the shared QuickBuySession and is refreshed from progress or union
 * army updates. A one-second coroutine moves the slider and closes the popup shortly after the
 * time runs out. OnDestroy clears the session progress and unsubscribes from the pack, progress
 * and mass events.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using data;

/// <summary>
/// QuickBuy 购买项
/// </summary>
public class QuickBuyItemView : MonoBehaviour
{
	private ItemVO m_pItemVO;
	private QuickBuyItemVList m_pVList;

	private Slider m_pSlider;
	private Text m_pText;

	void Awake()
	{
		this.m_pSlider = this.transform.Find("LayOut/Panel_Info/ProgressSlider").GetComponent<Slider>();
		this.m_pText = this.transform.Find("LayOut/Panel_Info/Text_Info").GetComponent<Text>();
		this.m_pVList = this.transform.Find("LayOut/Panel/Mask/List").GetComponent<QuickBuyItemVList>();

		PackService.GetInstance.AddEventListener("ON_USER_PACK_CHANGE", OnPackChange);
	}

	private bool m_bInvalidate;
	private int m_nItemRequireNum;

	private void OnPackChange(TEvent pEvent)
	{
		m_bInvalidate = true;
	}

	/// <summary>
	/// Re-reads the progress by instance id so the session holds the updated copy; if the progress
	/// no longer exists, the popup closes.
	/// </summary>
	private void OnProgressChange(TEvent pEvent)
	{
		ProgressInfo progressInfo = ProgressService.instance.getProgressInfoByInstID(TInstance<QuickBuySession>.GetInstance.pProgressInfo.progress_inst);
		if (progressInfo != null) {
			TInstance<QuickBuySession>.GetInstance.pProgressInfo = progressInfo;
			checkIsComplete();
		} else {
			Destroy(this.gameObject);
		}
	}

    /// <summary>
    /// For a union army progress, the session takes the army's current progress, or the popup
    /// closes once the army is gone.
    /// </summary>
    void onMassUpdate(TEvent pEvent) {
        UnionArmy unionArmy = MassService.instance.getUnionArmyByProgressInfo(TInstance<QuickBuySession>.GetInstance.pProgressInfo, false);
        if (unionArmy == null) Destroy(gameObject);
        else {
            ProgressInfo pProgressInfo = unionArmy.progress_info;
            TInstance<QuickBuySession>.GetInstance.pProgressInfo = pProgressInfo;
        }
    }

	/// <summary>
	/// Item mode lists offers for the item's function until the player owns nItemRequireNum of it.
	/// </summary>
	public void SetQuickBuyInfo(ItemVO pVO, int nItemRequireNum)
	{
		m_pItemVO = pVO;
		m_nItemRequireNum = nItemRequireNum;
		m_bInvalidate = true;
	}

	public void SetQuickBuyInfo(ProgressInfo pProgressInfo)
	{
		TInstance<QuickBuySession>.GetInstance.pProgressInfo = pProgressInfo;
        // Subscribes to only one update source: mass updates when the progress belongs to a union
        // army, progress updates otherwise.
        if (MassService.instance.getUnionArmyByProgressInfo(pProgressInfo, false) != null) MassService.instance.addEventListener("ON_MASS_UPDATE", onMassUpdate);
        else ProgressService.instance.addEventListener("ON_PROGRESS_UPDATE", OnProgressChange);
		StartCoroutine(SetProgressPercent());
		m_bInvalidate = true;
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
		m_bInvalidate = false;

		List<object> arr = new List<object>();
		if (TInstance<QuickBuySession>.GetInstance.pProgressInfo == null)
		{
            this.m_pSlider.gameObject.SetActive(false);
			int userItemCountByID = TInstanceWithEventDispatcher<PackService>.GetInstance.GetUserItemCountByID(m_pItemVO.nID);
			// Owning enough, for example 3 of 3 required, closes the popup.
			if (userItemCountByID >= m_nItemRequireNum) Destroy(this.gameObject);
            m_pText.text = LM.getText("com@QuickBuyNeedItem", m_pItemVO.strName, userItemCountByID, m_nItemRequireNum);
			arr = ShopConfProxy.GetInstance.GetALLQuickBuyItemVOByFuncID(m_pItemVO.nItemFunc);
		}
		else
		{
            this.m_pSlider.gameObject.SetActive(true);
			OnUpdateProgress();
			int itemFunc;
			// Non-army progress lists offers with the configured time_reduce function, and army
			// progress lists march_speedup offers.
			if (TInstance<QuickBuySession>.GetInstance.IsTimeReduce)
			{
				itemFunc = int.Parse(ParamConfProxy.instance.getParam("time_reduce"));
			}
			else
			{
				itemFunc = int.Parse(ParamConfProxy.instance.getParam("march_speedup"));
			}
			arr = ShopConfProxy.GetInstance.GetALLQuickBuyItemVOByFuncID(itemFunc);
			// Only build progress gets the free speed-up row placed first, which
			// QuickBuyItemRender draws as its progress case.
			if (TInstance<QuickBuySession>.GetInstance.pProgressInfo.type == ProgressType.BuildProgress)
			{
				arr.Insert(0, TInstance<QuickBuySession>.GetInstance.pProgressInfo);
			}
		}
		this.m_pVList.dataProvider = arr;
	}

	private void OnUpdateProgress()
	{
		float progress = ProgressUpdateManager.getProgress(TInstance<QuickBuySession>.GetInstance.pProgressInfo);
		m_pSlider.value = progress;
		m_pText.text = DateUtil.getTimeStr(ProgressUpdateManager.getLeftTime(TInstance<QuickBuySession>.GetInstance.pProgressInfo));
	}

	private IEnumerator SetProgressPercent()
	{
		while (true)
		{
			OnUpdateProgress();
			if (checkIsComplete())
			{
				Destroy(gameObject, 0.05f);
				yield break;
			}
			yield return new WaitForSeconds(1f);
		}
	}

	private bool checkIsComplete()
	{
		// A null session progress counts as not complete, so item mode is never closed from here.
		if (TInstance<QuickBuySession>.GetInstance.pProgressInfo != null && ProgressUpdateManager.getLeftTime(TInstance<QuickBuySession>.GetInstance.pProgressInfo) <= 0)
		{
			return true;
		}
		return false;
	}

	void OnDestroy()
	{
		TInstance<QuickBuySession>.GetInstance.pProgressInfo = null;
		TInstanceWithEventDispatcher<PackService>.GetInstance.RemoveEventListener("ON_USER_PACK_CHANGE", this.OnPackChange);
        ProgressService.instance.removeEventListener("ON_PROGRESS_UPDATE", OnProgressChange);
        MassService.instance.removeEventListener("ON_MASS_UPDATE", onMassUpdate);
	}
}
