/*
 * Renders one item in the compose selection list on top of ForgeBaseRender. It supplies the mask
 * and chosen rules that the base refreshView reads, and keeps the choose highlight in step with
 * ComposeSession. A click passes the item to ComposeSession.Add and redraws. The session's
 * ON_SELECT_CHANGE event, subscribed in Start and removed in OnDestroy, updates only the
 * highlight, so each render follows a selection made anywhere.
 */
using UnityEngine;

public class ComposeRender : ForgeBaseRender
{
	private void Start()
	{
		ComposeSession.GetInstance.addEventListener("ON_SELECT_CHANGE", OnSelectChange);
	}

	private void OnSelectChange(TEvent pEvent)
	{
		m_pChooseImage.gameObject.SetActive(IsChosen());
	}

	protected override bool IsShowMask()
	{
		if (this.data is ForgeCoreAdvancedVO)
		{
			ForgeCoreAdvancedVO forgeCoreAdvancedVO = this.data as ForgeCoreAdvancedVO;
			// Cores and parts are masked when locked or when nComposeTargetID is 0; jewels and
			// materials only when the target ID is 0.
			return forgeCoreAdvancedVO.pForgeCoreVO.bIsLocked || forgeCoreAdvancedVO.pForgeCoreVO.nComposeTargetID == 0;
		}
		if (this.data is ForgePartAdvancedVO)
		{
			ForgePartAdvancedVO forgePartAdvancedVO = this.data as ForgePartAdvancedVO;
			return forgePartAdvancedVO.pForgePartVO.bIsLocked || forgePartAdvancedVO.pForgePartVO.nComposeTargetID == 0;
		}
		if (this.data is ForgeJewelAdvancedVO)
		{
			ForgeJewelAdvancedVO forgeJewelAdvancedVO = this.data as ForgeJewelAdvancedVO;
			return forgeJewelAdvancedVO.pForgeJewelVO.nComposeTargetID == 0;
		}
		if (this.data is ForgeMaterialAdvancedVO)
		{
			ForgeMaterialAdvancedVO forgeMaterialAdvancedVO = this.data as ForgeMaterialAdvancedVO;
			return forgeMaterialAdvancedVO.pForgeMaterialVO.nComposeTargetID == 0;
		}
		// Any other data, including null, is masked.
		return true;
	}

	protected override bool IsChosen()
	{
		return ComposeSession.GetInstance.IsChosen(data);
	}

	public override void onClickRender()
	{
		// Add runs before the redraw so that IsChosen already sees the new selection.
		ComposeSession.GetInstance.Add(data);
		base.refreshView();
	}

	private void OnDestroy()
	{
		ComposeSession.GetInstance.removeEventListener("ON_SELECT_CHANGE", OnSelectChange);
	}
}
