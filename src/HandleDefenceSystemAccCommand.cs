/*
 * Speeds up a defence progress. For a repair progress while the user is in an alliance, it first
 * asks the alliance for help if the user has no help entry of type 6 yet. Otherwise, or once such
 * an entry exists, it opens quick-buy for the progress.
 */
using System.Collections.Generic;
/// <summary>
/// 进度完成
/// </summary>
public class HandleDefenceSystemAccCommand : ACommand
{

    public HandleDefenceSystemAccCommand()
    {

    }

    public override void excute(object param = null)
    {
        data.ProgressInfo lProgressInfo = param as data.ProgressInfo;
        if (lProgressInfo == null)
        {
            return;
        }
        //请求帮助处理QucikBuy
        //因为取消联盟时没有清除进程，也不会通知服务器，所以取消联盟时，要判断联盟Data是否存在
        if (lProgressInfo.type == data.ProgressType.DefenceRepairProgress)
        {
            var  isHelp = getHelpList().Find(p => p.type == 6 && p.uin == LoginService.Instance.userID )!=null;
            if (!isHelp && LoginService.Instance.loginInfo.union_data != null)
            {
                AllianceHelpService.instance.reqRequireHelp(6, 0);
                return;
            }
        }
        QuickBuyData lQuick = new QuickBuyData();
        lQuick.pProgressInfo = lProgressInfo;
        new QuickBuyCommand().excute(lQuick);
    }

    /// <summary>
    /// Returns an empty list when the user has no alliance data, so the Find above needs no null
    /// check.
    /// </summary>
    private List<data.UnionHelpInfo> getHelpList()
    {
        if (LoginService.Instance.loginInfo.union_data == null)
        {
            return new List<data.UnionHelpInfo>();
        }
        return LoginService.Instance.loginInfo.union_data.help_list;
    }
}
