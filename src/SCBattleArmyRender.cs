/*
 * Renders one marching army row. Start caches the child widgets. refreshView then shows or hides
 * the recall button, restarts a one-second coroutine that drives the progress slider and countdown
 * from server time, shows the hero head icon and picks an action icon by army type. The button
 * handlers open a speed-up purchase, ask to confirm a recall, or move to the army and close the
 * enclosing view. data must be an ArmyInfo, and armyShowInfo casts it on every access.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SCBattleArmyRender : ARender
{
    private Text _txt;
    private Slider _slider;
    private Button _backBtn;
    private Coroutine _cor;
    private Image _heroIcon;

    /// <summary>
    /// The child lookups must come before the first refreshView, because refreshView uses _backBtn,
    /// _heroIcon and the slider. After this first refresh, _needRefreshView is cleared.
    /// </summary>
    void Start()
    {
        _txt = transform.Find("Panel/Slider/txt").GetComponent<Text>();
        _slider = transform.Find("Panel/Slider").GetComponent<Slider>();
        _backBtn = transform.Find("btns/backBtn").GetComponent<Button>();
        _heroIcon = transform.Find("Panel/heroIcon").GetComponent<Image>();
        refreshView();
        _needRefreshView = false;
    }

    data.ArmyShowInfo armyShowInfo
    {
        get
        {
            return (data as data.ArmyInfo).show_info;
        }
    }

    protected override void refreshView()
    {
        if (this.data == null)
        {
            return;
        }

        var vo = this.armyShowInfo;
        // The recall button is shown only while status is 1. isBackRun treats every other status
        // as returning.
        if (isBackRun)
        {
            _backBtn.gameObject.SetActive(false);
        }
        else
        {
            _backBtn.gameObject.SetActive(true);
        }

        // Stopping the previous coroutine keeps a single tick loop per render when refreshView
        // runs again with new data.
        if (_cor != null)
            StopCoroutine(_cor);
        _cor = StartCoroutine(tick());

        // Types 9 and 10 hide the recall button whatever the status, overriding the choice made
        // just above.
        bool isMonsterAct = (vo.type == 9 || vo.type == 10);
        if (isMonsterAct)
        {
            _backBtn.gameObject.SetActive(false);
        }

        // A hero_id of 0 means no hero. Otherwise the sprite is loaded from icon/hero/head/
        // followed by the id.
        if ((data as data.ArmyInfo).hero_id != 0)
        {
            _heroIcon.gameObject.SetActive(true);
            _heroIcon.sprite = TResources.loadSprite("icon/hero/head/" + (data as data.ArmyInfo).hero_id, "png");
        }
        else
        {
            _heroIcon.gameObject.SetActive(false);
        }

        refreshActIcon();


    }
    /// <summary>
    /// A returning army gets the back icon, or the hero back icon when isHeroAct is true. Otherwise
    /// type selects the sprite: 2, 4, 5 and unknown types share the march icon, and 12 and 13 share
    /// the hero march icon. For example, type 11 with status 1 shows heroBackIcon even though
    /// isBackRun is false.
    /// </summary>
    void refreshActIcon()
    {
        SCProgressIcons icons = GetComponent<SCProgressIcons>();
        Image img = this.GetTImage("Panel/actIcon");
        if (isBackRun)
        {
            img.sprite = !isHeroAct ? icons.backIcon : icons.heroBackIcon;
        }
        else
        {
            if (armyShowInfo.type == 2)
            {
                img.sprite = icons.marchIcon;
            }
            else if (armyShowInfo.type == 3)
            {
                img.sprite = icons.collectIcon;
            }
            else if (armyShowInfo.type == 6)
            {
                img.sprite = icons.massCDIcon;
            }
            else if (armyShowInfo.type == 7)
            {
                img.sprite = icons.massIcon;
            }
            else if (armyShowInfo.type == 9)
            {
                img.sprite = icons.missileIcon;
            }
            else if (armyShowInfo.type == 12)
            {
                img.sprite = icons.heroMarchIcon;
            }
            else if (armyShowInfo.type == 10)
            {
                img.sprite = icons.nukeIcon;
            }
            else if (armyShowInfo.type == 5)
            {
                img.sprite = icons.marchIcon;
            }
            else if (armyShowInfo.type == 4)
            {
                img.sprite = icons.marchIcon;
            }
            else if (armyShowInfo.type == 11)
            {
                img.sprite = icons.heroBackIcon;
            }
            else if (armyShowInfo.type == 8)
            {
                img.sprite = icons.sourceHelpIcon;
            }
            else if (armyShowInfo.type == 1)
            {
                img.sprite = icons.spyIcon;
            }
            else if (armyShowInfo.type == 13)
            {
                img.sprite = icons.heroMarchIcon;
            }
            else
            {
                img.sprite = icons.marchIcon;
            }

        }
    }
    protected bool isBackRun
    {
        get
        {
            return armyShowInfo.status != 1;
        }
    }

    /// <summary>
    /// True when a hero is set but army_desc is empty, meaning the hero travels without troops.
    /// </summary>
    protected bool isHeroAct
    {
        get
        {
            var vo = data as data.ArmyInfo;
            if (vo.hero_id != 0 && vo.army_desc.Count == 0)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Each second this sets the slider range to 0..total_time and its value to the elapsed time,
    /// serverTime minus begin_time. The label shows total_time minus that elapsed time. Example:
    /// begin_time 1000, total_time 300 and serverTime 1100 give a value of 100 and 200 seconds
    /// left. The loop never ends on its own; it stops only through StopCoroutine in refreshView or
    /// when the component goes away.
    /// </summary>
    IEnumerator tick()
    {
        while (true)
        {
            if (data != null)
            {
                var vo = armyShowInfo;
                _slider.maxValue = vo.total_time;
                _slider.minValue = 0;
                _slider.value = LoginService.Instance.serverTime - vo.begin_time;
                _txt.text = MartchNameUtil.getName(vo) + "   " + DateUtil.getTimeStr(vo.total_time - (LoginService.Instance.serverTime - vo.begin_time));
                yield return new WaitForSeconds(1);
            }
            else
            {
                yield return new WaitForSeconds(1);
            }
        }
    }

    /// <summary>
    /// Type 6 finds its progress in the mass march list by matching param to the army index. Every
    /// other type asks ProgressService by index. The root GameObject of this row's hierarchy is
    /// passed as pPreView.
    /// </summary>
    public void onAcc()
    {
        var vo = armyShowInfo;
        QuickBuyData _param = new QuickBuyData();
        if (vo.type == 6)
        {
            _param.pProgressInfo = MassService.instance.getMassMarchProgresses(false).Find(p => p.param == vo.index);
        }
        else
        {
            _param.pProgressInfo = ProgressService.instance.getProgressInfoByArmyIndex(vo.index);
        }
        _param.pPreView = transform.root.gameObject;
        new QuickBuyCommand().excute(_param);
    }

    /// <summary>
    /// The recall request is not sent here. It is sent only from confirmBack, the callback handed
    /// to UseSingleItemView.show.
    /// </summary>
    public void onBack()
    {
        var tip = LM.getText("com@callBack");
        UseSingleItemView.show(352, tip, confirmBack);
    }

    private void confirmBack()
    {
        var vo = armyShowInfo;
        BattleService.Instance.reqCallBack(vo.inst_id);
    }

    /// <summary>
    /// Moves to the army first, then asks an ancestor to close the view.
    /// </summary>
    public void onGo()
    {
        new MoveToArmyCommand().excute(armyShowInfo);
        close();
    }


    /// <summary>
    /// SendMessageUpwards reaches any closeView on this object or its parents. With
    /// DontRequireReceiver, having no receiver does not cause an error.
    /// </summary>
    private void close()
    {
        SendMessageUpwards("closeView", SendMessageOptions.DontRequireReceiver); ;
    }
}
