/*
 * Drives the troop-dispatch screen by reading the shared BattleTroopSession, which holds the
 * chosen troops, limits, hero state and dispatch reason. It shows transport capacity, army count,
 * march time and speed buff, and refreshes them on the session's ON_TROOP_CHANGE and ON_NUM_CHANGE
 * events. autoChoose fills the session list through sortTroop, which repeatedly picks the
 * strongest unit type; when a hero can be used, sortHero then gives the hero to one troop and
 * renumbers the ids. go validates the selection and may ask for confirmation before confirmGo
 * sends one request chosen by the session's reason. getTroops turns the session list into the
 * ArmyDesc list that each request carries.
 */
using UnityEngine;
using System.Collections.Generic;
using data;
using UnityEngine.UI;

public class BattleTroopView : MonoBehaviour
{


    private Text _troopTxt;
    private Text _armyTxt;
    private SimpleVList _list;
    private Text _timeTxt;
    private Text _buffTxt;
    /// <summary>
    /// Destination used for the march time and for most requests; while it is null, marchTime is 0.
    /// </summary>
    public Position targetPos;
    /// <summary>
    /// Receiving player for reinforce requests; only the REINFORCE and REINFORCE_MIRACLE branch of
    /// confirmGo reads it.
    /// </summary>
    public int targetUserID;
    public BattleTroopView()
    {
    }

    /// <summary>
    /// Returns the component of a fresh prefab instance; Start has not run yet, so callers can set
    /// targetPos and targetUserID on the returned view first.
    /// </summary>
    public static BattleTroopView create()
    {
        GameObject prefab = Resources.Load<GameObject>("ui/battle/BattleTroopView");
        GameObject view = Instantiate(prefab) as GameObject;
        return view.GetComponent<BattleTroopView>();
    }

    private void Start()
    {
        _timeTxt = this.GetTText("btns/Button/timeTxt");
        _buffTxt = this.GetTText("btns/Button/buffTxt");
        _troopTxt = this.GetTText("Panel/infoPanel/troopTxt");
        _armyTxt = this.GetTText("Panel/infoPanel/armyTxt");
        if (HeroService.GetInstance.hasHero)
        {
            transform.Find("heroPanel/hero").GetComponent<Image>().sprite = TResources.loadSprite("icon/hero/sprite/" + HeroService.GetInstance.heroInfo.hero_id);
        }
        GetComponent<Canvas>().worldCamera = UICamera.Instance.camera;
        _list = transform.Find("Panel/mask/list").GetComponent<SimpleVList>();
        // Each listener added here is removed in OnDestroy, because the session singleton outlives
        // this view.
        BattleTroopSession.instance.addEventListener("ON_TROOP_CHANGE", this.onTroopChange);
        BattleTroopSession.instance.addEventListener("ON_NUM_CHANGE", this.onNumChange);
        // The session is reset only after the listeners are attached, and onNumChange is then
        // called directly so the labels are filled even if no event fires.
        BattleTroopSession.instance.reset();
        onNumChange(null);

    }

    private void onNumChange(TEvent e)
    {
        _troopTxt.text = LM.getText("BattleUnitAttributeView@Text_TransportCapacity", BattleTroopSession.instance.totalCarry.ToString("N0"));
        int currentNum = BattleTroopSession.instance.totalChoosedNum;
        int maxNum = BattleTroopSession.instance.totalArmyNum;
        // Shows chosen/maximum, and only the maximum gets thousands separators.
        _armyTxt.text = LM.getText("com@armyNum:", currentNum + "/" + maxNum.ToString("N0"));
        // Within the limit the text keeps its normal tint; above it the text turns red, which is
        // the same case go rejects.
        _armyTxt.color = currentNum <= maxNum ? new Color(0.906666667f, 0.84888887f, 0.617777765f, 1) : Color.red;
        // With no troop placed, the time shows ??? instead of a computed march time.
        if (BattleTroopSession.instance.list.Count <= 0)
        {
            _timeTxt.text = LM.getText("com@time:", "???");
        }
        else
        {
            _timeTxt.text = LM.getText("com@time:", DateUtil.getTimeStr((int)marchTime));
        }
        // The buff is stored in ten-thousandths: 2500 becomes 0.25 and is shown as 25%.
        var buff = CalBuffUtil.getMartchSpeedTotalBuff(BattleTroopSession.instance.hasHero) / 10000f;
        _buffTxt.text = LM.getText("com@goodBuff:", buff * 100 + "%");
        refreshHero();
    }

