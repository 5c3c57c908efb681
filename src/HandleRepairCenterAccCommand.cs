/*
 * Handles a speed-up request for a progress bar. For a repair progress, a player in a union who
 * has not yet posted a type 5 help request sends one to the alliance instead. Otherwise, and for
 * every other progress type, the progress is wrapped in QuickBuyData and passed to
 * QuickBuyCommand.
 */
using data;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

internal class HandleRepairCenterAccCommand : ACommand
{
    public override void excute(object param = null)
    {
        // A null or non-ProgressInfo param does nothing.
        ProgressInfo data = param as ProgressInfo;
        if (data != null)
        {
            if (data.type == ProgressType.RepairProgrss)
            {
                bool flag;
                List<UnionHelpInfo> helpList = this.getHelpList();
                if (helpList.Find(p => (p.type == 5) && (p.uin == LoginService.Instance.userID)) == null)
                {
                    flag = false;
                }
                else
                {
                    flag = true;
                }
                if (!flag && (LoginService.Instance.loginInfo.union_data != null))
                {
                    AllianceHelpService.instance.reqRequireHelp(5, 0);
                    return;
                }
            }
            QuickBuyData data2 = new QuickBuyData {
                pProgressInfo = data
            };
            new QuickBuyCommand().excute(data2);
        }
    }

    /// <summary>
    /// Without union data there are no help requests, so an empty list is returned and the Find
    /// call in excute still works.
    /// </summary>
    private List<UnionHelpInfo> getHelpList()
    {
        if (LoginService.Instance.loginInfo.union_data == null)
        {
            return new List<UnionHelpInfo>();
        }
        return LoginService.Instance.loginInfo.union_data.help_list;
    }
}
