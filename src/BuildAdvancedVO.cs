/*
 * Holds one building configuration entry and answers, through its computed properties, whether the
 * player can build or upgrade it right now. Plain fields carry the configured values; the
 * properties read live player state from LoginService, BuildingService, AcademyService and
 * BuildConfProxy on every access, so nothing is cached. realCostTime and realDestructTime scale
 * the configured times by a buff total that timeBuff recomputes each time. fillSource,
 * fillPreBuild, fillPreTec and fillItem each test one requirement, and fillAll combines them.
 */
using UnityEngine;
using data;
using System.Collections.Generic;

public class BuildAdvancedVO
{
    /// <summary>
    /// 建筑id
    /// </summary>
    public int id = 1;

    /// <summary>
    /// 建筑名
    /// </summary>
    public string name = "default building";

    /// <summary>
    /// 建筑简称
    /// </summary>
    public string shortName;

    /// <summary>
    /// desc
    /// </summary>
    public string desc = "desc";

    /// <summary>
    /// 建筑建设时花费的时间
    /// </summary>
    public int costTime;

    /// <summary>
    /// 建筑资源图片ID
    /// </summary>
    public int resID = 1;

    /// <summary>
    /// 是否城外建筑
    /// </summary>
    public bool isOutside;

    /// <summary>
    /// 类型
    /// </summary>
    public int type = 1;

    /// <summary>
    /// 建筑建设时增加的战力
    /// </summary>
    public int addPower;

    /// <summary>
    /// 建筑建设完成时获得的建筑经验
    /// </summary>
    public int addExp;

    /// <summary>
    /// 需要的资源
    /// </summary>
    public List<int> needSource;

    /// <summary>
    /// 最大数目
    /// </summary>
    public int maxNum = 1;

    /// <summary>
    /// 前置建筑,如5_5，表示需要一个5级的5号指挥部
    /// </summary>
    public List<int> preBuild;

    /// <summary>
    /// 拆除每级花费时间
    /// </summary>
    public int destructTime = 1;

    public bool canMove = true;

    public bool canDestruct = true;

    /// <summary>
    /// 所要求的科技
    /// </summary>
    public List<int> preTech;

    /// <summary>
    /// 影响建筑功能的参数，如-3代表-3%
    /// </summary>
    public int param;
    /// <summary>
    /// Looks up the function description by buildFuc and puts the raw param number in place of
    /// "#0#". Unlike FucDescVO.GetReplaceDesc, it ignores isPercent and leaves any "#1#" as it is.
    /// </summary>
    public string fucDesc
    {
        get
        {
            return FucDescConf.instance.getFucDescVOByID(buildFuc).desc.Replace("#0#", param.ToString());
        }
    }
    /// <summary>
    /// 当前等级
    /// </summary>
    public int level = 0;

    /// <summary>
    /// 最高级
    /// </summary>
    public int maxLevel;

    /// <summary>
    /// 建造升级的道具ID
    /// </summary>
    public int preItemID;

    /// <summary>
    /// 建造升级的道具个数
    /// </summary>
    public int preItemNum;

    /// <summary>
    /// Passes needSource and the unbuffed costTime to NeedCashCalculator, with zeros for its last
    /// two arguments, then adds noItemCost to the calculator's result.
    /// </summary>
    public int noSourceCost
    {
        get
        {
            NeedCashCalculator calculator = new NeedCashCalculator(needSource, costTime, 0, 0);
            return calculator.noSourceCost + noItemCost;
        }
    }

    /// <summary>
    /// Extra cash added on top of the calculator result in noSourceCost.
    /// </summary>
    public int noItemCost;

    public List<int> noSourceCostArr;

    public int nextLevelBuildingID;

    public string buildUpgradeDesc = string.Empty;

    /// <summary>
    /// The path is built from resID, so resID 12 gives "icon/building/12".
    /// </summary>
    public string icon
    {
        get
        {
            return "icon/building/" + resID;
        }

    }

    public string buildingGraphic
    {
        get
        {
            return "building/buildings/" + resID;
        }

    }

    /// <summary>
    /// timeBuff is read against TConst.TEN_THOUSAND (T). A positive buff divides the time by (1 +
    /// buff/T) and a negative buff multiplies it by (1 + |buff|/T). With costTime 600, buff = T
    /// gives 300 and buff = -T gives 1200. The float result is truncated and then raised to at
    /// least 1, so a costTime of 0 still yields 1.
    /// </summary>
    public int realCostTime
    {
        get
        {
            int ret = 0;
            if (timeBuff > 0)
            {
                ret = (int)(costTime * 1.0f * TConst.TEN_THOUSAND / (TConst.TEN_THOUSAND + timeBuff));
            }
            else
            {
                ret = (int)(costTime * 1.0f * (TConst.TEN_THOUSAND + Mathf.Abs(timeBuff)) / TConst.TEN_THOUSAND);
            }
            if (ret<1)
            {
                ret = 1;
            }
            return ret; 
        }
    }

