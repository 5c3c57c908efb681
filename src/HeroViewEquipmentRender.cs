/*
 * Handles a click on a hero equipment slot by opening an equipment chooser. It only does this for
 * the player's own hero. Slot positions are mapped to equipment show types, and slots 7 and 8 are
 * gated by the level of the first building of type 24. If the hero already wears an item in the
 * slot, the chooser opens on that item; otherwise it opens on the first candidate of the show
 * type.
 */
using System;
using UnityEngine.UI;
using UnityEngine;


public class HeroViewEquipmentRender : ARender
{
	public int position;
	int showType;
	BuildAdvancedVO forgeAdvancedVO;
	
	
	
	
	public HeroViewEquipmentRender ()
	{
	}
	
	public override void onClickRender ()
	{
		
		var list = BuildingService.instance.getBuildingListByType (24);
		if (list.Count <= 0) {
			// With no such building, a default BuildAdvancedVO stands in, and its level decides
			// the slot 7 and 8 gates.
			forgeAdvancedVO = new BuildAdvancedVO ();
		} else {
			forgeAdvancedVO = list [0].advancedVO;
		}
		
		if (HeroSession.instance.heroPropertyUserID != LoginService.Instance.userID) {
			return;
		}
		// Slots 1 and 2 map to themselves, 3 and 4 swap, 5 to 7 map to 6, and 8 maps to 5. Any
		// other position keeps the previous showType.
		switch (position) {
			
		case 1:
		case 2:
			showType = position;
			break;
		case 3:
			showType = 4;
			break;
		case 4:
			showType = 3;
			break;
		case 8:
			if (forgeAdvancedVO.level < 21) {
				Alert.Show (null, LM.getText("com@forgeUnlock21"));
				return;
			}
			showType = 5;
			break;
		case 5:
		case 6:
			showType = 6;
			break;
		case 7:
			if (forgeAdvancedVO.level < 16) {
				Alert.Show (null, LM.getText("com@forgeUnlock16"));
				return;
			}
			showType = 6;
			break;
			
		
		}
		
		var equipmentAdvancedVOList = GemEquipmentService.instance.GetEquipmentAdvancedVOListByShowType (showType);
		if (equipmentAdvancedVOList == null || equipmentAdvancedVOList.Count <= 0) {
			Alert.Show(null, LM.getText("com@noCorrespondingEquipment"));
			return;
		}

		if (LoginService.Instance.loginInfo.home_user_data.hero_info.equip_list_ != null) {
			foreach (data.DBHeroEquipItem oj in LoginService.Instance.loginInfo.home_user_data.hero_info.equip_list_) {
				// Only positions 1 to 8 count as worn slots.
				if (oj != null && oj.pos == position && oj.pos > 0 && oj.pos < 9) {
					ChooseEquipmentView.create ().initView (EquipmentProxy.GetInstance.getOwnEquipmentAdvancedVOByTabID (oj.art_tab), position, transform.root.gameObject);
					return;
				}
			}
		}
		ChooseEquipmentView.create ().initView (equipmentAdvancedVOList [0], position, transform.root.gameObject);
	}
}
