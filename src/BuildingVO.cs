/*
 * Pairs a server building record with its configuration and derives the building's progress entry
 * and help state from service singletons on each read.
 */
using data;
using UnityEngine;


public class BuildingVO
{
    public BuildingBaseInfo baseInfo;
    public BuildAdvancedVO advancedVO;
    public BuildingVO(BuildingBaseInfo b, BuildAdvancedVO a)
    {
        // A null configuration is only logged; the object is still built with it.
        if (a == null)
        {
            DebugUtil.LogError("在组装BuildingVO时传入了一个空的BuildAdvancedVO");
        }
        baseInfo = b;
        advancedVO = a;
    }
    /// <summary>
    /// 进度
    /// </summary>
    public ProgressInfo progressInfo
    {
        get
        {
            // Matches a build progress whose param, parsed as an int, equals this building's
            // position, so param "3" matches position 3. int.Parse throws if such a param is not
            // numeric.
            ProgressInfo info = ProgressService.instance.getProgressList().Find((ProgressInfo p) => { return (p.type == ProgressType.BuildProgress && int.Parse(p.param) == baseInfo.pos); });
            return info;
        }
    }
    /// <summary>
    /// 是否发送 求救
    /// </summary>
    public bool haveSendHelp
    {
        get
        {
            // Returns true when the player has no union data.
            if (LoginService.Instance.loginInfo.union_data == null)
            {
                return true;
            }
            // Looks for any help request by the current user of the professional, building or
            // train kind. It is not limited to this building.
            UnionHelpInfo info = LoginService.Instance.loginInfo.union_data.help_list.Find((UnionHelpInfo p) => { return (p.type == (int)UnionHelpType.Professional || p.type == (int)UnionHelpType.Building || p.type == (int)UnionHelpType.Train) && p.uin == LoginService.Instance.userID; });
            return info != null;
        }
    }
}
