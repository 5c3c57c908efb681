/// <summary>
/// One fortress config row per building, holding troop counts and optional upgrade-gift data.
/// </summary>
public class StrongHoldVO
{
		public int buildingID;
		public int troopNum;
		public int troopMen;
		public int cropsNum;

		//升级礼包相关字段
		public string[] upgradegiftRecList; //礼包奖励
		public string[] upgradegiftBuildIDList; //礼包解锁建筑
		public string upgradegiftFunStr; //礼包功能解锁描述


}
