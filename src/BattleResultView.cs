/*
 * Shows one mail's battle report and lets the player step through mails and save or delete the
 * current one. initView stores the mail and its MailDesc. Setting mddata cancels any pending
 * refreshView and schedules a new one 0.015 seconds later, and so does a session change event, so
 * a burst of changes causes one redraw. refreshView marks the mail read, updates the header and
 * the navigation buttons, then either hands fight_data to the child BattleReportView (flag 1) or
 * builds the monster report itself (flag 2). Moving to another mail goes through
 * CreateMailViewHandle with this object named as the view to close.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;
using data;

public class BattleResultView : MonoBehaviour {

    public Sprite CollectImage;
    public Sprite UnCollectImage;
    GameObject closeObj = null;

    private Button saveBtn;

    public static BattleResultView create() {

        GameObject prefab = (GameObject)Resources.Load<GameObject>("ui/battle/BattleResultView");
        GameObject go = Instantiate(prefab) as GameObject;
        return go.GetComponent<BattleResultView>();
    }

    void Awake() {
        // The child report stays hidden until the data setter or refreshMonsterReport activates
        // it.
        transform.Find("BattleReportView").GetComponent<BattleReportView>().gameObject.SetActive(false);

        saveBtn = transform.Find("titlePanel/saveBtn").GetComponent<Button>();
    }

    void Start() {

        // Removed again in OnDestroy, together with the delete listener.
        TInstanceWithEventDispatcher<MailSession>.GetInstance.AddEventListener("ON_SESSION_CHANGE", OnSessionChange);
    }

    private MailVO _mailVO;

    private MailVO mailVO {
        get { return _mailVO; }
        set
        {
            _mailVO = value;
        }

    }

    /// <summary>
    /// With 1, a player fight is shown through the child BattleReportView; with 2,
    /// refreshMonsterReport builds the monster report. Other values leave the report area
    /// untouched.
    /// </summary>
    private int flag = 1;
    private MailDesc _mddata;

    private MailDesc mddata {
        set {
            _mddata = value;

            // Calling CancelInvoke before Invoke keeps at most one refresh pending, and the
            // delayed refresh reads mailVO and flag as they are when it runs.
            CancelInvoke("refreshView");
            Invoke("refreshView", 0.015f);
        }
        get { return _mddata; }
    }

    public void initView(MailVO mVO, MailDesc md, int f = 1, GameObject pre = null,GameObject close=null) {
        // 关闭上个功能界面
        transform.GetComponent<PreView>().preView = pre;

        mailVO = mVO;
        flag = f;
        mddata = md;
        // Holds the previous mail view, which LateUpdate destroys rather than this method.
        closeObj = close;
    }

    void LateUpdate() {

        if (closeObj != null) {
            // The destroy is delayed by 0.085 seconds and requested only once, because the field
            // is cleared straight away.
            Destroy(closeObj, 0.085f);
            closeObj = null;
        }
    }

    /// <summary>
    /// A write-only property that forwards the fight data to the child BattleReportView and shows
    /// it.
    /// </summary>
    public FightData data {
        set
        {
            transform.Find("BattleReportView").GetComponent<BattleReportView>().data = value;
            transform.Find("BattleReportView").GetComponent<BattleReportView>().gameObject.SetActive(true);
        }

    }

    void refreshView() {

        if (!mailVO.bIsReaded) {
            TInstanceWithEventDispatcher<MailSession>.GetInstance.ReadMailLocal(mailVO);
        }

        //保存的收藏邮件不允许再收藏
        if (mailVO.bIsSaved)
        {
            this.saveBtn.GetComponent<Image>().sprite = CollectImage;
            // Saved mails show the collected sprite and the button is disabled; OnSaveBtnClick
            // also returns early for them.
            this.saveBtn.interactable = false;
        }
        else
        {
            this.saveBtn.GetComponent<Image>().sprite = UnCollectImage;
        }
        

        // nIndex starts at 1. Up is enabled from the second mail on, and Down while nIndex is
        // below the session's nLoadCount: index 3 with 5 loaded enables both.
        if (mailVO.nIndex > 1) {
            this.GetTUI<Button>("ViewTopUI/Button_Up").interactable = true;
        }
        else {
            this.GetTUI<Button>("ViewTopUI/Button_Up").interactable = false;
        }

        if (mailVO.nIndex < TInstanceWithEventDispatcher<MailSession>.GetInstance.nLoadCount) {
            this.GetTUI<Button>("ViewTopUI/Button_Down").interactable = true;
        }
        else {
            this.GetTUI<Button>("ViewTopUI/Button_Down").interactable = false;
        }

        // The header reads like "3/20", with the session's nEndIndex after the slash.
        this.GetTUI<Text>("ViewTopUI/nameTxt").text = mailVO.nIndex + "/" + TInstanceWithEventDispatcher<MailSession>.GetInstance.nEndIndex;

        this.GetTUI<Text>("titlePanel/timeTxt").text = mailVO.strDate;
        this.GetTUI<Text>("titlePanel/Text_1").text = mailVO.strFromName;
        this.GetTUI<Text>("titlePanel/Text_2").text = mailVO.strTitle;
        // Flag 1 hides the monster-only panels before passing fight_data on, because the same
        // child also hosts the monster layout.
        if (flag == 1)
        {
            transform.Find("BattleReportView/mask/Panel/monsterTitlePanel").gameObject.SetActive(false);
            transform.Find("BattleReportView/mask/Panel/monsterVSPanel").gameObject.SetActive(false);
            transform.Find("BattleReportView/mask/Panel/monsterSkillPanel").gameObject.SetActive(false);
            transform.Find("BattleReportView/mask/Panel/monsterResearchPanel").gameObject.SetActive(false);
            transform.Find("BattleReportView/mask/Panel/PrizeMaterialPanel").gameObject.SetActive(false);
            this.data = mddata.fight_data;

        }
        else if (flag == 2)
        {
            refreshMonsterReport();
        }
    }

    /// <summary>
    /// Fired by the mail session; it uses the same delayed, de-duplicated refresh as the mddata
    /// setter.
    /// </summary>
    void OnSessionChange(TEvent pEvent) {

        CancelInvoke("refreshView");
        Invoke("refreshView", 0.015f);
    }

    public void OnNextBtnClick() {

        // Next is ignored once nIndex reaches nEndIndex; otherwise the session's mail at nIndex+1
        // is opened.
        if (mailVO.nIndex >= TInstanceWithEventDispatcher<MailSession>.GetInstance.nEndIndex) {
            return;
        }
        ChangeMailVO(TInstanceWithEventDispatcher<MailSession>.GetInstance.GetMailVOByIndex(mailVO.nIndex+1));
    }

    public void OnBeforeBtnClick() {

        if (mailVO.nIndex <= 1) {
            return;
        }
        ChangeMailVO(TInstanceWithEventDispatcher<MailSession>.GetInstance.GetMailVOByIndex(mailVO.nIndex-1));
    }

    /// <summary>
    /// Passes this view's PreView target on to the new mail view and names this game object as
    /// pCloseView.
    /// </summary>
    void ChangeMailVO(MailVO pMailVO) {

        CreateMailViewData cmvData = new CreateMailViewData();
        cmvData.pMailVO = pMailVO;
        // 防止不断刷新界面造成不断打开界面
        GameObject ppreView = transform.GetComponent<PreView>().preView;
        cmvData.pPreView = ppreView;
        cmvData.pCloseView = gameObject.transform.gameObject;

        CreateMailViewHandle v = new CreateMailViewHandle();
        v.excute(cmvData);
    }

    public void OnSaveBtnClick() {

        if (mailVO.bIsSaved) {
            return;
        }

        TInstanceWithEventDispatcher<MailService>.GetInstance.SaveMail(mailVO);
    }

    /// <summary>
    /// A confirmation goes to comfirmToDelete; the "no" button has no callback.
    /// </summary>
    public void OnDeleteBtnClick() {

        Alert.Show(LM.getText("com@askToDelete"), comfirmToDelete, null, null, LM.getText("com@yes"), LM.getText("com@no"));
    }

    void comfirmToDelete(object o) {

        // Listening starts only after the player confirms, and the listener is removed in
        // OnDestroy.
        TInstanceWithEventDispatcher<MailService>.GetInstance.AddEventListener("ON_DELETE_MAIL_SUCCESS", OnDeleteMailSuccess);
        TInstanceWithEventDispatcher<MailService>.GetInstance.DeleteMail(mailVO);
    }

    void OnDeleteMailSuccess(TEvent pEvent) {
        
        CmdRspDelMail delData = pEvent.data as CmdRspDelMail;
        // One reply can list several deleted mails, so this view closes only when the mail type
        // matches and the index list contains this mail's nInstID.
        if (delData.type == mailVO.nType && delData.index.IndexOf(mailVO.nInstID) != -1)
            Destroy(gameObject);
    }

    /// <summary>
    /// 返回
    /// </summary>
    public void onBack() {
        // Sets isBack on the root's PreView when it has one, then destroys the whole root object
        // rather than just this component's object.
        if (transform.root.GetComponent<PreView>() != null) {
            transform.root.GetComponent<PreView>().isBack = true;
        }
        
        Destroy(transform.root.gameObject);
    }
	
    /// <summary>
    /// 显示攻打城内部队界面
    /// </summary>
    private void refreshMonsterReport() {

        // The button group is shown only when there are army results for onDetail to list.
        if (mddata.monste_fight_result.army_result != null&&mddata.monste_fight_result.army_result.Count>0)
        {
            transform.Find("BattleReportView/mask/Panel/monsterBtnGroup").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("BattleReportView/mask/Panel/monsterBtnGroup").gameObject.SetActive(false);
        }
        transform.Find("BattleReportView").GetComponent<BattleReportView>().gameObject.SetActive(true);
        
        MonsteFightData mfdata = mddata.monste_fight_result;
        // The monster config found by id supplies the name, level, hp and resID used throughout
        // the rest of the panel.
        MonsterVO mvo = MonsterProxy.instance.getMonsterVOByID(mfdata.monster_id);

        this.GetTUI<Text>("titlePanel/Text_2").text = LM.getText("com@attack")+" "+mvo.name;

        Text tx1 = this.GetTUI<Text>("BattleReportView/mask/Panel/monsterVSPanel/P1/TxtPanel/Text_3");  //出战 部队名称 数量
        transform.Find("BattleReportView/mask/Panel/monsterTitlePanel").gameObject.SetActive(true);
        transform.Find("BattleReportView/mask/Panel/monsterVSPanel").gameObject.SetActive(true);
        transform.Find("BattleReportView/mask/Panel/monsterSkillPanel").gameObject.SetActive(true);
        transform.Find("BattleReportView/mask/Panel/monsterResearchPanel").gameObject.SetActive(true);
        transform.Find("BattleReportView/mask/Panel/PrizeMaterialPanel").gameObject.SetActive(true);        

        // These player-fight sections of the shared layout are hidden while the monster layout is
        // shown.
        transform.Find("BattleReportView/mask/Panel/title").gameObject.SetActive(false);
        transform.Find("BattleReportView/mask/Panel/source").gameObject.SetActive(false);
        transform.Find("BattleReportView/mask/Panel/players").gameObject.SetActive(false);
        transform.Find("BattleReportView/mask/Panel/btnGroup").gameObject.SetActive(false);

        LM.setText(transform.Find("BattleReportView/mask/Panel/monsterTitlePanel/titlePanel/Text").GetComponent<Text>(), "com@hitMonster", mvo.level.ToString());
        //背景图
        this.GetTUI<Image>("BattleReportView/mask/Panel/monsterTitlePanel/imgPanel/Image").sprite = TResources.loadSprite("icon/report/7", "jpg");

        this.GetTUI<Text>("BattleReportView/mask/Panel/monsterVSPanel/P1/title/Text").text = mfdata.user_name;

        this.GetTUI<Image>("BattleReportView/mask/Panel/monsterVSPanel/P1/Image").sprite = TResources.loadSprite("icon/hero/head/" + LoginService.Instance.loginInfo.home_user_data.hero_info.hero_id, "png");
        this.GetTUI<Text>("BattleReportView/mask/Panel/monsterVSPanel/P1/TxtPanel/Text_1/Text_2").text = abEXP(mfdata.hero_xp);

        tx1.text = "";
        int kill = 0, damage = 0, drit = 0; //击杀  重伤  击伤
        // Counts how many entries of each attack type have a nonzero count, not the sum of the
        // counts. Entries {type 1 count 5, type 1 count 2, type 3 count 1} give kill 2 and drit 1,
        // and other types are ignored.
        foreach (MonsterAttackType mat in mfdata.attack_type) {

            if (mat.count > 0) {
                switch (mat.type) {
                    case 1:
                        kill++;
                        break;
                    case 2:
                        damage++;
                        break;
                    case 3:
                        drit++;
                        break;
                }
            }
        }

        // Each nonzero tally adds one localized line built from its type key and tally, in the
        // order 1, 2, 3. LM.Replace then runs over the joined text.
        if (kill > 0) {
            string line1 = getHeroAttackType(1, kill) + "\n";
            tx1.text += line1;
        }
        if (damage > 0) {
            string line2 = getHeroAttackType(2, damage) + "\n";
            tx1.text += line2;
        }
        if (drit > 0) {
            string line3 = getHeroAttackType(3, drit) + "\n";
            tx1.text += line3;
        }
        tx1.text = LM.Replace(tx1.text);

        transform.Find("BattleReportView/mask/Panel/monsterVSPanel/P1/TxtPanel/Text_2").GetComponent<Text>().text = LM.getText("com@troopLoseWithP", inCityMonsterTroopLose().ToString());

        this.GetTUI<Text>("BattleReportView/mask/Panel/monsterVSPanel/P2/title/Text").text = mvo.name;
        this.GetTUI<Image>("BattleReportView/mask/Panel/monsterVSPanel/P2/Image").sprite = TResources.loadSprite("icon/monster/" + mvo.resID, "png");

        // Both ratios divide by the monster's configured hp. A loss of 250 and a current hp of
        // 600, out of 1000, give "-25.00%" and a slider at 0.6 labelled "60.00%".
        float hp1 = (mfdata.monster_loss_hp*1.0f)/mvo.hp; //这次打掉的HP百分比
        float hp2 = (mfdata.monster_cur_hp*1.0f)/mvo.hp;  //当前HP百分比
        this.GetTUI<Text>("BattleReportView/mask/Panel/monsterVSPanel/P2/TxtPanel/Text_1").text = "-" + (hp1*100).ToString("f2") + "%";
        this.GetTUI<Text>("BattleReportView/mask/Panel/monsterVSPanel/P2/TxtPanel/Slider/Text").text = (hp2*100).ToString("f2") + "%";
        this.transform.Find("BattleReportView/mask/Panel/monsterVSPanel/P2/TxtPanel/Slider").GetComponent<Slider>().value = hp2;

        SimpleVList svList = this.transform.Find("BattleReportView/mask/Panel/PrizeMaterialPanel").GetComponent<SimpleVList>();
        svList.dataProvider = DataProviderUtil.getDataProvier(mfdata.award_info);
        // NoMaterials is shown in place of an empty award list.
        if (mfdata.award_info.Count <= 0)
        {
            this.transform.Find("BattleReportView/mask/Panel/PrizeMaterialPanel/NoMaterials").gameObject.SetActive(true);
        }
        else
        {
            this.transform.Find("BattleReportView/mask/Panel/PrizeMaterialPanel/NoMaterials").gameObject.SetActive(false);
        }
        BufStatusInfo ai;
        string line5 = "" ;  
        string line6 = "" ;  

        for (int i = 0; i < mfdata.buf_status_info.Count; i++)
        {
            ai = mfdata.buf_status_info[i];
            
            // With func_param 1, the name comes from the hero skill tree config and goes to the
            // skill panel; with 2, it comes from the tech config and goes to the research panel.
            // Any other value throws, which stops the rest of the refresh.
            switch (ai.func_param)
            {
                case 1:
                     line5 +=HeroSkillTreeConfProxy.instance.getTecAdvancedVOByID(ai.func).name+"\n";
                     break;
                case 2:
                    line6 += TecConfProxy.instance.getTecAdvancedVOByID(ai.func).name+"\n";
                     break;
                default:
                    throw new System.Exception("buffInfo.func_param 错误 ： " + ai.func_param);
            }
        }
        this.GetTUI<Text>("BattleReportView/mask/Panel/monsterSkillPanel/Text").text = LM.Replace( line5 );

        this.GetTUI<Text>("BattleReportView/mask/Panel/monsterResearchPanel/Text").text = LM.Replace( line6 );
    }
    // 攻打怪物部队折损统计
    private int inCityMonsterTroopLose() {

        // Sums armylose over every army result; a null or empty list gives 0.
        int lose = 0;
        if (mddata.monste_fight_result.army_result != null && mddata.monste_fight_result.army_result.Count > 0) {

            foreach (ArmyResult ar in mddata.monste_fight_result.army_result) {
                lose += ar.armylose;
            }
        }

        return lose;
    }

    /// <summary>
    /// 点击显示详细情况
    /// </summary>
    public void onDetail() {

        BattleResultDetailReportView browv = BattleResultDetailReportView.create();
        // Opened without a pre view, so the detail view's PreView target is null.
        browv.initView(mddata.monste_fight_result.army_result);
    }

    /// <summary>
    /// Turns each award into {icon path, name, param text}, where the icon path is the type's
    /// folder plus the id: an item with id 12 gives "icon/item/12". Any award type not handled by
    /// the switch throws.
    /// </summary>
    private List<System.Array> getMaterialList(MonsteFightData mfdata) {

        List<System.Array> list = new List<System.Array>();
        foreach (AwardInfo ai in mfdata.award_info) {

            string name = string.Empty;
            string resID = string.Empty;
            switch (ai.type) {
                case AwardType.AWARD_ITEM:
                    name = TInstance<ItemConfProxy>.GetInstance.GetItemVOByID(ai.id).strName;
                    resID = "icon/item/" + ai.id;
                    break;
                case AwardType.AWARD_ARTICLE:  //装备
                    name = EquipmentProxy.GetInstance.GetEquipmentVOByID(ai.id).strName;
                    resID = "icon/equipment/" + ai.id;
                    break;
                case AwardType.AWARD_COREPARTS:
                    name = ForgeCoreConfProxy.GetInstance.GetForgeCoreVOByID(ai.id).strName;
                    resID = "icon/forge/core/" + ai.id;
                    break;
                case AwardType.AWARD_PARTS:
                    name = ForgePartConfProxy.GetInstance.GetForgePartVOByID(ai.id).strName;
                    resID = "icon/forge/part/" + ai.id;
                    break;
                case AwardType.AWARD_MATERIAL:  //材料
                    name = ForgeMaterialConfProxy.GetInstance.GetForgeMaterialVOByID(ai.id).strName;
                    resID = "icon/forge/material/"+ai.id;
                    break;
                case AwardType.AWARD_GEM:  //宝石
                    name = ForgeJewelConfProxy.GetInstance.GetForgeJewelVOByID(ai.id).strName;
                    resID = "icon/forge/jewel/" + ai.id;
                    break;
                default:
                    throw new System.Exception("maInfo.type 错误 ：" + ai.type);
            }
            list.Add(new string[] { resID, name, ai.param.ToString() });
        }
        return list;
    }
    /// <summary>
    /// 获得的城主经验
    /// </summary>
    /// <param name="exp"></param>
    /// <returns></returns>
    private string abEXP(int exp) {

        // Values up to 1000 are shown as they are; larger ones are scaled to two decimals, so 1500
        // gives "+1.50k" and 2500000 gives "+2.50m".
        string tnum = "0";
        if (exp <= 1000) {
            tnum = exp.ToString();
        }
        else if (exp > 1000 && exp < 1000000) {
            float t = exp * 1.0f / 1000;
            tnum = t.ToString("f2") + "k";
        }
        else if (exp >= 1000000) {
            float t = exp * 1.0f / 1000000;
            tnum = t.ToString("f2") + "m";
        }
        return "+" + tnum;
    }

    /// <summary>
    /// Builds the key "com@attackSuccess_" plus the type number and fills it with the count.
    /// </summary>
    private string getHeroAttackType(int i,int num) {

        return LM.getText("com@attackSuccess_" + i, num.ToString());
    }

    void OnDestroy() {

        // Every destruction sets isBack, including closing after a delete and closing when a newer
        // mail view replaces this one.
        transform.GetComponent<PreView>().isBack = true;

        // Drops the listeners added in Start and comfirmToDelete.
        TInstanceWithEventDispatcher<MailService>.GetInstance.RemoveEventListener("ON_DELETE_MAIL_SUCCESS", OnDeleteMailSuccess);
        TInstanceWithEventDispatcher<MailSession>.GetInstance.RemoveEventListener("ON_SESSION_CHANGE", OnSessionChange);
    }
}
