/*
 * Applies a list of received awards to the locally held player state, so client values follow a
 * reward without a reload. Each AwardInfo is dispatched by type. Its param is the amount, and its
 * id names an item where relevant. Cash, union, gift and city-score fields on LoginService's login
 * info are raised directly. Items go to PackService, and forge items to ForgeService. Articles go
 * to GemEquipmentService. Several award types are accepted but change nothing here.
 */
using data;
using System.Collections.Generic;
using UnityEngine;

internal class HandleAwardListCommand : ACommand 
{
	
	public HandleAwardListCommand ()
	{
	
	}
	
	public override void excute(object param = null)
	{		
		// Any param that is not a List<AwardInfo> is rejected with a warning.
		List<AwardInfo> awardList = param as List<AwardInfo>;
		if(null == awardList)
		{            
			DebugUtil.LogWarning("HandleAwardListCommand 收到一个空的参数");
			return;
		}
		
		int length = awardList.Count;
		
		// Without a LoginService instance and its login info, the whole list is dropped silently.
		if (LoginService.hasInstance && LoginService.Instance.loginInfo != null)
		{                
			for (int i = 0; i < length; i++)
			{
				AwardInfo data = awardList[i];
				if(data.type == AwardType.AWARD_CASH)
				{
					// updateCash takes the new total, not a delta: cash 100 with param 50 calls
					// updateCash(150).
					LoginService.Instance.updateCash(LoginService.Instance.loginInfo.home_user_data.base_info.cash + data.param);
				}
				else if (data.type == AwardType.AWARD_EXP)
				{
				}
				else if (data.type == AwardType.AWARD_HERO_SCORE)
				{
				}
				else if (data.type == AwardType.AWARD_HERO_ENERGY)
				{
				}
				else if (data.type == AwardType.AWARD_MISSION_SCORE)
				{
				}
				else if(data.type == AwardType.AWARD_ITEM)
				{
					TInstanceWithEventDispatcher<PackService>.GetInstance.AddUserItem(data.id,data.param);
				}
				else if(data.type == AwardType.AWARD_SOURCE)
				{
				}
				else if (data.type == AwardType.AWARD_UNION_SCORE)
				{
					if (LoginService.Instance.loginInfo.union_data != null)
						LoginService.Instance.loginInfo.union_data.union_cash += data.param;
				}
				else if (data.type == AwardType.AWARD_CONTRIBUTION)
				{
					if (LoginService.Instance.loginInfo.home_user_data.union_user_info != null)
						LoginService.Instance.loginInfo.home_user_data.union_user_info.union_score += data.param;
				}
				else if (data.type == AwardType.AWARD_UNION_POINT)
				{
					// A union point award counts twice: it raises both the union's union_cash and
					// the player's union_score by param.
					if (LoginService.Instance.loginInfo.union_data != null)
						LoginService.Instance.loginInfo.union_data.union_cash += data.param;
					if (LoginService.Instance.loginInfo.home_user_data.union_user_info != null)
						LoginService.Instance.loginInfo.home_user_data.union_user_info.union_score += data.param;
				}
				else if (data.type == AwardType.AWARD_GIFT_SCORE)
				{
					if (LoginService.Instance.loginInfo.union_data != null)
						LoginService.Instance.loginInfo.union_data.gift_score += data.param;
				}
				else if (data.type == AwardType.AWARD_COREPARTS)
				{
					ForgeItemInfo tmpItem = new ForgeItemInfo();
					tmpItem.item_info = new DBItemInfo();				
					tmpItem.item_type = (int)ITEM_TYPE.COREPARTS;
					tmpItem.item_info.item_id = data.id;
					// SetItem receives an absolute count, built as the current count for this id
					// plus param. The next three branches follow the same pattern for parts,
					// jewels and materials.
					tmpItem.item_info.item_num = ForgeService.GetInstance.GetCoreNumByID(data.id) + data.param;
					ForgeService.GetInstance.SetItem(tmpItem,true);
				}
				else if(data.type == AwardType.AWARD_PARTS)
				{
					ForgeItemInfo tmpItem = new ForgeItemInfo();
					tmpItem.item_info = new DBItemInfo();
					tmpItem.item_type = (int)ITEM_TYPE.PARTS;
					tmpItem.item_info.item_id = data.id;
					tmpItem.item_info.item_num = ForgeService.GetInstance.GetPartNumByID(data.id) + data.param;
					ForgeService.GetInstance.SetItem(tmpItem,true);
				}
				else if(data.type == AwardType.AWARD_GEM)
				{
					ForgeItemInfo tmpItem = new ForgeItemInfo();
					tmpItem.item_info = new DBItemInfo();
					tmpItem.item_type = (int)ITEM_TYPE.JEWEL;
					tmpItem.item_info.item_id = data.id;
					tmpItem.item_info.item_num = ForgeService.GetInstance.GetJewelNumByID(data.id) + data.param;
					ForgeService.GetInstance.SetItem(tmpItem,true);
				}
				else if(data.type == AwardType.AWARD_MATERIAL)
				{
					ForgeItemInfo tmpItem = new ForgeItemInfo();
					tmpItem.item_info = new DBItemInfo();
					tmpItem.item_type = (int)ITEM_TYPE.MATIRIAL;
					tmpItem.item_info.item_id = data.id;
					tmpItem.item_info.item_num = ForgeService.GetInstance.GetMaterialNumByID(data.id) + data.param;
					ForgeService.GetInstance.SetItem(tmpItem,true);
				}
				else if(data.type == AwardType.AWARD_ARTICLE)
				{
					ArticleInfo tmpItem = new ArticleInfo();
					tmpItem.art_uid = data.id;
					// For articles, id becomes art_uid and param becomes art_tab rather than an
					// amount.
					tmpItem.art_tab = data.param;
					tmpItem.art_type = 2;
					GemEquipmentService.instance.addEquipment(tmpItem);
				}
				else if (data.type == AwardType.AWARD_SCORE)
				{
					CityCount cityCount = LoginService.Instance.loginInfo.home_user_data.city_count;
					cityCount.city_score += data.param;
					// Only the city score change raises an event; the other field updates here
					// dispatch nothing.
					LoginService.Instance.dispatchEvent(LoginService.ON_CITY_SCORE_CHANGE);
				}
				else if (data.type == AwardType.AWARD_ARMY)
				{
				}
			}
		}
	}
}
