/*
 * Gates the go-to-battle tutorial. It starts only once a matching building exists and no other
 * tutorial or alert is showing. It counts as done after any army action or tutorial type 5.
 */
using UnityEngine;

public class GoBattleTutoChecker : ATutoChecker
{
    protected override bool canStart
    {
        get
        {
            if (base.GetComponent< TutoManager>() != null)
            {
                return false;
            }
            if (LoginService.Instance.loginInfo == null)
            {
                return false;
            }
            // Because && binds before ||, this matches a building with id 102 and status 1, or one
            // with id 103 and status 0.
            if (BuildingService.instance.getBuildingList().Find((BuildingVO p) => p.baseInfo.status == 1 && p.advancedVO.id == 102 || (p.advancedVO.id == 103 && p.baseInfo.status == 0)) == null)
            {
                return false;
            }
            // Waits while a StrongHoldAlertView is open.
            if (StrongHoldAlertView.instance != null)
            {
                return false;
            }
            if (isDoingOtherTuto)
            {
                return false;
            }
            return true;
        }
    }

    protected override bool haveFinished
    {
        get
        {
            if (LoginService.Instance.loginInfo != null && LoginService.Instance.loginInfo.home_user_data.hero_count != null && LoginService.Instance.loginInfo.home_user_data.hero_count.army_action_times > 0)
            {
                return true;
            }
            if (this.isTutoTypeFinished(5))
            {
                return true;
            }
            // Otherwise defers to the base rule.
            return base.haveFinished;
        }
    }

    protected override int minStep
    {
        get
        {
            return 201;
        }
    }
}
