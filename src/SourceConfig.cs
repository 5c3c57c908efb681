/*
 * Central list of resource folder paths, plus two count constants. Each path is relative, with no
 * leading slash and a trailing slash, so callers append a file name directly. KINGDOM_ICON_PATH
 * and MIRACLE_ICON_PATH point to the same folder, so both reach the same files. All members are
 * const, which C# copies into every place that uses them, so a changed value takes effect only
 * where the code using it is rebuilt.
 */
using UnityEngine;

/// <summary>
/// Holds no state and needs no instance; every member is read as SourceConfig.NAME.
/// </summary>
public class SourceConfig
{
	//战斗地图资源路径
	public const string BATTLE_UNIT_ICON_PATH   = "icon/battle/unit/";
	//战斗小地图图标路径
	public const string BATTLE_UNIT_SMALL_ICON_PATH = "icon/battle/smallunit/";
	//世界地图建筑路径
	public const string BUILDING_SPRITES_PATH   = "building/buildings/";
	//世界地图建筑等级路径图标路径
	public const string BUILDING_ICON_PATH   = "icon/building/";
	//资源图标路径
	public const string RESOURCE_ICON_PATH      = "icon/resource/";
	//科技图标路径
	public const string TECH_ICON_PATH      = "icon/tech/";
	//将领技能路径
	public const string SKILL_ICON_PATH      = "icon/skill/";
	//物品图标路径
	public const string ITEM_ICON_PATH      = "icon/item/";
	//其它图标路径
	public const string OTHER_ICON_PATH      = "icon/other/";
	//公会图标存放路径
	public const string ALLIANCE_ICON_PATH      = "icon/alliance/slogan/";
    //公会礼物图片路径
    public const string ALLIANCE_GIFT_ICON_PATH = "icon/alliance/gift/";
    //公会等级标志路径
    public const string ALLIANCE_RANK_PATH = "icon/alliance/allianceLevel/";
	//VIP图标路径
	public const string VIP_LEVEL_ICON_PATH="icon/vip/";
	/// <summary>
	/// Sits beside VIP_LEVEL_ICON_PATH as a separate folder, so a file name found in one folder is
	/// not looked up in the other.
	/// </summary>
	public const string VIP_TINY_LEVEL_ICON_PATH="icon/vipTiny/";
	//装备iconPath
	public const string EQUIPMENT_ICON_PATH="icon/equipment/";
	//将领头像存放路径
	public const string HERO_ICON_PATH      = "icon/hero/head/";
	//将领立绘存放路径
	public const string HERO_SPRITE_PATH      = "icon/hero/sprite/";
	//国家奇迹存放路径
    public const string KINGDOM_ICON_PATH = "icon/miracle/";
    //奇迹icon存放路劲
    public const string MIRACLE_ICON_PATH = "icon/miracle/";
    //勋章存放路径
    public const string KNIGHTED_PATH = "icon/knighted/";
    //怪物存放路径
    public const string MONSTER_ICON_PATH = "icon/monster/";
    //锻造 颜色等级存放路径
    public const string FORGE_LEVEL_ICON_PATH = "icon/forge/level/";
    //锻造 栋梁存放路径
    public const string FORGE_CORE_ICON_PATH = "icon/forge/core/";
    //锻造 部位存放路径
    public const string FORGE_PART_ICON_PATH = "icon/forge/part/";
    //锻造 宝石存放路径
    public const string FORGE_JEWEL_ICON_PATH = "icon/forge/jewel/";
    //锻造 材料存放路径
    public const string FORGE_MATERIAL_ICON_PATH = "icon/forge/material/";
    //战斗 军队 物品来源 存放路径
    public const string BATTLE_SOURCE_SPRITE_PATH = "battle/source/";       // 11_17锻造_推图_晋升_任务奖励等
    //战斗 军队 怪物 存放路径
    public const string BATTLE_MONSTER_SPRITE_PATH = "battle/monster/"; // 各类怪物  除了BOSS以外 的2阶及2阶以下
	  //世界 奇迹 存放路径
	public const string WROLD_MIRACLE_SPRITE_PATH="world/miracle/";
	//战斗 奇迹 存放路径
	public const string BATTLE_MIRACLE_SPRITE_PATH="battle/miracle/";
	//兵种类型存放路径
	public const string UNIT_TYPE_PATH="icon/unittype/";
    //任务图标存放路径
    public const string QUEST_ICON_PATH = "icon/questicon/";
    //战斗任务基础运营类存放路径
    public const string BASE_QUEST_PATH = "icon/basequest/";
    //buff图标存放路径
    public const string BUFF_PATH = "icon/buff/";
    //商店图标存放路径
    public const string SHOP_PATH = "icon/shop/";
    //商店和VIP商店等级图标路径
    public const string SHOP_RANK_PATH = "icon/shop/rank/";
    //商店商品大图
    public const string SHOP_LARGE_ICON_PATH = "icon/shop/large/";
    //商店购买梳子展示图
    public const string SHOP_INFO_VIEW_ICON_PATH = "icon/shop/info/";
    //商店购买梳子bannar广告
    public const string SHOP_BANNERRE_ICON_PATH = "icon/shop/bannerre/";
    //商店动画路径
    public const string SHOP_ANI_PATH = "shop/";
    //玩家头像路径
    public const string PLAYER_ICON_PATH = "icon/head/";
    //科技类型路径
    public const string TEC_KIND_ICON_PATH = "icon/teckind/";
    //在线公告Icon路径
    public const string ONLINE_NOTICE_PATH = "icon/onlinenotice/";
    //地图标记的路径
    public const string MAP_MARK_PATH = "icon/mapmark/";
    //战报的Banner路径
    public const string REPORT_BANNER= "icon/report/";


	//公会旗帜的数量
	public const int ALLIANCE_ICON_NUM = 12;
	//玩家的头像数量
	public const int USER_ICON_NUM     = 4;
	
}
