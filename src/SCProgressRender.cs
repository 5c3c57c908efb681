/*
 * Draws one progress row per kind of timed job (building, defence, forge, mass cooldown, mass
 * march, repair, super weapon, training), each subclass reading its ProgressInfo from data and
 * looking up the matching game record through its param. SCGenericRender.Start finds the slider,
 * texts and button, wires the button to acc, runs the subclass init, then updateProgress and
 * refreshView. refreshView sets the icon and name and starts a one-second tick that calls
 * updateProgress. updateProgress fills the slider and countdown from ProgressUpdateManager and
 * calls onFinish once progress reaches 1. Subclasses supply icon, name and label, and their acc
 * sends the matching command; the defence and repair rows also run their own one-second loop that
 * relabels the button between asking for help and accelerating.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using data;

using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;

//建筑建造
public class SCGenericBuildRender : SCGenericRender
{
      /// <summary>
      /// Flash effect on the accBtn child; init switches it off.
      /// </summary>
      FlashEffect _flashEffect;
	
	/// <summary>
	/// Time.time when init ran; acc ignores clicks that come within 0.2 seconds of it.
	/// </summary>
	float _startTime = 0;
	
	/// <summary>
	/// The three flags below cache what the last redraw showed, so updateProgress only touches the
	/// button and fill colours when the free or help state changes; _isFirstUpdate forces the first
	/// pass through.
	/// </summary>
	bool _isSentHelp = false;
	bool _isFree = false;
	bool _isFirstUpdate = true;

    /// <summary>
    /// Looked up again on every read, so each use in a method costs a fresh service call; param
    /// must parse as an int building position or int.Parse throws.
    /// </summary>
    private BuildingVO buildingVO
    {
        get
        {
            ProgressInfo info = data as ProgressInfo;
            if (info == null)
            {
                return null;
            }
			
			BuildingVO vo = BuildingService.instance.getBuildingVOByPos(int.Parse(info.param));
            return vo;
        }
    }

    /// <summary>
    /// Called from the base Start after the UI references are found and before the first
    /// updateProgress, so the start time is set before any click can reach acc.
    /// </summary>
    protected override void init()
    {
        _flashEffect = transform.Find("accBtn").GetComponent<FlashEffect>();
        _flashEffect.enabled = false;

        LM.setText(transform.Find("accBtn/Text").GetComponent<Text>(), "com@acc");
	
		_startTime = Time.time;
    }

    protected override Sprite getIconSprite()
    {
        return proIcons.buildIcon;
    }

    protected override string getIcon()
    {
        if (buildingVO == null)
        {
            return string.Empty;
        }
        return buildingVO.advancedVO.icon;
    }

    protected override string getName()
    {
        if (buildingVO == null)
        {
            return string.Empty;
        }
        // Status 1 is treated as upgrading: when the next-level config exists, the row shows the
        // name of the level being built, matching the upgrade label from getProcessName.
        if (buildingVO.baseInfo.status == 1 && BuildConfProxy.instance.getBuildAdvancedVOByID(buildingVO.advancedVO.nextLevelBuildingID) != null)
        {
            return BuildConfProxy.instance.getBuildAdvancedVOByID(buildingVO.advancedVO.nextLevelBuildingID).name;
        }
        return buildingVO.advancedVO.name;
    }

    protected override string getProcessName()
    {
        if (buildingVO!=null)
        {
            // Status 3 gives the deconstruct label, status 1 the upgrade label; any other status,
            // or no building, falls through to the build label.
            if (buildingVO.baseInfo.status == 3)
            {
                return LM.getText("ConfrimDestructView@decontructLabel");
            }
            else if (buildingVO.baseInfo.status == 1)
            {
                return LM.getText("com@upgrade");
            }
        }

        return LM.getText("com@build");
    }

    public override void acc()
    {
		// For example, a click 0.15 s after init fails the check and is dropped, while one at 0.3
		// s sends the command.
		if(Time.time-_startTime <= 0.2f){
			return;
		}
	
        new HandleBuildOrTecAccCommand().excute(data as ProgressInfo);
        // Adding DisableButton after the command is sent keeps the row from sending it again.
        transform.Find("accBtn").gameObject.AddComponent<DisableButton>();
    }

    /// <summary>
    /// 更新进度
    /// </summary>
    protected override void updateProgress()
    {
        // The base first fills the slider and countdown and may already have called onFinish
        // before the build-specific checks run.
        base.updateProgress();
		
		if (buildingVO == null)
        {
            return;
        }
		
		bool isFreeNow = isFree();
		bool isSentHelp = buildingVO.haveSendHelp;
		
		// Skips the repaint when nothing changed: with the row free both last time and now and the
		// help flag unchanged, the colours and label are left as they are.
		if((_isFirstUpdate == false) && 
			_isFree == isFreeNow && 
			isSentHelp == _isSentHelp ){
			return;
		}
	
		_isFree = isFreeNow;
		_isSentHelp = isSentHelp;
		_isFirstUpdate = false;
		
		
        // Free rows get a green fill and button with the free label; otherwise both go white and
        // the label asks for help until help has been sent, then reads accelerate.
        if (isFreeNow)
        {
            LM.setText(transform.Find("accBtn/Text").GetComponent<Text>(), "com@free");
            transform.Find("Slider/Fill Area/Fill").GetComponent<Image>().color = Color.green;
            transform.Find("accBtn").GetComponent<Image>().color = Color.green;
        }
        else
        {
            transform.Find("Slider/Fill Area/Fill").GetComponent<Image>().color = Color.white;
            transform.Find("accBtn").GetComponent<Image>().color = Color.white;
			
			
			if (!isSentHelp)
            {
                LM.setText(transform.Find("accBtn/Text").GetComponent<Text>(), "com@needHelp");
            }
            else
            {
                LM.setText(transform.Find("accBtn/Text").GetComponent<Text>(), "com@acc");
            }
			
        }
		
        // The row hides itself once one second or less is left, so it can disappear before the
        // slider reaches the end.
        if (ProgressUpdateManager.getLeftTime(data as ProgressInfo) <= 1)
        {
            gameObject.SetActive(false);
        }
    }

    bool isFree()
    {

        return ProgressUpdateManager.getIsFree(data as ProgressInfo);
    }

    int getFreeTime()
    {

        return ProgressUpdateManager.GetFreeTime();
    }
}

//城防系统
public class SCGenericDefenceRender : SCGenericRender
{
    /// <summary>
    /// This class's own loop handle; the base class keeps its tick handle in a separate private
    /// field.
    /// </summary>
    private Coroutine _cor;
    /// <summary>
    /// Set only as a side effect of reading pBattleUnitVOList, which resets it to 0 and adds up the
    /// unit counts.
    /// </summary>
    private int m_nTotalNum;

    /// <summary>
    /// Each enable stops any earlier check loop before starting a new one, so only one loop updates
    /// the label.
    /// </summary>
    void OnEnable()
    {
        if (_cor != null)
        {
            StopCoroutine(_cor);
        }
        _cor = StartCoroutine(checkCanSendHelp());
    }

    /// <summary>
    /// Only repair progress is relabelled: it asks for help when the player has a union and no
    /// DefenceWall help entry from this user is listed, and otherwise shows accelerate.
    /// </summary>
    void updateAccBtn()
    {
        ProgressInfo info = data as ProgressInfo;
        if (info == null || info.type != ProgressType.DefenceRepairProgress)
        {
            return;
        }
        bool isWaitingAcc = getHelpList().Find(p => { return p.type == (int)ArmyType.DefenceWall && p.uin == LoginService.Instance.userID; }) != null;
        if (!isWaitingAcc && LoginService.Instance.loginInfo.union_data != null)
        {
            LM.setText(transform.Find("accBtn/Text").GetComponent<Text>(), "com@needHelp");
        }
        else
        {
            LM.setText(transform.Find("accBtn/Text").GetComponent<Text>(), "com@acc");
        }
    }

    /// <summary>
    /// Returns an empty list when there is no union, so callers can run Find without a null check.
    /// </summary>
    List<UnionHelpInfo> getHelpList()
    {
        if (LoginService.Instance.loginInfo.union_data == null)
        {
            return new List<UnionHelpInfo>();
        }
        return LoginService.Instance.loginInfo.union_data.help_list;
    }

    IEnumerator checkCanSendHelp()
    {
        while (true)
        {
            updateAccBtn();
            yield return new WaitForSeconds(1);
        }
    }

    /// <summary>
    /// Rebuilds the list on every read: an empty param counts as 0, a param equal to WEAPON reads
    /// the missile queue and anything else reads the defence queue. With two entries of num 5 and
    /// 3, m_nTotalNum ends at 8.
    /// </summary>
    private List<BattleUnitVO> pBattleUnitVOList
    {
        get
        {
            m_nTotalNum = 0;
            ProgressInfo info = data as ProgressInfo;
            if (info == null)
            {
                return null;
            }

            List<BattleUnitVO> list = new List<BattleUnitVO>();
            int nParam = 0;
            if (info.param != string.Empty)
                nParam = int.Parse(info.param);

            if (nParam == (int)BattleUnitCategory.WEAPON)
            {
                foreach (DefenceInfo item in LoginService.Instance.loginInfo.home_user_data.tactics_missile.doing_info)
                {
                    list.Add(BattleUnitProxy.instance.getUnitVOByID(item.id));
                    m_nTotalNum += item.num;
                }
            }
            else
            {
                foreach (DefenceInfo item in LoginService.Instance.loginInfo.home_user_data.defence_info.doing_info)
                {
                    list.Add(BattleUnitProxy.instance.getUnitVOByID(item.id));
                    m_nTotalNum += item.num;
                }
            }

            return list;
        }
    }

    /// <summary>
    /// Training progress, and rows with no info, get the produce icon; every other type gets the
    /// repair icon.
    /// </summary>
    protected override Sprite getIconSprite()
    {
        ProgressInfo info = data as ProgressInfo;
        if (info == null)
        {
            return proIcons.produceDefenceIcon;
        }

        if (info.type == ProgressType.DefenceProgrss)
        {
            return proIcons.produceDefenceIcon;
        }
        else
        {
            return proIcons.fixDefenceIcon;
        }
    }

    protected override string getIcon()
    {
        ProgressInfo info = data as ProgressInfo;
        // The null and Count checks read the property again, so the total is recomputed on each
        // read and always matches the latest list.
        if (info == null || pBattleUnitVOList == null || pBattleUnitVOList.Count < 1)
        {
            return string.Empty;
        }
        return pBattleUnitVOList[0].icon;
    }

    protected override string getName()
    {
        ProgressInfo info = data as ProgressInfo;
        if (info == null || pBattleUnitVOList == null || pBattleUnitVOList.Count < 1)
        {
            return string.Empty;
        }
        // Training shows the first unit's name with the total count, e.g. "name x 8"; other types
        // show the repairing label with the same total.
        if (info.type == ProgressType.DefenceProgrss)
        {
            return pBattleUnitVOList[0].name + " x " + m_nTotalNum;
        }
        else
        {
            return LM.getText("com@Repairing") + " x " + m_nTotalNum;
        }
    }

    protected override string getProcessName()
    {
        ProgressInfo info = data as ProgressInfo;
        if (info == null)
        {
            // Returns null here instead of the empty string used by the other overrides.
            return null;
        }

        if (info.type == ProgressType.DefenceProgrss)
        {
            return LM.getText("com@Training");
        }
        else
        {
            return LM.getText("com@Repairing");
        }
    }

    public override void acc()
    {
        // Passes data on as it is, without casting it to ProgressInfo.
        new HandleDefenceSystemAccCommand().excute(data);
        transform.Find("accBtn").gameObject.AddComponent<DisableButton>();
    }
}

//装备锻造
public class SCGenericForgeRender : SCGenericRender
{
    /// <summary>
    /// Builds a new value object from the current forging_art on each read; data is only checked
    /// for null and is not otherwise used.
    /// </summary>
    private EquipmentAdvancedVO pEquipmentAdvancedVO
    {
        get
        {
            ProgressInfo info = data as ProgressInfo;
            if (info == null)
            {
                return null;
            }
            EquipmentAdvancedVO vo = new EquipmentAdvancedVO(LoginService.Instance.loginInfo.home_user_data.forge_info.forging_art);
            return vo;
        }
    }

    protected override void init()
    {
        LM.setText(transform.Find("accBtn/Text").GetComponent<Text>(), "com@acc");
    }

    protected override Sprite getIconSprite()
    {
        return proIcons.forgeIcon;
    }

    protected override string getName()
    {
        // Both the wrapper and its inner equipment must exist before the name is read.
        if (pEquipmentAdvancedVO == null || pEquipmentAdvancedVO.pEquipmentVO==null)
        {
            return string.Empty;
        }
        return pEquipmentAdvancedVO.pEquipmentVO.strName;
    }

    protected override string getProcessName()
    {
        return LM.getText("com@Forging");
    }

    public override void acc()
    {
        new HandleForgeAccCommand().excute(data as ProgressInfo);
        transform.Find("accBtn").gameObject.AddComponent<DisableButton>();
    }
}

//集结冷却
public class SCGenericMassCDRender : SCGenericRender
{
    /// <summary>
    /// param is parsed as the mass creator's id; there is no null check, so data must be a
    /// ProgressInfo whose param is numeric.
    /// </summary>
    public UnionAttack info
    {
        get
        {
            ProgressInfo info = data as ProgressInfo;
            return MassService.instance.getMassByCreater(int.Parse(info.param));
        }
    }
    protected override void init()
    {
        base.init();
        // _btn is already set here because the base Start finds it before calling init; the button
        // reads check instead of accelerate.
        _btn.transform.Find("Text").GetComponent<Text>().text = LM.getText("com@check");
    }

    protected override Sprite getIconSprite()
    {
        return proIcons.massCDIcon;
    }

    protected override string getName()
    {
        if (info == null)
        {
            return string.Empty;
        }

        // Writes the target text into _nameTxt directly as well as returning it; the position
        // shown is move_pos, while acc moves to attack_pos.
        string str = LM.getText("com@targetpos:", PositionUtil.getStr(info.move_pos));
        this._nameTxt.text = str;
        return str;
    }

    protected override string getProcessName()
    {
        return LM.getText("com@massing");
    }

    public override void acc()
    {
        // No DisableButton is added here, so the check button can be used again.
        new MoveToTileCommand().excute(info.attack_pos);
    }
}

//集结行军
public class SCGenericMassMarchRender : SCGenericRender
{
    /// <summary>
    /// param is passed straight through as the army index string.
    /// </summary>
    public ArmyShowInfo armyInfo
    {
        get
        {
            ProgressInfo info = data as ProgressInfo;
            return LoginService.Instance.getArmyInfoByIndex(info.param);
        }
    }
    protected override void init()
    {
        base.init();
        _btn.transform.Find("Text").GetComponent<Text>().text = LM.getText("com@check");
    }
    protected override string getProcessName()
    {
        // A temporary ArmyShowInfo of type UnionAttack with status 1 exists only so MartchNameUtil
        // can produce the march label.
        ArmyShowInfo info = new ArmyShowInfo();
        info.type = (int)ArmyType.UnionAttack;
        info.status = 1;
        return MartchNameUtil.getName(info);
    }
    protected override Sprite getIconSprite()
    {
        return proIcons.massIcon;
    }
    protected override string getName()
    {
        ProgressInfo info = data as ProgressInfo;
        // Finds the union attack whose main army has begun (begin not 0) and whose progress param
        // matches this row.
        UnionAttack attack = LoginService.Instance.loginInfo.union_data.union_attack_list.Find(p => p.main_army.progress_info.begin != 0 && p.main_army.progress_info.param == info.param);
        if (attack != null)
        {
            string str = LM.getText("com@targetpos:", PositionUtil.getStr(attack.attack_pos));
            this._nameTxt.text = str;
            return str;
        }
        return string.Empty;
    }

    public override void acc()
    {
        ProgressInfo info = data as ProgressInfo;
        ArmyShowInfo armyInfo = LoginService.Instance.getArmyInfoByIndex(info.param);
        // When the player's own army list has no entry for this index, an ArmyShowInfo is built
        // from the matching union attack; if neither exists, null is passed to the move command.
        if (armyInfo == null)
        {
            List<UnionAttack> attacks = LoginService.Instance.loginInfo.union_data.union_attack_list;
            UnionAttack attack = attacks.Find(p => p.main_army.progress_info.param == info.param && p.main_army.progress_info.begin != 0);
            if (attack != null)
            {
                armyInfo = new ArmyShowInfo();
				armyInfo.from = attack.move_pos;
                armyInfo.target = attack.attack_pos;
                // begin and totaltime are narrowed to int for ArmyShowInfo.
                armyInfo.begin_time = (int)attack.main_army.progress_info.begin;
                armyInfo.total_time = (int)attack.main_army.progress_info.totaltime;
				armyInfo.index = attack.main_army.progress_info.param;
            }
        }
        new MoveToArmyCommand().excute(armyInfo);
    }
}

//生产渲染基类
public class SCGenericRender : ARender
{
    /// <summary>
    /// The four references below are found by child path in Start and are used by every subclass.
    /// </summary>
    protected Slider _slider;
    protected Text _nameTxt;
    protected Text _timeTxt;
    protected Button _btn;

    /// <summary>
    /// Taken from the same GameObject in Start; the subclasses read their fixed sprites from it.
    /// </summary>
    public SCProgressIcons proIcons;

    /// <summary>
    /// Handle of the tick loop; refreshView starts it only while this is null.
    /// </summary>
    private Coroutine _cor;
    /// <summary>
    /// 0 means no request is tracked; while checkServerTrans runs, the button stays disabled as
    /// long as SocketWrapper reports this id in transit.
    /// </summary>
    protected uint _transID = 0;

    /// <summary>
    /// References are found before init because subclass init methods use _btn and the child texts;
    /// a progress pass runs before the first refreshView, and _needRefreshView is then cleared.
    /// </summary>
    void Start()
    {
        proIcons = GetComponent<SCProgressIcons>();
        _slider = transform.Find("Slider").GetComponent<Slider>();
        _nameTxt = transform.Find("Slider/nameTxt").GetComponent<Text>();
        _timeTxt = transform.Find("Slider/timeTxt").GetComponent<Text>();
        _btn = transform.Find("accBtn").GetComponent<Button>();
        LM.setText(transform.Find("accBtn/Text").GetComponent<Text>(), "com@acc");
        _btn.onClick.AddListener(acc);

        init();

        updateProgress();
        refreshView();
        _needRefreshView = false;
    }

    /// <summary>
    /// Removes the click handler added in Start; _btn is null if Start never ran.
    /// </summary>
    void OnDestroy()
    {
        if (_btn != null)
        {
            _btn.onClick.RemoveListener(acc);
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    protected virtual void init()
    {

    }

    /// <summary>
    /// 刷新视图
    /// </summary>
    protected override void refreshView()
    {
        // The name is cleared before getName runs because some overrides write _nameTxt themselves
        // before returning.
        transform.Find("Image").GetComponent<Image>().sprite = getIconSprite();
		_nameTxt.text = string.Empty;
        _nameTxt.text = getName();

		
        // Unity cannot start a coroutine on an inactive GameObject, so the tick begins only while
        // the row is active, and only once.
        if (_cor == null && gameObject.activeSelf)
        {
            _cor = StartCoroutine(tick());
        }
    }

    protected virtual string getProcessName()
    {
        return string.Empty;
    }

    protected virtual Sprite getIconSprite()
    {
        // The default loads the sprite named by getIcon as a png; the super weapon row relies on
        // this because it overrides getIcon but not this method.
        return TResources.loadSprite(getIcon(), "png");
    }

    protected virtual string getIcon()
    {
        return string.Empty;
    }

    protected virtual string getName()
    {
        return string.Empty;
    }

    IEnumerator tick()
    {
        while (true)
        {
            updateProgress();
            yield return new WaitForSeconds(1f);
        }
    }

    /// <summary>
    /// 更新进度
    /// </summary>
    protected virtual void updateProgress()
    {
        // Rows with no ProgressInfo are left untouched.
        ProgressInfo info = data as ProgressInfo;
        if (info == null)
        {
            return;
        }
        float progress = getProgress();
        _slider.value = progress;
        
        int leftTime = ProgressUpdateManager.getLeftTime(data as ProgressInfo);
		
		// A negative remaining time, e.g. -3 after the end has passed, is shown as zero.
		if(leftTime <0){
			leftTime = 0;
		}
        _timeTxt.text = DateUtil.getTimeStr(leftTime);

        // At progress 1 or more the countdown is forced to 00:00 and onFinish runs on every tick
        // that reaches this point.
        if (progress >= 1)
        {
            _timeTxt.text = "00:00";
            onFinish();
        }
    }

    protected virtual float getProgress()
    {
        return ProgressUpdateManager.getProgress(data as ProgressInfo);
    }

    /// <summary>
    /// Stops the tick but leaves _cor set, so a later refreshView will not start it again; the
    /// button is disabled.
    /// </summary>
    protected virtual void onFinish()
    {
        if (_cor != null)
        {
            StopCoroutine(_cor);
        }
        transform.Find("accBtn").GetComponent<Button>().interactable = false;
    }

    /// <summary>
    /// Polls every half second and enables the button whenever no tracked request is in transit.
    /// </summary>
    protected virtual IEnumerator checkServerTrans()
    {
        while (true)
        {
            if (_transID != 0 && SocketWrapper.getInTrans(_transID))
            {
                _btn.interactable = false;
            }
            else
            {
                _btn.interactable = true;
            }
            yield return new WaitForSeconds(0.5f);
        }
    }

    /// <summary>
    /// 加速
    /// </summary>
    public virtual void acc()
    {

    }
}

//救护中心
public class SCGenericRepairRender : SCGenericRender
{
    /// <summary>
    /// This class's own help-check loop handle, separate from the base tick handle.
    /// </summary>
    private Coroutine _cor;

    protected override void init()
    {
        LM.setText(transform.Find("accBtn/Text").GetComponent<Text>(), "com@acc");
    }

    /// <summary>
    /// Each enable stops any earlier check loop before starting a new one.
    /// </summary>
    void OnEnable()
    {
        if (_cor != null)
        {
            StopCoroutine(_cor);
        }
        _cor = StartCoroutine(checkCanSendHelp());
    }

    void updateAccBtn()
    {
        // Looks for a help entry of the repair type from this user; with a union and no such entry
        // the button asks for help, otherwise it reads accelerate.
        bool isWaitingAcc = getHelpList().Find(p => { return p.type == (int)ProgressType.RepearProgress && p.uin == LoginService.Instance.userID; }) != null;
        if (!isWaitingAcc && LoginService.Instance.loginInfo.union_data != null)
        {
            LM.setText(transform.Find("accBtn/Text").GetComponent<Text>(), "com@needHelp");
        }
        else
        {
            LM.setText(transform.Find("accBtn/Text").GetComponent<Text>(), "com@acc");
        }
    }

    List<UnionHelpInfo> getHelpList()
    {
        if (LoginService.Instance.loginInfo.union_data == null)
        {
            return new List<UnionHelpInfo>();
        }
        return LoginService.Instance.loginInfo.union_data.help_list;
    }

    IEnumerator checkCanSendHelp()
    {
        while (true)
        {
            updateAccBtn();
            yield return new WaitForSeconds(1);
        }
    }

    protected override Sprite getIconSprite()
    {
        return proIcons.fixTroopIcon;
    }

    protected override string getName()
    {
        // Sums soldier_num over the repair queue, e.g. 10 and 15 give "x 25"; without hospital
        // info only the plain label is shown.
        int num = 0;
        if (LoginService.Instance.loginInfo.home_user_data.building_info.hospital_info == null)
        {
            return LM.getText("com@Repairing");
        }
        foreach (ArmyDesc arm in LoginService.Instance.loginInfo.home_user_data.building_info.hospital_info.repear_army)
        {
            num += arm.soldier_num;
        }

        return LM.getText("com@Repairing") + " x " + num;
    }

    protected override string getProcessName()
    {
        return LM.getText("com@Repairing");
    }

    public override void acc()
    {
        new HandleRepairCenterAccCommand().excute(data);
        transform.Find("accBtn").gameObject.AddComponent<DisableButton>();
    }
}

//超级武器
class SCGenericSWRender : SCGenericRender
{
    /// <summary>
    /// Finds the super weapon whose inst_id equals param and wraps its type; param is parsed once
    /// per list element, and null is returned when nothing matches.
    /// </summary>
    private SWAdvancedVO vo
    {
        get
        {
            ProgressInfo pro = data as ProgressInfo;
            SuperWeaponInfo  info = SWService.instance.superWeaponInfoList.Find(p =>
            {
                return p.inst_id == int.Parse(pro.param);
            });
            if (info != null)
            {
                return new SWAdvancedVO(info.type);
            }
            return null;
        }
    }

    protected override string getIcon()
    {
        if (vo != null)
        {
            return vo.icon;
        }
        return string.Empty;
    }

    protected override string getName()
    {
        if (vo != null)
        {
            return vo.name;
        }

        return string.Empty;
    }

    protected override string getProcessName()
    {
        return LM.getText("com@making");
    }

    public override void acc()
    {
        ProgressInfo info = data as ProgressInfo;
        // Uses the same acceleration command as building rows.
        new HandleBuildOrTecAccCommand().excute(info);
        transform.Find("accBtn").gameObject.AddComponent<DisableButton>();
    }
}

//兵营训练
public class SCGenericTrainRender : SCGenericRender
{
    /// <summary>
    /// Reads the unit type currently in training; returns null when there is no data or no training
    /// entry.
    /// </summary>
    BattleUnitVO battleUnitVO
    {
        get
        {
            ProgressInfo info = data as ProgressInfo;
            if (info == null)
            {
                return null;
            }
            if (LoginService.Instance.loginInfo.home_user_data.army_info.training_info.army_desc == null)
                return null;
            BattleUnitVO vo = BattleUnitProxy.instance.getUnitVOByID(LoginService.Instance.loginInfo.home_user_data.army_info.training_info.army_desc.soldier_type);
            return vo;
        }
    }

    protected override Sprite getIconSprite()
    {
        return proIcons.produceTroopIcon;
    }

    protected override string getIcon()
    {
        if (battleUnitVO == null)
        {
            return string.Empty;
        }
        return battleUnitVO.icon;
    }

    protected override string getName()
    {
        if (battleUnitVO == null)
        {
            return string.Empty;
        }
        // The count comes from the same training entry whose soldier type gave the unit, e.g.
        // "name x 20".
        return battleUnitVO.name + " x " + LoginService.Instance.loginInfo.home_user_data.army_info.training_info.army_desc.soldier_num;
    }

    protected override string getProcessName()
    {
        return LM.getText("com@Training");
    }

    public override void acc()
    {
        new HandleMilitaryFactoriesAccCommand().excute(data);
        transform.Find("accBtn").gameObject.AddComponent<DisableButton>();
    }
}

/// <summary>
/// Sprite slots on the same GameObject, reached by the renders through proIcons; each render above
/// returns one of the single-name fields from getIconSprite.
/// </summary>
public class SCProgressIcons : MonoBehaviour
{
    public Sprite buildIcon;
    public Sprite produceDefenceIcon;
    public Sprite fixDefenceIcon;
    public Sprite forgeIcon;
    public Sprite massCDIcon;
    public Sprite massIcon;
    public Sprite fixTroopIcon;
    public Sprite produceTroopIcon;
    public Sprite marchIcon, heroMarchIcon, heroBackIcon, backIcon, collectIcon, missileIcon, nukeIcon, sourceHelpIcon, spyIcon;
    public Sprite dayMissionIcon, unionMissionIcon, vipMissionIcon, researchIcon;
}
