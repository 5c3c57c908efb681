/*
 * Renders one row of the quick-buy list, whose data may be a shop item, an owned pack item or the
 * current progress. refreshView fills in the texts and icon and stores the matching button action
 * in hBtnAction. OnBtnClick runs that action, first letting BuffService show an alert for buff
 * items. Shop rows buy through BuyAndUseCommand or use the item directly through
 * HandleUseItemCommand. Progress rows request a free speed-up while a coroutine refreshes their
 * countdown every second. The QuickBuySession progress decides use-after-buy and tells the use
 * commands which progress the item applies to.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using data;

/// <summary>
/// QuickBuy 购买项
/// </summary>
public class QuickBuyItemRender : ARender
{
	/// <summary>
	/// The button's action, chosen by refreshView; it stays null until data has been set.
	/// </summary>
	private System.Action hBtnAction = null;
	private Button m_pButton;
	private Coroutine m_pCoroutine = null;
	private GameObject m_pPricePanel;

	private Image m_pIconImage;
	private Text m_pBtnText;
	private Text m_pDescText;
	private Text m_pNameText;
	private Text m_pNumText;
	private Text m_pPriceText;

	void Awake()
	{
		this.m_pBtnText = this.GetTText("Button/Text");
		this.m_pButton = this.GetTButton("Button");
		this.m_pDescText = this.GetTText("Text_Desc");
		this.m_pIconImage = this.GetTImage("Panel_1/Image_Icon");
		this.m_pNameText = this.GetTText("Panel_2/Text_Name");
		this.m_pNumText = this.GetTText("Panel_1/Text_HasNum");
		this.m_pPricePanel = this.GetTGameObject("Button/Panel");
		this.m_pPriceText = this.GetTText("Button/Panel/Text");
	}

	/// <summary>
	/// Decides whether a shop item should be used right after purchase. With a session progress,
	/// only items whose function equals the configured time_reduce or march_speedup value, or is 58
	/// or 26, qualify. Without a progress, the gem-removal function qualifies, as does any function
	/// listed in buff_item_func; otherwise the item's own bInventoryUse flag decides. Data that is
	/// not a shop item gives false.
	/// </summary>
	private bool m_bInventoryUse
	{
		get
		{
			if (this.data is ShopItemVO)
			{
				ShopItemVO shopItemVO = this.data as ShopItemVO;

				if (TInstance<QuickBuySession>.GetInstance.pProgressInfo != null)
				{
					if (shopItemVO.pItemVO.nItemFunc == ParamConfProxy.instance.GetIntParam("time_reduce") ||
						shopItemVO.pItemVO.nItemFunc == ParamConfProxy.instance.GetIntParam("march_speedup") ||
						shopItemVO.pItemVO.nItemFunc == 58 || shopItemVO.pItemVO.nItemFunc == 26)
					{
						return true;
					}
					return false;
				}
				else if (shopItemVO.pItemVO.nItemFunc == ParamConfProxy.instance.GetIntParam("removegem_itemfunc"))
				{
					return true;
				}
				else if (SplitToList.Split<int>(ParamConfProxy.instance.getParam("buff_item_func"), '|').IndexOf(shopItemVO.pItemVO.nItemFunc) != -1)
				{
					return true;
				}
				else
				{
					return (this.data as ShopItemVO).pItemVO.bInventoryUse;
				}
			}
			return false;
		}
	}

	protected override void onSetData()
	{
		this.refreshView();
		this._needRefreshView = false;
	}

	protected override void refreshView()
	{
		if (this.data is ShopItemVO)
		{
			ShopItemVO shopItemVO = this.data as ShopItemVO;

			int userItemCountByID = PackService.GetInstance.GetUserItemCountByID(shopItemVO.pItemVO.nID);
            this.m_pNumText.gameObject.SetActive(true);
			LM.setText(this.m_pNumText, "com@ownNumber", userItemCountByID);
			this.m_pDescText.text = shopItemVO.pItemVO.strDesc;
			this.m_pIconImage.sprite = TResources.loadSprite(shopItemVO.pItemVO.strIcon, "png");
			this.m_pNameText.text = shopItemVO.pItemVO.strName;
			this.m_pPriceText.text = shopItemVO.nPrice.ToString();
			this.m_pButton.interactable = true;
			// If at least one is owned, a use-after-buy item is offered for use now and any other
			// item for a plain buy. If none is owned, the row always buys, and the label says
			// buy-and-use when the item will be used after purchase.
			if (userItemCountByID > 0)
			{
				if (this.m_bInventoryUse)
				{
					this.m_pPricePanel.SetActive(false);
					LM.setText(this.m_pBtnText, "com@use");
					this.hBtnAction = this.OnUseAction;
				}
				else
				{
					this.m_pPricePanel.SetActive(true);
					LM.setText(this.m_pBtnText, "com@Buy");
					this.hBtnAction = this.OnBuyAction;
				}
			}
			else
			{
				this.m_pPricePanel.SetActive(true);
				this.m_pBtnText.text = (!this.m_bInventoryUse)
										 ? LM.getText("com@Buy")
										 : LM.getText("com@buyAndUse");
                this.hBtnAction = this.OnBuyAction;
			}

		}
		else if (this.data is PackItemVO)
		{
			PackItemVO packItemVO = this.data as PackItemVO;

			int userItemCountByID2 = TInstanceWithEventDispatcher<PackService>.GetInstance.GetUserItemCountByID(packItemVO.pItemVO.nID);
			if (userItemCountByID2 > 0)
			{
                this.m_pNumText.gameObject.SetActive(true);
				LM.setText(this.m_pNumText, "com@ownNumber", userItemCountByID2);
				this.m_pDescText.text = packItemVO.pItemVO.strDesc;
				this.m_pIconImage.sprite = TResources.loadSprite(packItemVO.pItemVO.strIcon, "png");
				this.m_pNameText.text = packItemVO.pItemVO.strName;
				this.m_pPriceText.text = string.Empty;
				this.m_pButton.interactable = true;
				this.m_pPricePanel.SetActive(false);
				LM.setText(this.m_pBtnText, "com@use");
				this.hBtnAction = this.OnUseAction;
			}
			else
			{
				// A pack row with nothing left destroys its own GameObject rather than show an
				// empty entry.
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}
		else if (this.data is ProgressInfo)
		{
			LM.setText(this.m_pBtnText, "com@acc");
			LM.setText(this.m_pNameText, "com@freeacc");
		    this.m_pNumText.gameObject.SetActive(false);
			this.m_pPricePanel.SetActive(false);
			this.m_pIconImage.sprite = TResources.loadSprite("icon/item/0", "png");
			this.hBtnAction = this.OnAccelerateFreeAction;

			// Stops any earlier countdown so that setting data again never leaves two coroutines
			// updating one row.
			if (this.m_pCoroutine != null)
				this.StopCoroutine(this.m_pCoroutine);
			this.m_pCoroutine = StartCoroutine(SetProgressPercent());
		}
	}
	
	private IEnumerator SetProgressPercent()
	{
		while (true)
		{
			OnUpdateProgress();
			yield return new WaitForSeconds(1f);
		}
	}

	private void OnUpdateProgress()
	{
		ProgressInfo progressInfo = this.data as ProgressInfo;
		// Ends the countdown once the row's data is no longer a progress.
		if (progressInfo == null)
		{
			if (this.m_pCoroutine != null)
				StopCoroutine(this.m_pCoroutine);
			return;
		}
		bool isFree = ProgressUpdateManager.getIsFree(progressInfo);
		int leftTime = ProgressUpdateManager.getLeftTime(progressInfo);
		// Time remaining until the speed-up becomes free; for example, 400 left with a free time
		// of 300 gives 100.
		int num = leftTime - ProgressUpdateManager.GetFreeTime();
		if (isFree)
		{
			LM.setText(this.m_pDescText, "com@buildingfreeaccavailable");
		}
		else
		{
			LM.setText(this.m_pDescText, "com@buildingfreeacc", DateUtil.getTimeStr(num));
		}
		this.m_pButton.interactable = isFree;
	}

	public void OnBtnClick()
	{
		if (this.data is ShopItemVO)
		{
			ShopItemVO shopItemVO = this.data as ShopItemVO;


			// For buff items, BuffService may show an alert that receives hBtnAction. When the
			// call returns true, the action is left to that alert and is not run here.
			if (SplitToList.Split<int>(ParamConfProxy.instance.getParam("buff_item_func"), '|').IndexOf(shopItemVO.pItemVO.nItemFunc) != -1)
			{
				if (BuffService.GetInstance.ShowBuffAlert(shopItemVO.pItemVO, this.hBtnAction))
				{
					return;
				}
			}
		}
		if (this.hBtnAction != null)
		{
			this.hBtnAction.Invoke();
		}
	}

	private void OnBuyAction()
	{

		BuyAndUseData data1 = new BuyAndUseData();
		data1.pShopItemVO = this.data as ShopItemVO;
		data1.bInventoryUse = m_bInventoryUse;
		// The row's root object is passed on as the caller view for the cash check and for the
		// later use.
		data1.pGameObject = this.transform.root.gameObject;
		BuyAndUseCommand command = new BuyAndUseCommand();
		// The serial from Excute is zero when the cash check fails or the data is wrong.
		ButtonLoading.show(command.Excute(data1), this.m_pButton);
		
	}

	private void OnUseAction()
	{
		if (this.data is ShopItemVO)
		{
			this.UseItem((this.data as ShopItemVO).pItemVO);
		}
		else if (this.data is PackItemVO)
		{
			this.UseItem((this.data as PackItemVO).pItemVO);
		}
	}

	private void UseItem(ItemVO pItemVO)
	{
		UseItemData data1 = new UseItemData();
		data1.pItemVO = pItemVO;
		data1.pPreView = this.transform.root.gameObject;
		data1.pProgressInfo = TInstance<QuickBuySession>.GetInstance.pProgressInfo;
		HandleUseItemCommand command = new HandleUseItemCommand();
		uint serial =  command.Excute(data1);
		// A zero serial gives the button a DisableButton component instead of a loading state.
		if (serial != 0)
		{
			ButtonLoading.show(serial, this.m_pButton);
		}
		else {
			m_pButton.gameObject.AddComponent<DisableButton>();
		}
	}

	private void OnAccelerateFreeAction()
	{
		// The speed-up targets the session's progress instance and passes 0 as the second
		// argument.
		uint serial = ProgressService.instance.reqSpeedUp(TInstance<QuickBuySession>.GetInstance.pProgressInfo.progress_inst, 0);
		ButtonLoading.show(serial, this.m_pButton);
	}
}
