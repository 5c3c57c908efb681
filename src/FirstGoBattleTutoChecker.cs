/*
 * Decides whether the first go-to-battle tutorial may start, and whether the player has already
 * passed it, using login data and finished tutorial types.
 */
using data;
using UnityEngine;

public class FirstGoBattleTutoChecker : ATutoChecker
{
    protected override bool canStart
    {
        get
        {
            // A TutoManager already on this object means a tutorial is running here, so none is
            // started.
            if (base.GetComponent< TutoManager>() != null)
            {
                return false;
            }
            if (LoginService.Instance.loginInfo == null)
            {
                return false;
            }
            // Tutorial type 1 must be finished first; this tutorial follows it.
            if (!this.isTutoTypeFinished(1))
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
            // A level above 1 or any army action counts as done, even if tutorial type 5 was never
            // recorded.
            if (LoginService.Instance.loginInfo != null)
            {
                if (LoginService.Instance.loginInfo.home_user_data.base_info.level > 1)
                {
                    return true;
                }
                if (LoginService.Instance.loginInfo.home_user_data.hero_count != null && LoginService.Instance.loginInfo.home_user_data.hero_count.army_action_times > 0)
                {
                    return true;
                }
            }
            return this.isTutoTypeFinished(5);
        }
    }

    protected override int minStep
    {
        get
        {
            return 301;
        }
    }
}
