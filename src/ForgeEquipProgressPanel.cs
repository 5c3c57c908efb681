/*
 * Progress bar for an equipment item being forged. Its text lines are the localized Forging label,
 * followed by the item's name when the login data holds a forging_art. Accelerate goes through
 * HandleForgeAccCommand and cancel through ForgeService.
 */
using System.Collections.Generic;
using data;

public class ForgeEquipProgressPanel : ProgressPanel
{
	protected override List<string> GetText(ProgressInfo pProgressInfo)
	{
		List<string> list = new List<string>();
		list.Add(LM.getText("com@Forging"));
		if (LoginService.Instance.loginInfo.home_user_data.forge_info.forging_art != null)
		{
			EquipmentAdvancedVO equipmentAdvancedVO = new EquipmentAdvancedVO(LoginService.Instance.loginInfo.home_user_data.forge_info.forging_art);
			if (equipmentAdvancedVO != null)
			{
				list.Add(equipmentAdvancedVO.pEquipmentVO.strName);
			}
		}
		return list;
	}

	protected override void OnAccBtnClick(ProgressInfo pProgressInfo)
	{
		new HandleForgeAccCommand().excute(pProgressInfo);
	}

	protected override void OnCancleBtnClick(ProgressInfo pProgressInfo)
	{
		ForgeService.GetInstance.CancelProgress(pProgressInfo);
	}
}
