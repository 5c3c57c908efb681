/*
 * List render whose click toggles its data in ForgeCoreEquipSession: RemovePart when already
 * chosen, Add otherwise, then refreshView.
 */
using UnityEngine;
using UnityEngine.UI;

public class ForgeCoreEquipRender1 : ForgeBaseRender
{
	public ForgeCoreEquipRender1()
	{}
	
	override protected bool IsChosen()
	{
		return ForgeCoreEquipSession.GetInstance.IsChosen(data);
	}
	
	override public void onClickRender()
	{
		if (IsChosen()) 
		{
			ForgeCoreEquipSession.GetInstance.RemovePart(data);
		}
		else 
		{
			ForgeCoreEquipSession.GetInstance.Add(data);
		}
		refreshView();
	}
}
