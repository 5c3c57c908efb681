/*
 * Detail popup for one prisoner hero: create builds it from a prefab, and initView fills it with
 * the prison record, the hero-info reply and the view to return to. Setting data schedules
 * refreshView 0.015 s later, so info must already be set, and initView sets it first. refreshView
 * draws the labels, the icon and the names, enables Button_5 only for type 1 after release_time,
 * and runs a one-second countdown. Release and kill go through a confirmation Alert to
 * HackBaseService, and its RELEASE_HERO and KILL_HERO events close the popup.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using data;

public class HackBaseSecondView : MonoBehaviour
{
    Coroutine coroutine = null;

    /// <summary>
    /// Loads the prefab from Resources and returns the HackBaseSecondView component on the new
    /// instance.
    /// </summary>
    public static HackBaseSecondView create()
    {
        GameObject prefab = Resources.Load<GameObject>("ui/building/HackBaseSecondView");
        GameObject go = GameObject.Instantiate(prefab) as GameObject;
        return go.GetComponent<HackBaseSecondView>();
    }
    /// <summary>
    /// Order matters here: info is assigned before data, because the data setter schedules
    /// refreshView, which reads info.
    /// </summary>
    public void initView(DBPrisonInfo prisonInfo,CmdRspHeroInfo heroInfo, GameObject preView)
    {
        GetComponent<PreView>().preView = preView;
        info = prisonInfo;
        data = heroInfo;                
    }

    DBPrisonInfo _info;
    public DBPrisonInfo info
    {
        get
        {
            return _info;
        }
        set
        {
            _info = value;            
        }
    }

    CmdRspHeroInfo _data;
    CmdRspHeroInfo data
    {
        get 
        {
            return _data;
        }
        set {
            _data = value;

            // CancelInvoke drops a pending refresh, so several assignments within the delay lead
            // to a single refreshView call.
            CancelInvoke("refreshView");
            Invoke("refreshView",0.015f);
        }
    }
    // Use this for initialization
    void Start()
    {        
        LM.setText(this.GetTText("ViewTopUI/nameTxt"), "com@heroData");
        // Both handlers destroy this object, and OnDestroy removes the two listeners.
        TInstanceWithEventDispatcher<HackBaseService>.GetInstance.AddEventListener(HackBaseService.RELEASE_HERO, releaseSuccess);
        TInstanceWithEventDispatcher<HackBaseService>.GetInstance.AddEventListener(HackBaseService.KILL_HERO,killSuccess);
    }    
    void refreshView()
    {
        // Button_5 becomes interactable only when type is 1 and server time is past release_time;
        // in every other case it is disabled.
        if (info.type == 1)
        {
            this.GetTUI<Text>("Panel/Panel_1/Slider/leftTxt").text = LM.getText("com@hackBaseKillTime");
            if (LoginService.Instance.serverTime > info.release_time)
            {
                this.GetTUI<Button>("Panel/Panel_2/btnPanel/Button_5").interactable = true;
            }
            else
            {
                this.GetTUI<Button>("Panel/Panel_2/btnPanel/Button_5").interactable = false;
            }
        }
        else
        {
            this.GetTUI<Text>("Panel/Panel_1/Slider/leftTxt").text = LM.getText("com@hackBaseReleaseTime");
            this.GetTUI<Button>("Panel/Panel_2/btnPanel/Button_5").interactable = false;
        }
        // The sprite path is built from hero_id; for example, hero_id 12 loads icon/hero/sprite/12
        // as a png.
        this.GetTUI<Image>("Panel/Panel_2/imgPanel/Image").sprite = TResources.loadSprite("icon/hero/sprite/" + info.hero_id,"png");
        this.GetTUI<Text>("Panel/Panel_3/Panel_1/nameLevelTxt").text = info.hero_name + "  " + LM.getText("com@LvTxt") + info.hero_level;
        LM.setText(this.GetTUI<Text>("Panel/Panel_3/Panel_1/playerTxt"), "com@owner:", info.user_name);
        
        
        if (coroutine != null)
        {
            StopCoroutine(coroutine);
        }
        coroutine = StartCoroutine(updateProgress());
        
        // StartCoroutine already ran refreshTimeSlider once while coroutine held the old handle,
        // so the stop in there could not reach the new loop; this block stops the loop once time
        // is up.
        if (LoginService.Instance.serverTime > info.release_time)
        {
            if (coroutine != null)
            {
                StopCoroutine(coroutine);
            }
            this.GetTUI<Text>("Panel/Panel_1/Slider/timeTxt").text = "00:00:00";
            this.GetTUI<Slider>("Panel/Panel_1/Slider").value = 1;
        }
    }

    IEnumerator updateProgress()
    {
        while (true)
        {
            refreshTimeSlider();

            yield return new UnityEngine.WaitForSeconds(1);
        }
    }

    void refreshTimeSlider()
    {
        if (LoginService.Instance.serverTime > info.release_time)
        {
            // Enables Button_5 for type 1 when the countdown ends while the popup is open.
            this.GetTUI<Button>("Panel/Panel_2/btnPanel/Button_5").interactable = info.type == 1;
            if (coroutine != null)
            {
                StopCoroutine(coroutine);
            }
            this.GetTUI<Text>("Panel/Panel_1/Slider/timeTxt").text = "00:00:00";
            this.GetTUI<Slider>("Panel/Panel_1/Slider").value = 1;
        } 
        else 
        {
            // The fraction matches the list row: time elapsed since release_time minus
            // status_last_time, divided by status_last_time.
            int beganTime = info.release_time - info.status_last_time;
            int endTime = info.release_time;
            int nowTime = LoginService.Instance.serverTime - beganTime;

            float scaling = (float)nowTime / (float)info.status_last_time;
            this.GetTUI<Slider>("Panel/Panel_1/Slider").value = scaling;
            
            int surplusTime = endTime - LoginService.Instance.serverTime;
            this.GetTUI<Text>("Panel/Panel_1/Slider/timeTxt").text = DateUtil.getTimeStr(surplusTime);
        }
    }
    //技能按钮
    public void skillBtn()
    {
        // Reads the skill ids from data.hero_info, which is the hero-info reply handed to
        // initView.
        HeroSkillTreeViewForOther.create(data.hero_info.id_list).GetComponent<PreView>().preView = gameObject;
    }
    //装备按钮
    public void equipmentBtn()
    {
        HeroPropertyView.create().initView(info.user, gameObject);
    }
    public void sendToOwnerBtn()
    {
        SendMailView.Create().InitViewWithUserID(info.user, gameObject);
    }
    //释放按钮
    public void releaseBtn()
    {
        Alert.Show(LM.getText("com@confirmRelease"),confirmRelease,null,null, LM.getText("com@yes"), LM.getText("com@no"));
    }

    //击杀按钮
    public void killBtn()
    {

        // Kill is offered only from base level 15; at lower levels an alert shows the
        // level-requirement text instead of a confirmation.
        if (LoginService.Instance.loginInfo.home_user_data.base_info.level >= 15)
        {
            Alert.Show(LM.getText("com@confirmKill"), confirmKill, null, null, LM.getText("com@yes"), LM.getText("com@no"));
        } 
        else 
        {
            Alert.Show(null, LM.getText("com@killNeedLevel"));
        }
    }
    
    public void changeNameBtn()
    {

    }

    //释放
    void confirmRelease(object o)
    {
        // Only the request is sent here; the popup closes when the service dispatches the matching
        // event.
        SoundManager.playSound(SoundManager.instance.releaseHero);
        TInstanceWithEventDispatcher<HackBaseService>.GetInstance.reqReleaseHero(info.user);
    }
    //击杀
    void confirmKill(object o)
    {
        SoundManager.playSound(SoundManager.instance.killHero);
        TInstanceWithEventDispatcher<HackBaseService>.GetInstance.reqKillHero(info.user);
    }
    void releaseSuccess(TEvent e)
    {
        Destroy(gameObject);
    }
    void killSuccess(TEvent e)
    {
        Alert.Show(null, LM.getText("com@KillSuccess"));
        Destroy(gameObject);
    }
    void OnDestroy()
    {
        TInstanceWithEventDispatcher<HackBaseService>.GetInstance.RemoveEventListener(HackBaseService.RELEASE_HERO,releaseSuccess);
        TInstanceWithEventDispatcher<HackBaseService>.GetInstance.RemoveEventListener(HackBaseService.KILL_HERO,killSuccess);
    }
}
