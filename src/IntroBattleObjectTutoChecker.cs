/*
 * Decides whether the battle-scene intro tutorial, starting at step 401, may run. It runs only in
 * BattleScene after login, with no TutoManager on this object and no other tutorial active.
 */
using UnityEngine;

public class IntroBattleObjectTutoChecker : ATutoChecker {
    protected override bool canStart {
        get {
            if(GetComponent<TutoManager>() != null)
            {
                return false;
            }
            if (LoginService.Instance.loginInfo == null) {
                return false;
            }
            if (Application.loadedLevelName != "BattleScene") {
                return false;
            }

            if (isDoingOtherTuto) {
                return false;
            }
            return true;
        }
    }

    protected override bool haveFinished {
        get {
            // The tutorial counts as finished once the home has any army action. It also counts as
            // finished when the base check fails but the base level is 5 or higher.
            if (LoginService.Instance.loginInfo != null && LoginService.Instance.loginInfo.home_user_data.hero_count != null && LoginService.Instance.loginInfo.home_user_data.hero_count.army_action_times > 0) {
                return true;
            }

            var result = base.haveFinished;
            if (!result && LoginService.Instance.loginInfo != null && LoginService.Instance.loginInfo.home_user_data.base_info.level >= 5) {
                return true;
            }

            return result;
        }
    }

    protected override int minStep { get { return 401; } }
}