    /// <summary>
    /// Tints the hero icon: gray when the session forbids a hero, full white when a hero is
    /// attached, and half-transparent white when a hero could be used but is not.
    /// </summary>
    private void refreshHero()
    {
        var hero = transform.Find("heroPanel/hero").GetComponent<Image>();
        if (!BattleTroopSession.instance.canUseHero)
        {
            hero.color = Color.gray;
        }
        else
        {
            if (BattleTroopSession.instance.hasHero)
            {
                hero.color = Color.white;
            }
            else
            {
                hero.color = new Color(1, 1, 1, 0.5f);
            }

        }
    }

    /// <summary>
    /// Travel time from the player's position to targetPos, using the march-speed buff
    /// (ten-thousandths scaled to a fraction) and the speed of the slowest chosen unit.
    /// </summary>
    private float marchTime
    {
        get
        {
            if (targetPos == null) return 0;
            var buff = CalBuffUtil.getMartchSpeedTotalBuff(BattleTroopSession.instance.hasHero) / 10000f;
            return WorldDistance.getRealMarchTime(LoginService.Instance.userPosition, targetPos, buff, true, BattleTroopSession.instance.slowestUnitMoveSpeed);
        }
    }

    private void OnDestroy()
    {
        BattleTroopSession.instance.removeEventListener("ON_TROOP_CHANGE", onTroopChange);
        BattleTroopSession.instance.removeEventListener("ON_NUM_CHANGE", this.onNumChange);
    }

    /// <summary>
    /// Rebuilds the list from the session and shows the empty hint when no troops remain. It then
    /// reuses onNumChange so the labels match the new list.
    /// </summary>
    private void onTroopChange(TEvent e)
    {
        _list.dataProvider = DataProviderUtil.getDataProvier(BattleTroopSession.instance.list);
        transform.Find("Panel/emptyTxt").gameObject.SetActive(BattleTroopSession.instance.list.Count == 0);
        onNumChange(null);
    }

    /// <summary>
    /// The checks run in a fixed order, and each failure shows an alert and stops. The order is:
    /// over the army limit, too many corps out, no troop with soldiers, target too far, and then
    /// two warnings that still let the player continue through confirmGo.
    /// </summary>
    public void go()
    {
        if (BattleTroopSession.instance.totalChoosedNum > BattleTroopSession.instance.totalArmyNum)
        {
            if (BattleTroopSession.instance.reason == SendTroopReasoinEnum.MASS_SUPPORT)
            {
                Alert.Show(null, LM.getText("com@ReinforceReachMaxForMass", BattleTroopSession.instance.totalArmyNum));
            }
            else
            {
                Alert.Show(null, LM.getText("com@ReinforceReachMax", BattleTroopSession.instance.totalArmyNum));
            }
            return;
        }
        // Armies already out plus source armies are counted against the corps limit; CITY_MF
        // dispatches skip this check.
        if (LoginService.Instance.loginInfo.home_user_data.army_info.out_army.Count + LoginService.Instance.loginInfo.home_user_data.army_info.source_army.Count >= CalBuffUtil.getMaxCorpsNum() && BattleTroopSession.instance.reason != SendTroopReasoinEnum.CITY_MF)
        {
            Alert.Show(null, LM.getText("com@tooMuchCrops"));
            return;
        }
        var troops = getTroops();
        // getTroops drops entries with zero soldiers, so an empty result means no soldier is
        // chosen at all.
        if (troops.Count == 0)
        {
            Alert.Show(null, LM.getText("com@needAtleastOneArmy"));
            return;
        }
        if (!WorldDistance.canMarch(marchTime))
        {
            Alert.Show(null, LM.getText("com@toFarToMarch"));
            return;
        }
        // Both warning dialogs take confirmGo as one callback; the other callback turns on the
        // matching tutorial frame of every troop render so the player can adjust the troops
        // instead.
        if (BattleTroopSession.instance.have1UnitEveryTroop())
        {
            var alert = Alert.Show(LM.getText("com@onlyOneUnitAlert"), confirmGo, (p) =>
            {
                var frames = GetComponentsInChildren<BattleTroopRender>();
                foreach (var frame in frames)
                {
                    frame.transform.Find("tuto/sliderFrame").gameObject.SetActive(true);
                }
            });
            alert.forceDestroyWhenBackKey = true;
            return;
        }
        // This warning only applies when a hero is allowed but not attached, and never for MF or
        // CITY_MF, because confirmGo refuses those outright without a hero.
        if (BattleTroopSession.instance.canUseHero && !BattleTroopSession.instance.hasHero && BattleTroopSession.instance.reason != SendTroopReasoinEnum.MF && BattleTroopSession.instance.reason != SendTroopReasoinEnum.CITY_MF)
        {
            var alert = Alert.Show(LM.getText("com@noHeroUnitAlert"), confirmGo, (p) =>
            {
                var frames = GetComponentsInChildren<BattleTroopRender>();
                foreach (var frame in frames)
                {
                    frame.transform.Find("tuto/heroFrame").gameObject.SetActive(true);
                }
            });
            alert.forceDestroyWhenBackKey = true;
            return;
        }


        confirmGo(null);
    }

