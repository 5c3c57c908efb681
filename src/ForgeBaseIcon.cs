/*
 * Shows an item's icon and level badge and reports clicks to listeners. refreshView accepts plain
 * forge VOs, their Advanced wrappers (unwrapped to the inner VO), equipment, or a ForgeItemInfo
 * whose item_type 1 to 4 chooses the config proxy that looks up item_id. Clicks are debounced:
 * onClickRender schedules SendMsg after 0.015 seconds and cancels any pending call, so several
 * clicks inside that window raise OnRenderClick only once, with the data current at that moment.
 */
using data;
using UnityEngine;
using UnityEngine.UI;

public class ForgeBaseIcon : ARender
{
	public delegate void OnRenderClickDelegate(object pData);

	protected UnityEngine.UI.Image m_pIconImage;

	protected UnityEngine.UI.Image m_pLevelImage;

	/// <summary>
	/// When false, refreshView hides the level badge, but the badge sprite is still assigned.
	/// </summary>
	public bool bIsShowLevel = true;

	private OnRenderClickDelegate m_pOnRenderClick;

	/// <summary>
	/// The custom accessors combine or remove the handler in a compare-and-swap loop.
	/// CompareExchange writes the new delegate only if the field still holds the value that was
	/// read; otherwise the loop retries with the newer value, so concurrent subscribes or
	/// unsubscribes are not lost.
	/// </summary>
	public event OnRenderClickDelegate OnRenderClick
	{
		add
		{
			OnRenderClickDelegate onRenderClickDelegate = this.m_pOnRenderClick;
			OnRenderClickDelegate onRenderClickDelegate2;
			do
			{
				onRenderClickDelegate2 = onRenderClickDelegate;
				onRenderClickDelegate = System.Threading.Interlocked.CompareExchange(ref this.m_pOnRenderClick, (OnRenderClickDelegate)System.Delegate.Combine(onRenderClickDelegate2, value), onRenderClickDelegate);
			}
			while (onRenderClickDelegate != onRenderClickDelegate2);
		}
		remove
		{
			OnRenderClickDelegate onRenderClickDelegate = this.m_pOnRenderClick;
			OnRenderClickDelegate onRenderClickDelegate2;
			do
			{
				onRenderClickDelegate2 = onRenderClickDelegate;
				onRenderClickDelegate = System.Threading.Interlocked.CompareExchange(ref this.m_pOnRenderClick, (OnRenderClickDelegate)System.Delegate.Remove(onRenderClickDelegate2, value), onRenderClickDelegate);
			}
			while (onRenderClickDelegate != onRenderClickDelegate2);
		}
	}

	/// <summary>
	/// Image_Icon and Image_Level must exist under this transform, or the chained GetComponent call
	/// fails on the null that Find returns.
	/// </summary>
	private void Awake()
	{
		m_pIconImage = base.transform.Find("Image_Icon").GetComponent<UnityEngine.UI.Image>();
		m_pLevelImage = base.transform.Find("Image_Level").GetComponent<UnityEngine.UI.Image>();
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
		else if (this.data is EquipmentVO)
		{
			SetForgeVO(this.data as EquipmentVO);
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
		else if (this.data is EquipmentAdvancedVO)
		{
			SetForgeVO((this.data as EquipmentAdvancedVO).pEquipmentVO);
		}
		else if (this.data is ForgeItemInfo)
		{
			ForgeItemInfo form_info = this.data as ForgeItemInfo;
			// An item_type outside 1 to 4 assigns no sprites, so the icon keeps the previous
			// item's images.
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
		// This runs for every data type, including types that matched no branch.
		m_pLevelImage.gameObject.SetActive(bIsShowLevel);
	}

	private void SetForgeVO(ForgeCoreVO pForgeCoreVO)
	{
		m_pIconImage.sprite = TResources.loadSprite(pForgeCoreVO.strIcon, "png");
		m_pLevelImage.sprite = TResources.loadSprite(pForgeCoreVO.strLevelIcon, "png");
	}

	private void SetForgeVO(ForgePartVO pForgePartVO)
	{
		m_pIconImage.sprite = TResources.loadSprite(pForgePartVO.strIcon, "png");
		m_pLevelImage.sprite = TResources.loadSprite(pForgePartVO.strLevelIcon, "png");
	}

	private void SetForgeVO(ForgeJewelVO pForgeJewelVO)
	{
		m_pIconImage.sprite = TResources.loadSprite(pForgeJewelVO.strIcon, "png");
		m_pLevelImage.sprite = TResources.loadSprite(pForgeJewelVO.strLevelIcon, "png");
	}

	private void SetForgeVO(ForgeMaterialVO pForgeMaterialVO)
	{
		m_pIconImage.sprite = TResources.loadSprite(pForgeMaterialVO.strIcon, "png");
		m_pLevelImage.sprite = TResources.loadSprite(pForgeMaterialVO.strLevelIcon, "png");
	}

	private void SetForgeVO(EquipmentVO pEquipmentVO)
	{
		m_pIconImage.sprite = TResources.loadSprite(pEquipmentVO.strIcon, "png");
		m_pLevelImage.sprite = TResources.loadSprite(pEquipmentVO.strLevelIcon, "png");
	}

	public override void onClickRender()
	{
		// Restarting the timer means only the last click in a burst is delivered.
		if (IsInvoking("SendMsg"))
		{
			CancelInvoke("SendMsg");
		}
		Invoke("SendMsg", 0.015f);
	}

	private void SendMsg()
	{
		// data is read here, after the delay, not at click time.
		if (m_pOnRenderClick != null)
		{
			m_pOnRenderClick(data);
		}
	}
}
