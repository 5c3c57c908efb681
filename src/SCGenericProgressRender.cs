/*
 * Three renderers, for daily, union and VIP quest progress entries, fill the generic progress row
 * from SCGenericRender with their own icon, title and doing label. Each acc finds the first
 * progress entry of its quest type, runs the speed-up command with it and then disables its
 * accBtn. The union renderer also removes itself when the player has no union, checked at init and
 * on each progress update.
 */
using data;
using UnityEngine;

class SCGenericDayQuestRender : SCGenericRender {

    QuestVO questVO {
        get {
            ProgressInfo p = data as ProgressInfo;
            if (p == null) {
                return null;
            }
            // Returns null when the row's data is not a ProgressInfo. Otherwise param must parse
            // as an integer, or int.Parse throws.
            QuestVO q = QuestService.instance.getQuestVOByInstID(int.Parse(p.param));
            return q;
        }
    }

    protected override Sprite getIconSprite() {
        return proIcons.dayMissionIcon;
    }

    protected override string getName() {
        return LM.getText("com@dayMission");
    }

    protected override string getProcessName() {
        return LM.getText("com@doing");
    }

    public override void acc() {
        // Looks the entry up again from the progress service instead of using the row's data. If
        // no entry of this type exists, null is passed to the command.
        ProgressInfo pInfo = ProgressService.instance.getProgressList().Find(p => { return p.type == ProgressType.DayMissionProgress; });
        new HandleBuildOrTecAccCommand().excute(pInfo);
        transform.Find("accBtn").gameObject.AddComponent<DisableButton>();
    }
}

class SCGenericUnionQuestRender : SCGenericRender {

    QuestVO questVO {
        get {
            ProgressInfo p = data as ProgressInfo;
            if (p == null) {
                return null;
            }
            QuestVO q = QuestService.instance.getQuestVOByInstID(int.Parse(p.param));
            return q;
        }
    }

    protected override void init() {
        base.init();
        // Checked right after base setup, so a row built without a union is removed at once.
        checkInUnion();
    }

    protected override void updateProgress() {
        base.updateProgress();
        checkInUnion();
    }

    void checkInUnion() {
        // A missing login record counts as having no union here, whereas QuestView skips its check
        // in that case.
        if (LoginService.Instance.loginInfo == null || LoginService.Instance.loginInfo.union_data == null) {
            GameObject.Destroy(gameObject);
        }
    }

    protected override Sprite getIconSprite() {
        return proIcons.unionMissionIcon;
    }

    protected override string getName() {
        return LM.getText("com@unionMission");
    }

    protected override string getProcessName() {
        return LM.getText("com@doing");
    }

    public override void acc() {
        ProgressInfo pInfo = ProgressService.instance.getProgressList().Find(p => { return p.type == ProgressType.UnionMissionProgress; });
        new HandleBuildOrTecAccCommand().excute(pInfo);
        transform.Find("accBtn").gameObject.AddComponent<DisableButton>();
    }
}

class SCGenericVipQuestRender : SCGenericRender {

    QuestVO questVO {
        get {
            ProgressInfo p = data as ProgressInfo;
            if (p == null) {
                return null;
            }
            QuestVO q = QuestService.instance.getQuestVOByInstID(int.Parse(p.param));
            return q;
        }
    }

    protected override Sprite getIconSprite() {
        return proIcons.vipMissionIcon;
    }

    protected override string getName() {
        return LM.getText("com@vipMission");
    }

    protected override string getProcessName() {
        return LM.getText("com@doing");
    }

    public override void acc() {
        ProgressInfo pInfo = ProgressService.instance.getProgressList().Find(p => { return p.type == ProgressType.VipMissionProgress; });
        new HandleBuildOrTecAccCommand().excute(pInfo);
        transform.Find("accBtn").gameObject.AddComponent<DisableButton>();
    }
}