    /// <summary>
    /// Sends exactly one request, chosen by the session's reason; a reason that matches no branch
    /// does nothing. Branches that call close() set PreView.isBack before destroying the object,
    /// while the mass-creation and monster branches destroy it directly.
    /// </summary>
    private void confirmGo(object param)
    {
        var troops = getTroops();
        if (BattleTroopSession.instance.reason == SendTroopReasoinEnum.NONE)
        {
            // Without an action type nothing is sent and the view stays open.
            if (BattleTroopSession.instance.armyActionType == 0)
            {
                return;
            }
            Position fromPos = LoginService.Instance.userPosition;
            Position toPos = this.targetPos;
            int userID = LoginService.Instance.userID;
            int type = BattleTroopSession.instance.armyActionType;
            // The hero id is sent only when a hero is both allowed and attached; otherwise it is
            // 0.
            int heroID = (BattleTroopSession.instance.canUseHero && BattleTroopSession.instance.hasHero) ? HeroService.GetInstance.heroInfo.hero_id : 0;
            BattleService.Instance.reqArmyAction(troops, userID, fromPos, toPos, type, heroID, BattleTroopSession.instance.heroTroopDex);
            // Switches to the battle scene only when it is not already loaded.
            if (Application.loadedLevelName != "BattleScene")
            {
                Application.LoadLevel("BattleScene");
            }
            SoundManager.playSound(SoundManager.instance.startMarchSound);
            close();
        }
        else if (BattleTroopSession.instance.reason == SendTroopReasoinEnum.REINFORCE
            || BattleTroopSession.instance.reason == SendTroopReasoinEnum.REINFORCE_MIRACLE)
        {
            BattleService.Instance.reqSendReinforce(troops, this.targetUserID, this.targetPos);
            SoundManager.playSound(SoundManager.instance.startMarchSound);
            close();
        }
        else if (BattleTroopSession.instance.reason == SendTroopReasoinEnum.MASS_SUPPORT)
        {
            // If the march takes at least as long as the mass has left, the player must confirm
            // first. The confirm callback then sends and closes exactly as the direct path below
            // does.
            if ((int)marchTime >= MassSession.instance.massLeftTime)
            {
                Alert.Show(LM.getText("com@toFarHint"), pa =>
                {
                    confirmMassSupport(); close();
                    SoundManager.playSound(SoundManager.instance.startMarchSound);
                }, null);
                return;
            }
            confirmMassSupport();
            SoundManager.playSound(SoundManager.instance.startMarchSound);
            close();
        }
        else if (BattleTroopSession.instance.reason == SendTroopReasoinEnum.UNLOCK_AND_MASS)
        {
            MassService.instance.reqAddFiledAndSendTroop(troops, LoginService.Instance.userID, LoginService.Instance.userPosition, MassSession.instance.massInfo.move_pos);
            close();
        }
        else if (BattleTroopSession.instance.reason == SendTroopReasoinEnum.CREATE_MASS)
        {

            // The target position is kept only when it equals the map centre; any other position
            // is replaced by null before reqStartMass.
            if (targetPos.x != BattleService.Instance.getMapCenterPos().x
                || targetPos.y != BattleService.Instance.getMapCenterPos().y)
            {
                targetPos = null;
            }
            MassService.instance.reqStartMass(MassSession.instance.targetID, 1, troops, MassSession.instance.massTimeDex, targetPos, BattleTroopSession.instance.heroTroopDex);
            Destroy(this.gameObject);
        }
        else if (BattleTroopSession.instance.reason == SendTroopReasoinEnum.MF)
        {
            // Monster attacks need a hero; without one, a prompt highlights the hero slots and
            // nothing is sent.
            if (!BattleTroopSession.instance.hasHero)
            {
                showNeedHeroAlert();
            }
            else
            {
                BattleService.Instance.reqArmyAction(troops, LoginService.Instance.userID, LoginService.Instance.userPosition, targetPos, ArmyActionType.NORMAL_MF, HeroService.GetInstance.heroInfo.hero_id, 0, BattleTroopSession.instance.monsterNode.res_id);
                SoundManager.playSound(SoundManager.instance.heroMarchSound);
                Destroy(this.gameObject);
            }

        }
        else if (BattleTroopSession.instance.reason == SendTroopReasoinEnum.CITY_MF)
        {
            if (!BattleTroopSession.instance.hasHero)
            {
                showNeedHeroAlert();
            }
            else
            {
                CityMonsterService.instance.reqAtkMonster(troops, BattleTroopSession.instance.heroTroopDex, HeroService.GetInstance.heroInfo.hero_id, BattleTroopSession.instance.cityMonsterPos);
                SoundManager.playSound(SoundManager.instance.heroMarchSound);
                Destroy(this.gameObject);
            }

        }


    }

