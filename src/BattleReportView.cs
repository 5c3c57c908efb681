/*
 * Fills a battle report panel from a FightData: a result picture and text chosen by win_flag and
 * the viewer's side, a hero-capture badge, five plundered resource counts, and a defender column
 * (p1) and attacker column (p2) with troops, losses, hero and buff lines. Setting data schedules
 * refreshView a short delay later, and Start also draws once if data is already set. The viewer's
 * side comes from whether their user ID appears in attack_result.user_result, and that flag flips
 * several choices between the two columns. Buttons open a detail view, destroy the whole root
 * object, or move the map to a tile.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using data;

public class BattleReportView : MonoBehaviour {
    // The calls below are written without "this.", which extension methods need.
    T GetTUI<T>(string path) where T : Component { return TExtensionMethods.GetTUI<T>(this, path); }
    Text GetTText(string path) { return TExtensionMethods.GetTText(this, path); }
    /// <summary>
    /// When true, Start hides the close button, so closing is left to whatever contains the report.
    /// </summary>
    public bool isInMail;
    FightData _data;
    public FightData data {
        get {
            return _data;
        }
        // Each assignment cancels any pending refreshView and schedules a new one 0.015 s later,
        // so several assignments in quick succession cause one redraw.
        set {
            _data = value;
            CancelInvoke("refreshView");
            Invoke("refreshView", 0.015f);
        }
    }
    void Start() {
        // Draws at once when data was set before Start; otherwise the setter's delayed Invoke
        // draws later.
        if (data != null)
        {
            refreshView();
        }
        if (isInMail)
        {
            transform.Find("mask/Panel/btnGroup/closeBtn").gameObject.SetActive(false);
        }
    }
    void refreshView() {
        transform.Find("mask/Panel/monsterBtnGroup").gameObject.SetActive(false);
        // Find returns null when the current user is not in the attacker list, which makes
        // isDefOrAtk false.
        UserArmyResult uar = data.attack_result.user_result.Find(p => p.uin == LoginService.Instance.userID);
        bool isDefOrAtk = uar != null;

        Text resultTxt = GetTText("mask/Panel/title/Panel/resultTxt");
        if (isDefOrAtk)
        {
            // Viewer in the attacker list: win_flag 1 or 4 loads picture 1_1, or 1_1_1 when
            // defence_result.hero_capture is 1; 3 or 5 loads 1_2 or 1_2_1 from attack_result; 2
            // loads 1_3.
            if (data.win_flag == 1 || data.win_flag == 4) //防守
            {
                if (data.defence_result.hero_capture == 1) {
                    GetTUI<Image>("mask/Panel/title/resultImg/Image").sprite = TResources.loadSprite("icon/report/1_1_1", "jpg");
                } else {
                    GetTUI<Image>("mask/Panel/title/resultImg/Image").sprite = TResources.loadSprite("icon/report/1_1", "jpg");
                }
            } else if (data.win_flag == 2) {
                GetTUI<Image>("mask/Panel/title/resultImg/Image").sprite = TResources.loadSprite("icon/report/1_3", "jpg");
            } else if (data.win_flag == 3 || data.win_flag == 5) {
                if (data.attack_result.hero_capture == 1) {
                    GetTUI<Image>("mask/Panel/title/resultImg/Image").sprite = TResources.loadSprite("icon/report/1_2_1", "jpg");
                } else {
                    GetTUI<Image>("mask/Panel/title/resultImg/Image").sprite = TResources.loadSprite("icon/report/1_2", "jpg");
                }
            }
        } else {
            // Viewer not in the attacker list: the same pictures are used with the flags swapped,
            // so 3 or 5 loads 1_1 and 1 or 4 loads 1_2; other flag values leave the picture
            // untouched.
            if (data.win_flag == 3 || data.win_flag == 5) //进攻
            {
                if (data.attack_result.hero_capture == 1) {
                    GetTUI<Image>("mask/Panel/title/resultImg/Image").sprite = TResources.loadSprite("icon/report/1_1_1", "jpg");
                } else {
                    GetTUI<Image>("mask/Panel/title/resultImg/Image").sprite = TResources.loadSprite("icon/report/1_1", "jpg");
                }
            } else if (data.win_flag == 2) {
                GetTUI<Image>("mask/Panel/title/resultImg/Image").sprite = TResources.loadSprite("icon/report/1_3", "jpg");
            } else if (data.win_flag == 1 || data.win_flag == 4) {
                if (data.defence_result.hero_capture == 1) {
                    GetTUI<Image>("mask/Panel/title/resultImg/Image").sprite = TResources.loadSprite("icon/report/1_2_1", "jpg");
                } else {
                    GetTUI<Image>("mask/Panel/title/resultImg/Image").sprite = TResources.loadSprite("icon/report/1_2", "jpg");
                }
            }
        }

        // E.g. win_flag 1 shows "com@win" to a viewer in the attacker list and "com@lose" to
        // anyone else; 4 and 5 swap "com@killAll" and "com@beKilledAll" the same way, and values
        // outside 1 to 5 leave the text unchanged.
        if (isDefOrAtk)
        {
            if(data.win_flag == 1) { resultTxt.text = LM.getText("com@win"); }
            else if(data.win_flag == 2) { resultTxt.text = LM.getText("com@draw"); }
            else if(data.win_flag == 3) { resultTxt.text = LM.getText("com@lose"); }
            else if (data.win_flag == 4) { resultTxt.text = LM.getText("com@killAll"); }
            else if (data.win_flag == 5) { resultTxt.text = LM.getText("com@beKilledAll"); }
        } else {
            if (data.win_flag == 1) { resultTxt.text = LM.getText("com@lose"); }
            else if (data.win_flag == 2) { resultTxt.text = LM.getText("com@draw"); }
            else if (data.win_flag == 3) { resultTxt.text = LM.getText("com@win"); }
            else if (data.win_flag == 4) { resultTxt.text = LM.getText("com@beKilledAll"); }
            else if (data.win_flag == 5) { resultTxt.text = LM.getText("com@killAll");  }
        }

        //slave 
        transform.Find("mask/Panel/title/slaveImg").gameObject.SetActive(false);
        // The badge is hidden first, then shown when either side captured; the viewer's own side
        // is checked first, and its capture gets "com@beSlaveHero", the other side's
        // "com@slaveHero".
        if (isDefOrAtk)
        {
            if(data.attack_result.hero_capture != 0) {
                transform.Find("mask/Panel/title/slaveImg").gameObject.SetActive(true);
                GetTText("mask/Panel/title/slaveImg/slaveTxt").text = LM.getText("com@beSlaveHero");
            } else if(data.defence_result.hero_capture != 0) {
                transform.Find("mask/Panel/title/slaveImg").gameObject.SetActive(true);
                GetTText("mask/Panel/title/slaveImg/slaveTxt").text = LM.getText("com@slaveHero");
            }
        } else {
            if(data.defence_result.hero_capture != 0) {
                transform.Find("mask/Panel/title/slaveImg").gameObject.SetActive(true);
                GetTText("mask/Panel/title/slaveImg/slaveTxt").text = LM.getText("com@beSlaveHero");
            } else if(data.attack_result.hero_capture != 0) {
                transform.Find("mask/Panel/title/slaveImg").gameObject.SetActive(true);
                GetTText("mask/Panel/title/slaveImg/slaveTxt").text = LM.getText("com@slaveHero");
            }
        }

        //steal
        GetTText("mask/Panel/source/render1/numTxt").text = this.data.rob_source1.ToString();
        GetTText("mask/Panel/source/render2/numTxt").text = this.data.rob_source2.ToString();
        GetTText("mask/Panel/source/render3/numTxt").text = this.data.rob_source3.ToString();
        GetTText("mask/Panel/source/render4/numTxt").text = this.data.rob_source4.ToString();
        GetTText("mask/Panel/source/render5/numTxt").text = this.data.rob_source5.ToString();

        // p1 always shows defence_result and p2 attack_result, whatever side the viewer is on;
        // only the army titles swap between "com@enemeyTroop" and "com@myTroop".
        Transform p1 = transform.Find("mask/Panel/players/p1");
        FightResult fr = this.data.defence_result;
        p1.Find("player/roleTxt").GetComponent<Text>().text = LM.getText("com@defencer");
        p1.Find("player/starter").GetComponent<PlayerInfoWithVipAndRank>().data = fr;
        p1.Find("player/picon").GetComponent<Image>().sprite = TResources.loadSprite("icon/head/" + fr.user_pic, "png");
        p1.Find("player/empireTxt").GetComponent<Text>().text = fr.city_name;
        p1.Find("player/posTxt").GetComponent<Text>().text = PositionUtil.getStr(fr.pos);
        p1.Find("player/powerNTxt").GetComponent<Text>().text = LM.getText("com@rankName02");
        // The N0 format adds group separators of the current culture and no decimals, with a minus
        // sign prefixed, e.g. 12345 gives "-12,345" under an en-US culture.
        p1.Find("player/powerTxt").GetComponent<Text>().text = "-" + fr.lose_score.ToString("N0");
        LM.setText(p1.Find("player/powerNTxt").GetComponent<Text>(), "com@power:");
        p1.Find("lose/title/Text").GetComponent<Text>().text = LM.getText("com@troopAndTrapLose");
        // The defender's loss adds destroyed defence buildings to dead troops, e.g. 300 dead plus
        // 50 destroyed shows 350; the attacker's figure below counts dead troops only.
        p1.Find("lose/loseTxt").GetComponent<Text>().text = (fr.total_die + this.data.defence_building_lose).ToString("N0");
        p1.Find("army/title/Text").GetComponent<Text>().text = isDefOrAtk ? LM.getText("com@enemeyTroop") : LM.getText("com@myTroop");
        p1.Find("army/troopTxt").GetComponent<Text>().text = fr.total_army.ToString("N0");
        p1.Find("army/hurtTxt").GetComponent<Text>().text = fr.total_hurt.ToString("N0");
        p1.Find("army/killedTxt").GetComponent<Text>().text = fr.total_die.ToString("N0");
        // Survivors are derived, not sent: e.g. total_army 1000 and total_die 250 show 750.
        p1.Find("army/liveTxt").GetComponent<Text>().text = (fr.total_army - fr.total_die).ToString("N0");

        p1.Find("trap/destroyTxt").GetComponent<Text>().text = this.data.defence_building_lose.ToString("N0");
        p1.Find("trap/leftTxt").GetComponent<Text>().text = this.data.defence_building_left.ToString("N0");
        p1.Find("trap/trapTxt").GetComponent<Text>().text = this.data.defence_building_num.ToString("N0");
        p1.Find("trap/saveTxt").GetComponent<Text>().text = this.data.defence_building_recover.ToString("N0");
        // A hero_id of 0 means no hero section, so its panel is hidden instead of filled.
        if(fr.hero_id == 0) {
            p1.Find("hero").gameObject.SetActive(false);
        } else {
            p1.Find("hero/nameTxt").GetComponent<Text>().text = fr.hero_name;
            p1.Find("hero/lvTxt").GetComponent<Text>().text = fr.hero_level.ToString();
            p1.Find("hero/expTxt").GetComponent<Text>().text = "+" + fr.hero_exp.ToString("N0");
        }

        p1.Find("tecAward/awardTxt").GetComponent<Text>().text = replaceBuffString(fr.research_buf);
        p1.Find("heroAward/awardTxt").GetComponent<Text>().text = replaceBuffString(fr.hero_buff);

        //player 2
        Transform p2 = transform.Find("mask/Panel/players/p2");
        FightResult ar = this.data.attack_result;
        p2.Find("player/roleTxt").GetComponent<Text>().text = LM.getText("com@attacker");
        p2.Find("player/starter").GetComponent<PlayerInfoWithVipAndRank>().data = ar;
        p2.Find("player/picon").GetComponent<Image>().sprite = TResources.loadSprite("icon/head/" + ar.user_pic, "png");
        p2.Find("player/empireTxt").GetComponent<Text>().text = ar.city_name;
        p2.Find("player/posTxt").GetComponent<Text>().text = PositionUtil.getStr(ar.pos);
        p2.Find("player/powerNTxt").GetComponent<Text>().text = LM.getText("com@rankName02");
        p2.Find("player/powerTxt").GetComponent<Text>().text = "-" + ar.lose_score.ToString("N0");
        LM.setText(p2.Find("player/powerNTxt").GetComponent<Text>(), "com@power:");
        p2.Find("lose/title/Text").GetComponent<Text>().text = LM.getText("com@troopLose");
        p2.Find("lose/loseTxt").GetComponent<Text>().text = ar.total_die.ToString("N0");
        p2.Find("army/title/Text").GetComponent<Text>().text = !isDefOrAtk ? LM.getText("com@enemeyTroop") : LM.getText("com@myTroop");
        p2.Find("army/troopTxt").GetComponent<Text>().text = ar.total_army.ToString("N0");
        p2.Find("army/hurtTxt").GetComponent<Text>().text = ar.total_hurt.ToString("N0");
        p2.Find("army/killedTxt").GetComponent<Text>().text = ar.total_die.ToString("N0");
        p2.Find("army/liveTxt").GetComponent<Text>().text = (ar.total_army - ar.total_die).ToString("N0");

        // The attacker column has no defence-building section, so that panel is always hidden.
        p2.Find("trap").gameObject.SetActive(false);

        if(ar.hero_id == 0) {
            p2.Find("hero").gameObject.SetActive(false);
        } else {
            p2.Find("hero/nameTxt").GetComponent<Text>().text = ar.hero_name;
            p2.Find("hero/lvTxt").GetComponent<Text>().text = ar.hero_level.ToString();
            p2.Find("hero/expTxt").GetComponent<Text>().text = "+" + ar.hero_exp.ToString("N0");
        }

        p2.Find("tecAward/awardTxt").GetComponent<Text>().text = replaceBuffString(ar.research_buf);
        p2.Find("heroAward/awardTxt").GetComponent<Text>().text = replaceBuffString(ar.hero_buff);
    }
    public void onDetail() {
        // The detail view receives the same FightData object this panel shows.
        BattleResultDetailReportView view = BattleResultDetailReportView.create();
        view.data = this.data;
    }
    public void onClose() {
        // Destroys the topmost object of this hierarchy, not only this component's own object.
        Destroy(transform.root.gameObject);
    }
    public void onClickHero(GameObject player) {
    }

    /// <summary>
    /// Builds one line per buff with a positive id, skipping the others; each line names the buff
    /// without its value.
    /// </summary>
    public string replaceBuffString(List<BuffResult> buflist)
    {
        // An empty list returns an empty string; every added line starts with a space and ends
        // with a newline, so the text ends with a line break.
        string bStr = string.Empty;
        buflist.ForEach(p =>
        {
            if (p.buff_id > 0)
            {
                FucDescVO fuc = FucDescConf.instance.getFucDescVOByID(p.buff_id);
                bStr += " " + fuc.GetReplaceDesc(0, p.buff_param, true) + "\n";
            }
        });
        return bStr;
    }

    public void onClickCity(GameObject player) {
        // The button on the object named "p1" moves to attack_result.pos and any other to
        // defence_result.pos; the report then closes.
        if(player.name == "p1") {
            new MoveToTileCommand().excute(this.data.attack_result.pos);
        } else {
            new MoveToTileCommand().excute(this.data.defence_result.pos);
        }
        onClose();
    }
}
