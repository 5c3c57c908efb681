/*
 * Describes one precondition for building or research. Its kind is whichever of the source,
 * building, tech or item ids is non-zero, or a set progressInfo. name and icon show the first set
 * kind in that order, while fillRequirement checks each set kind against the player's state from
 * LoginService, BuildingService and AcademyService.
 */
using UnityEngine;
using System.Collections.Generic;
using data;

public class BuildingRequirementVO {
	public int needSourceID;
	public bool forTec;

	public long needSourceNum;
	public int needBuildingID;
	public int needTechID;
	public int needItemID;
	public int needItemNum;
	public ProgressInfo progressInfo;

	public BuildingRequirementVO() {
	}

	public ulong haveSourceNum {
		get {
			// Ids up to 5 are read from getSourceNum, and any larger id is read as the cash
			// balance.
			if (needSourceID <= 5) {
				return LoginService.Instance.getSourceNum(needSourceID);
			}
			else {
				return (ulong)LoginService.Instance.loginInfo.home_user_data.base_info.cash;
			}
		}
	}

	public bool haveEnoughSource {
		get {
			if (needSourceID == 0) {
				return true;
			}
			// For example, needing 1000 while holding 800 gives false.
			return haveSourceNum >= (ulong)needSourceNum;
		}
	}

	public bool haveBuilding {
		get {
			if (needBuildingID == 0) {
				return true;
			}
			List<BuildingVO> bVOList = BuildingService.instance.getBuildingList();
			BuildAdvancedVO avo = BuildConfProxy.instance.getBuildAdvancedVOByID(needBuildingID);
			// Met by any owned building of the required type that is neither unbuilt nor upgrading
			// and whose level is at least the required one. So a finished level 7 building meets a
			// level 5 requirement of the same type.
			int index = bVOList.FindIndex(p => (p.advancedVO.type == avo.type && p.baseInfo.status != (int)BuildStatusType.UNBUILD && p.baseInfo.status != (int)BuildStatusType.UPGRADE && p.advancedVO.level >= avo.level));
			return index >= 0;
		}
	}

	public bool haveTech {
		get {
			// Has no zero guard of its own; fillRequirement only calls it when needTechID is
			// non-zero.
			return AcademyService.instance.getTecFinished(needTechID);
		}
	}

	public int itemNum {
		get {
			// Uses the first pack entry whose item id matches, and 0 when there is none.
			DBItemInfo info = LoginService.Instance.getPackItemList().Find(p => (p.item_id == needItemID));
			if (info != null) {
				return info.item_num;
			}
			return 0;
		}
	}

	public bool haveItem {
		get {
			if (needItemID == 0) return true;
			if (itemNum >= needItemNum) return true;
			return false;
		}
	}

	public string name {
		get {
			if (needSourceID != 0) {
				// Shows the required amount before the owned one, for example 1,500/200 under
				// comma grouping.
				return string.Format("{0:N0}", needSourceNum) + "/" + string.Format("{0:N0}", haveSourceNum);
			}
			else if (needBuildingID != 0) {
				return BuildConfProxy.instance.getBuildAdvancedVOByID(needBuildingID).name;
			}
			else if (needTechID != 0) {
				return TecConfProxy.instance.getTecAdvancedVOByID(needTechID).name;
			}
			else if (needItemID != 0) {
				return TInstance<ItemConfProxy>.GetInstance.GetItemVOByID(needItemID).strName + " " + needItemNum + "/" + itemNum;
			}
			else if (progressInfo != null) {
				if (forTec) {
					return LM.getText("com@researchsequenceFull");
				}
				else {
					return LM.getText("com@buildsequenceFull");
				}
			}
			return "undefined";
		}
	}

	public string icon {
		get {
			if (needSourceID != 0) {
				return "icon/resource/" + needSourceID;
			}
			else if (needBuildingID != 0) {
				return BuildConfProxy.instance.getBuildAdvancedVOByID(needBuildingID).icon;
			}
			else if (needTechID != 0) {
				return TecConfProxy.instance.getTecAdvancedVOByID(needTechID).icon;
			}
			else if (needItemID != 0) {
				return TInstance<ItemConfProxy>.GetInstance.GetItemVOByID(needItemID).strIcon;
			}
			else if (progressInfo != null) {
				if (forTec) {
					return "icon/other/buildFull";
				}
				else {
					return "icon/other/buildFull";
				}
			}
			return null;
		}
	}

	public bool fillRequirement {
		get {
			if (needSourceID != 0 && !haveEnoughSource) return false;
			if (needBuildingID != 0 && !haveBuilding) return false;
			if (needTechID != 0 && !haveTech) return false;
			if (needItemID != 0 && !haveItem) return false;
			// A set progressInfo always fails, which matches the full-queue text that name shows
			// for it.
			if (progressInfo != null) return false;
			return true;
		}
	}
}