    /// <summary>
    /// Shows the hero-required message, and its callback turns on the hero frame of every troop
    /// render; the back key destroys the alert.
    /// </summary>
    private void showNeedHeroAlert()
    {
        var alert = Alert.Show(p =>
        {
            var frames = GetComponentsInChildren<BattleTroopRender>();
            foreach (var frame in frames)
            {
                frame.transform.Find("tuto/heroFrame").gameObject.SetActive(true);
            }
        }, LM.getText("com@MFneedHero"));
        alert.forceDestroyWhenBackKey = true;
    }

    /// <summary>
    /// Mass support marches from the home city position, not from userPosition, to the mass's move
    /// position, with hero id 0 and hero index 0.
    /// </summary>
    private void confirmMassSupport()
    {
        Position fromPos = LoginService.Instance.loginInfo.home_user_data.base_info.city_position;
        Position toPos = MassSession.instance.massInfo.move_pos;
        int userID = LoginService.Instance.userID;
        BattleService.Instance.reqArmyAction(getTroops(), userID, fromPos, toPos, ArmyActionType.MASS, 0, 0);
    }

    /// <summary>
    /// Copies each session troop into a new ArmyDesc in list order, keeping only entries with more
    /// than 0 soldiers.
    /// </summary>
    private List<ArmyDesc> getTroops()
    {
        List<ArmyDesc> res = new List<ArmyDesc>();
        BattleTroopSession.instance.list.ForEach(armyVO =>
        {
            ArmyDesc desc = new ArmyDesc();
            desc.soldier_type = armyVO.type;
            desc.soldier_num = armyVO.num;
            if (desc.soldier_num > 0)
            {
                res.Add(desc);
            }
        });
        return res;
    }