    /// <summary>
    /// Uses the same buff formula and the same lower bound of 1 as realCostTime, applied to
    /// destructTime.
    /// </summary>
    public int realDestructTime
    {
        get
        {
            int ret = 0;
            if (timeBuff > 0)
            {
                ret = (int)(destructTime * 1.0f * TConst.TEN_THOUSAND / (TConst.TEN_THOUSAND + timeBuff));
            }
            else
            {
                ret = (int)(destructTime * 1.0f * (TConst.TEN_THOUSAND + Mathf.Abs(timeBuff)) / TConst.TEN_THOUSAND);
            }
            if (ret<1)
            {
                ret = 1;
            }
            return ret; 
        }
    }

    /// <summary>
    /// Because maxLevel defaults to 0, any level counts as the top level unless maxLevel is
    /// configured.
    /// </summary>
    public bool isMaxLevel
    {
        get
        {
            return level >= maxLevel;
        }
    }

    /// <summary>
    /// Recomputed on each read. It splits the "building_effect_func" parameter on '|' into function
    /// ids and sums their buffs, so every read of the real time properties repeats this work.
    /// </summary>
    private int timeBuff
    {
        get
        {
            List<int> preFunIds = SplitToIntList.split(ParamConfProxy.instance.getParam("building_effect_func"), '|');
            int buff = CalBuffUtil.getTotalBuff(preFunIds, null, false);
            return buff;
        }
    }

    /// <summary>
    /// Counts every placed building whose configuration has the same category type as this one, at
    /// any level or status. With maxNum 1, a single existing building makes this true.
    /// </summary>
    public bool isReachMaxNum
    {
        get
        {
            List<BuildingBaseInfo> list = BuildingService.instance.getBaseBuildings();
            int len = list.FindAll((BuildingBaseInfo p) =>
            {
                // A placed building's type field holds a configuration id, which is resolved here
                // to read its category type.
                BuildAdvancedVO aVo = BuildConfProxy.instance.getBuildAdvancedVOByID(p.type);
                return aVo.type == type;
            }).Count;
            if (len < maxNum)
            {
                return false;
            }
            return true;
        }
    }

    public int buildFuc;

    /// <summary>
    /// Each preBuild entry is used as one configuration id, and its category type and level form
    /// the requirement. An empty list passes.
    /// </summary>
    public bool fillPreBuild
    {
        get
        {
            // getBuildingList builds new BuildingVO wrappers on every call.
            List<BuildingVO> listVO = BuildingService.instance.getBuildingList();
            for (int i = 0; i < preBuild.Count; i++)
            {
                int buildID = preBuild[i];
                BuildAdvancedVO avo = BuildConfProxy.instance.getBuildAdvancedVOByID(buildID);
                if (avo == null)
                {
                    // Only logs the missing id; the loop goes on.
                    DebugUtil.Log("can not find build " + buildID);
                }
                // The requirement is met only by a building of the same category type at the
                // required level or higher that is not under construction or upgrade. For example,
                // a level-6 building mid-upgrade does not meet a level-5 requirement, but an idle
                // level-5 building does.
                int result = listVO.FindIndex((BuildingVO p) => { return(p.advancedVO.type == avo.type && p.baseInfo.status != (int)BuildingStatus.build&&p.baseInfo.status!=(int)BuildingStatus.update&& p.advancedVO.level >= avo.level); });
                if (result < 0)
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Zero entries are skipped as "no technology needed". Every other entry must be finished
    /// according to AcademyService.
    /// </summary>
    public bool fillPreTec
    {
        get
        {
            for (int i = 0; i < preTech.Count; i++)
            {
                if (preTech[i]!=0 &&!AcademyService.instance.getTecFinished(preTech[i]))
                {
                    return false;	
                }
            }
            return true;
        }

    }

    /// <summary>
    /// Needs at least six needSource entries. Indexes 0-4 are compared with resources 1-5, shifted
    /// by one, and index 5 is compared with cash.
    /// </summary>
    public bool fillSource
    {
        get
        {
            //判断前5中资源
            for (int i = 1; i <= 5; i++)
            {
                if (LoginService.Instance.getSourceNum(i) < (ulong)needSource[i - 1])
                {
                    return false;
                }
            }
            //判断前金币
            if (LoginService.Instance.loginInfo.home_user_data.base_info.cash < needSource[5])
            {
                return false;
            }
            return true;
        }
    }

    public bool fillItem
    {
        get
        {
            // A preItemID of 0 means no item is required.
            if (preItemID == 0)
            {
                return true;
            }
            // Only the first pack entry with a matching item_id is checked against preItemNum.
            DBItemInfo target = LoginService.Instance.getPackItemList().Find((DBItemInfo p) => { return p.item_id == preItemID; });
            if (target != null && target.item_num >= preItemNum)
            {
                return true;
            }
            return false;
        }
    }

    public bool fillAll
    {
        get
        {
            // Short-circuits in this order, so later checks, such as the building list scan, run
            // only when the earlier ones pass.
            return fillSource && fillPreBuild && fillPreTec && fillItem;
        }
    }
}
