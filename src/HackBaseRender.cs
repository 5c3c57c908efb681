/*
 * Shows one prisoner row: the hero and owner names, a label chosen by type, and a slider with a
 * countdown that a one-second coroutine updates until server time passes release_time. Assigning
 * the row's data through the prisoninfo setter registers for the hero-info reply and requests
 * details for that user. The matching reply is kept in heroInfo and triggers a redraw. Clicking
 * the row opens HackBaseSecondView with both records, and OnDestroy removes the listener.
 */
using data;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class HackBaseRender : ARender
{    
    Coroutine coroutine = null;
    DBPrisonInfo _prisoninfo;
    /// <summary>
    /// The setter has side effects: every assignment calls AddEventListener and sends a new request
    /// for _prisoninfo.user.
    /// </summary>
    private DBPrisonInfo prisoninfo
    {
        set
        {
            _prisoninfo = value;
            TInstanceWithEventDispatcher<HeroService>.GetInstance.AddEventListener("RSP_CMD_RSP_HERO_INFO_SUCCESS", receiveRSPHeroInfo);        
            TInstanceWithEventDispatcher<HeroService>.GetInstance.reqHeroPropertyOrPlayerDetails(_prisoninfo.user);

        }
        get
        {
            return _prisoninfo;
        }
    }

    CmdRspHeroInfo _heroInfo;
    private CmdRspHeroInfo heroInfo
    {
        set
        {
            _heroInfo = value;
        }
        get
        {
            return _heroInfo;
        }
    }

    void Start()
    {        
    }

    protected override void refreshView()
    {

        // Only a refresh with new data (a first one, or a reused row) assigns it; later refreshes
        // (e.g. after the hero-info reply) reuse it and do not re-request.
        if (prisoninfo != data)
        {
            prisoninfo = data as DBPrisonInfo;
        }        
        this.GetTUI<Text>("leftPanel/upTxt").text = prisoninfo.hero_name;
        LM.setText(this.GetTUI<Text>("leftPanel/downTxt"), "com@owner:", prisoninfo.user_name);
                
        // Type 1 selects the kill-time label, and any other value selects the release-time label.
        if (prisoninfo.type == 1)
        {
            this.GetTUI<Text>("rightPanel/Text").text = LM.getText("com@hackBaseKillTime");
        }
        else
        {
            this.GetTUI<Text>("rightPanel/Text").text = LM.getText("com@hackBaseReleaseTime");
        }
        // Stopping the previous coroutine before starting a new one keeps each refresh from adding
        // another once-per-second loop.
        if (coroutine != null)
        {
            StopCoroutine(coroutine);
        }
        coroutine = StartCoroutine(updateProgress());
        
        // StartCoroutine runs refreshTimeSlider once before it returns, while coroutine still
        // holds the previous handle, so the stop inside refreshTimeSlider cannot reach the new
        // loop; this block stops the new loop and sets the finished state.
        if (LoginService.Instance.serverTime > prisoninfo.release_time)
        {
            if (coroutine != null)
            {
                StopCoroutine(coroutine);
            }            
            this.GetTUI<Slider>("rightPanel/Slider").value = 1;
            this.GetTUI<Text>("rightPanel/Slider/Text").text = "00:00:00";
            this.GetTUI<Text>("rightPanel/Text").text = LM.getText("com@allowToKill");
        } 
    }

    /// <summary>
    /// Stores the reply for onClickRender; replies for other users are ignored.
    /// </summary>
    void receiveRSPHeroInfo(TEvent e)
    {
        CmdRspHeroInfo info = e.data as CmdRspHeroInfo;
        // A null payload passes this check and clears heroInfo.
        if (info != null && info.user != prisoninfo.user)
        {
            return;
        }
        heroInfo = info;
        refreshView();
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
        if (LoginService.Instance.serverTime > prisoninfo.release_time)
        {
            if (coroutine != null)
            {
                StopCoroutine(coroutine);
            }            
            this.GetTUI<Slider>("rightPanel/Slider").value = 1;
            this.GetTUI<Text>("rightPanel/Text").text = LM.getText("com@allowToKill");
            this.GetTUI<Text>("rightPanel/Slider/Text").text = "00:00:00";
        } 
        else 
        {
            // Worked example: release_time 1000 and status_last_time 600 give beganTime 400; at
            // serverTime 700, nowTime is 300, the slider is 0.5 and 300 seconds remain.
            int beganTime = prisoninfo.release_time - prisoninfo.status_last_time;
            int endTime = prisoninfo.release_time;
            int nowTime = LoginService.Instance.serverTime - beganTime;

            float scaling = (float)nowTime / (float)prisoninfo.status_last_time;
            this.GetTUI<Slider>("rightPanel/Slider").value = scaling;
            
            int surplusTime = endTime - LoginService.Instance.serverTime;
            this.GetTUI<Text>("rightPanel/Slider/Text").text = DateUtil.getTimeStr(surplusTime);
        }
    }

    public override void onClickRender()
    {
        // heroInfo stays null until the matching reply arrives, and it is passed on as it is.
        HackBaseSecondView.create().initView(prisoninfo, heroInfo, transform.root.gameObject);
    }

    void OnDestroy()
    {        
        // Removes the listener that the prisoninfo setter added.
        TInstanceWithEventDispatcher<HeroService>.GetInstance.RemoveEventListener("RSP_CMD_RSP_HERO_INFO_SUCCESS", receiveRSPHeroInfo);                
    }
}