    /// <summary>
    /// Sets PreView.isBack before destroying the object.
    /// </summary>
    public void close()
    {
        GetComponent<PreView>().isBack = true;
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Rebuilds the selection from scratch. If nothing is available but some troops are in repair,
    /// it offers the repair centre and leaves the current selection untouched. Otherwise it clears
    /// the list and builds one TroopOrderVO per unit source with the owned soldier count. sortTroop
    /// then places the troops, the hero is assigned if allowed, and ON_TROOP_CHANGE is dispatched
    /// so this view refreshes.
    /// </summary>
    public void autoChoose()
    {

        if (!BattleTroopSession.instance.haveAvialiableArmy && BattleTroopSession.instance.haveRepaireTroop)
        {
            Alert.Show(LM.getText("com@haveTroopInRepair"), p =>
            {
                RepairCenterView.Create().InitView(this.gameObject);
            });
            return;
        }

        BattleTroopSession.instance.list.Clear();
        if (BattleTroopSession.instance.getArmySource().Count == 0)
        {
            Alert.Show(null, LM.getText("com@notroopavilable"));
            return;
        }

        List<TroopOrderVO> list = new List<TroopOrderVO>();
        BattleTroopSession.instance.getArmySource().ForEach(p =>
        {
            TroopOrderVO vo = new TroopOrderVO();
            vo.power = (p as BattleUnitVO).power;
            vo.id = (p as BattleUnitVO).id;
            vo.type = (p as BattleUnitVO).type;
            vo.level = (p as BattleUnitVO).rank;
            vo.num = LoginService.Instance.getArmyDescByType(vo.id).soldier_num;
            list.Add(vo);
        });
        sortTroop(list);

        // The hero step ranks the troops already placed rather than unit types; index carries each
        // troop's id so sortHero can find the troop again.
        if (BattleTroopSession.instance.canUseHero)
        {
            list = new List<TroopOrderVO>();
            BattleTroopSession.instance.list.ForEach(p =>
            {
                BattleUnitVO unitvo = BattleUnitProxy.instance.getUnitVOByID(p.type);
                TroopOrderVO vo = new TroopOrderVO();
                vo.power = unitvo.power;
                vo.id = unitvo.id;
                vo.type = unitvo.type;
                vo.level = unitvo.rank;
                vo.num = p.num;
                vo.index = p.id;
                list.Add(vo);
            });
            sortHero(list);
        }

        BattleTroopSession.instance.dispatchEvent("ON_TROOP_CHANGE");
    }

    /// <summary>
    /// Greedy fill that places one troop per call. It drops types with no soldiers left, then sorts
    /// by usable power, descending: soldiers capped at one troop's capacity, times unit power. It
    /// places the best type as a new troop, subtracts what that troop took, and recurses while
    /// troop slots and types remain. Example: type A with 500 soldiers, power 10 and cap 300 scores
    /// 3000, while type B with 200 soldiers and power 20 scores 4000. B is placed first with its
    /// 200 soldiers and drops out on the next call.
    /// </summary>
    private void sortTroop(List<TroopOrderVO> list)
    {
        // The index steps back after RemoveAt so the element shifted into slot i is not skipped.
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].num <= 0)
            {
                list.RemoveAt(i);
                i--;
            }
        }

        list.Sort((p1, p2) =>
        {
            int p1Cap = CalBuffUtil.getArmyNumPerTroopByTecAndStrongHoldAndVIPAndDataCenter(p1.type);
            int p2Cap = CalBuffUtil.getArmyNumPerTroopByTecAndStrongHoldAndVIPAndDataCenter(p2.type);
            // Hero capacity only counts in the comparison while no troop has been placed yet, that
            // is, when ranking the first troop.
            if (BattleTroopSession.instance.canUseHero && BattleTroopSession.instance.list.Count == 0)
            {
                p1Cap += BattleTroopSession.instance.getHeroCap(p1.type);
                p2Cap += BattleTroopSession.instance.getHeroCap(p2.type);
            }
            int p1Num = Mathf.Min(p1.num, p1Cap);
            int power1 = p1Num * p1.power;

            int p2Num = Mathf.Min(p2.num, p2Cap);
            int power2 = p2Num * p2.power;

            if (power1 > power2)
            {
                return -1;
            }

            if (power1 < power2)
            {
                return 1;
            }

            return 0;
        });

        // Capped at one, so each call places a single troop and the next call re-sorts with the
        // reduced counts.
        int addCount = Mathf.Min(list.Count, BattleTroopSession.instance.troopNum - BattleTroopSession.instance.list.Count);
        if (addCount > 1)
        {
            addCount = 1;
        }
        for (int i = 0; i < addCount; i++)
        {
            TroopOrderVO vo = list[i];
            TroopVO troopVO = new TroopVO();
            // The new troop's id is its position in the session list, starting at 0.
            troopVO.id = BattleTroopSession.instance.list.Count;
            int troopCap = CalBuffUtil.getArmyNumPerTroopByTecAndStrongHoldAndVIPAndDataCenter(vo.type);

            // The troop takes the smaller of the remaining soldiers and the per-troop capacity;
            // sortHero adds the hero's extra capacity later.
            troopVO.num = Mathf.Min(vo.num, troopCap);
            troopVO.type = vo.id;
            vo.num -= troopVO.num;
            BattleTroopSession.instance.list.Add(troopVO);
        }

        addCount = Mathf.Min(list.Count, BattleTroopSession.instance.troopNum - BattleTroopSession.instance.list.Count);
        if (addCount > 0)
        {
            sortTroop(list);
        }
    }

    //使用排序数组匹配武将
    public void sortHero(List<TroopOrderVO> list)
    {
        // Scores each pair with weighted points. More soldiers earns 10000, a larger
        // soldiers-times-level earns 1000 and a unit type matching the current hero's skillType
        // earns 100. A larger soldiers-times-power earns 10 and a lower troop id earns 1. The
        // troop ranked first receives the hero.
        list.Sort((p1, p2) =>
        {
            int value1 = 0;
            int value2 = 0;

            //部队的多少
            int p1Num = p1.num;
            int p2Num = p2.num;

            if (p1Num > p2Num)
            {
                value1 += 10000;
            }
            else if (p1Num < p2Num)
            {
                value2 += 10000;
            }
            else
            {
                value1 = value2 = 10000;
            }

            //部队的级别
            int p1Power = p1Num * p1.level;
            int p2Power = p2Num * p2.level;

            if (p1Power > p2Power)
            {
                value1 += 1000;
            }
            else if (p1Power < p2Power)
            {
                value2 += 1000;
            }
            else
            {
                value1 = value2 = 1000;
            }

            //武将
            HeroVO heroVO = HeroDataProxy.instance.getHeroVOByid(HeroService.GetInstance.heroInfo.hero_id);
            if (heroVO.skillType == p1.type)
            {
                value1 += 100;
            }

            if (heroVO.skillType == p2.type)
            {
                value2 += 100;
            }

            if (p1.id < p2.id)
            {
                value1 += 1;
            }

            if (p1.id > p2.id)
            {
                value2 += 1;
            }

            //战力
            p1Power = p1Num * p1.power;
            p2Power = p2Num * p2.power;
            if (p1Power > p2Power)
            {
                value1 += 10;
            }
            else if (p1Power < p2Power)
            {
                value2 += 10;
            }

            if (value1 > value2)
            {
                return -1;
            }

            if (value1 < value2)
            {
                return 1;
            }

            return 0;
        });

        // Reads list[0], so at least one troop must have been placed before this runs.
        TroopVO hasHeroTroopVO = null;
        int heroTroopID = list[0].index;

        BattleTroopSession.instance.list.ForEach(p =>
        {
            if (p.id == heroTroopID)
            {
                // The hero adds its own capacity to the troop's soldier count, limited to the
                // soldiers of that type not already placed in a troop.
                int used = 0;
                BattleTroopSession.instance.list.ForEach(q => { if (q.type == p.type) used += q.num; });
                // Example: with 1000 owned and troops of this type holding 300 and 200, left is
                // 500, so a hero cap of 600 adds only 500.
                int left = LoginService.Instance.getArmyDescByType(p.type).soldier_num - used;
                p.num += Mathf.Min(BattleTroopSession.instance.getHeroCap(p.type), Mathf.Max(0, left));
                p.hasHero = true;
                hasHeroTroopVO = p;
            }
        });

        // Moves the hero troop to the front and keeps the rest in ascending id order.
        BattleTroopSession.instance.list.Sort((p1, p2) =>
        {
            int p1Score = 0;
            int p2Score = 0;

            if (p1.hasHero)
            {
                p1Score += 10;
            }

            if (p2.hasHero)
            {
                p2Score += 10;
            }

            if (p1.id < p2.id)
            {
                p1Score += 1;
            }

            if (p1.id > p2.id)
            {
                p2Score += 1;
            }

            if (p1Score > p2Score)
            {
                return -1;
            }

            if (p1Score < p2Score)
            {
                return 1;
            }

            return 0;
        });

        // Ids are rewritten to 0, 1, 2 and so on in the new order, so each id again equals the
        // troop's list position.
        int nextID = 0;
        BattleTroopSession.instance.list.ForEach(p => p.id = nextID++);


    }
    /// <summary>
    /// Opens ChooseBattleArmyView on top of this screen; both views listen for ON_TROOP_CHANGE on
    /// the session.
    /// </summary>
    public void manuChoose()
    {
        ChooseBattleArmyView.create();
    }
}

/// <summary>
/// Ranking record used by autoChoose. id is the unit id and num is the soldiers still unplaced
/// (sortTroop) or in the troop (sortHero); index is the troop id and is used only by sortHero.
/// </summary>
public class TroopOrderVO
{
    public int id;
    public int power;
    public int num;
    public int level;
    public int type;
    public int index;

}
