/*
 * Shows the player's VIP level, points, progress to the next level and remaining VIP time.
 * Assigning data, from initView or after the VIP service reports RSP_VIP_INFO_SUCCESS, looks up
 * level entries from VIPProxy and schedules refreshView, which fills the labels, slider and ten
 * level icons and starts a per-second countdown while VIP is active. Start finds the labels
 * refreshView writes to and registers the listener that OnDestroy removes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class VIPView : MonoBehaviour
{
    private data.DBVipInfo _data;
    private Text vipTime;

    private VIPVO currentLevelVO;
    private VIPVO _preLevelVO = null;
    private VIPVO _nextLevelVO = null;
    private Text vipdetail;
    private Coroutine _cor;

    /// <summary>
    /// Loads the prefab from Resources and returns the VIPView on the new instance; callers then
    /// call initView.
    /// </summary>
    public static VIPView create()
    {
        GameObject go = Resources.Load<GameObject>("ui/vip/VIPView");

        GameObject view = Instantiate(go) as GameObject;

        return view.GetComponent<VIPView>();
    }

    public void initView(GameObject preView = null)
    {
        // PreView receives the view to go back to; null is allowed.
        GetComponent<PreView>().preView = preView;

        data = LoginService.Instance.loginInfo.home_user_data.vip_info;
    }

    public data.DBVipInfo data
    {
        get
        {
            return _data;
        }
        set
        {
            _data = value;

            currentLevelVO = VIPProxy.instance.getVIPVOByLevel(_data.vip_level);
            // A previous level is only looked up from level 2 up; at level 1 or below preLevelVO
            // is set to null.
            if (_data.vip_level - 1 > 0)
            {
                preLevelVO = VIPProxy.instance.getVIPVOByLevel(_data.vip_level - 1);
            }
            else
            {
                preLevelVO = null;
            }

            nextLevelVO = VIPProxy.instance.getVIPVOByLevel(_data.vip_level + 1);

            // Cancelling first means several assignments within 0.015 seconds lead to a single
            // refreshView call.
            CancelInvoke("refreshView");
            Invoke("refreshView", 0.015f);
        }
    }

    /// <summary>
    /// Returns a new empty VIPVO when no entry is held, so refreshView can read rankPoint without
    /// null checks.
    /// </summary>
    private VIPVO preLevelVO
    {
        get
        {
            if(_preLevelVO == null)
            {
                return new VIPVO();
            }
            return _preLevelVO;
        }
        set
        {
            _preLevelVO = value;
        }
    }

    /// <summary>
    /// Same fallback as preLevelVO, used when the next-level entry is null.
    /// </summary>
    private VIPVO nextLevelVO
    {
        get
        {
            if(_nextLevelVO == null)
            {
                return new VIPVO();
            }
            return _nextLevelVO;
        }
        set
        {
            _nextLevelVO = value;
        }
    }

    void Start()
    {
        LM.setText(this.GetTText("ViewTopUI/nameTxt"), "com@VIP");

        vipdetail = this.GetTText("mask/list/Panel/Text");

        vipTime = this.GetTUI<Text>("mask/list/Panel/Panel_5/render_1/Text_2");

        TInstanceWithEventDispatcher<VIPService>.GetInstance.AddEventListener("RSP_VIP_INFO_SUCCESS", addVIPSuccess);
    }

    private void refreshView()
    {
        LM.setText(vipdetail, "com@VIPView_9");
        // Below level 10 the bar runs from the current level to the next.
        if (this.data.vip_level < 10)
        {
            this.GetTUI<Text>("mask/list/Panel_1/TxtPanel_2/Text_LEFT_1").text = LM.getText("com@VIP") + " " + (this.data.vip_level);
            this.GetTUI<Text>("mask/list/Panel_1/TxtPanel_2/Text_LEFT_2").text = "(" + currentLevelVO.rankPoint.ToString("N0") + ")";

            this.GetTUI<Text>("mask/list/Panel_1/TxtPanel_2/Text_RIGHT_1").text = LM.getText("com@VIP") + " " + (this.data.vip_level + 1);
            this.GetTUI<Text>("mask/list/Panel_1/TxtPanel_2/Text_RIGHT_2").text = "(" + nextLevelVO.rankPoint.ToString("N0") + ")";

            // Fraction of the way between the two thresholds: with rankPoint 1000 for the current
            // level, 3000 for the next and 2000 points, the slider is (2000 - 1000) / (3000 -
            // 1000) = 0.5.
            float width = (float)((int)this.data.points - currentLevelVO.rankPoint) / (float)(nextLevelVO.rankPoint - currentLevelVO.rankPoint);
            transform.Find("mask/list/Panel_1/Panel_3/Slider").GetComponent<Slider>().value = width;
        }
        else
        {
            // At level 10 or above the bar shows the previous and current levels and stays full.
            this.GetTUI<Text>("mask/list/Panel_1/TxtPanel_2/Text_LEFT_1").text = LM.getText("com@VIP") + " " + (this.data.vip_level - 1);
            this.GetTUI<Text>("mask/list/Panel_1/TxtPanel_2/Text_LEFT_2").text = "(" + preLevelVO.rankPoint.ToString("N0") + ")";

            this.GetTUI<Text>("mask/list/Panel_1/TxtPanel_2/Text_RIGHT_1").text = LM.getText("com@VIP") + " " + (this.data.vip_level);
            this.GetTUI<Text>("mask/list/Panel_1/TxtPanel_2/Text_RIGHT_2").text = "(" + currentLevelVO.rankPoint.ToString("N0") + ")";

            transform.Find("mask/list/Panel_1/Panel_3/Slider").GetComponent<Slider>().value = 1f;
        }

        this.GetTUI<Text>("mask/list/Panel_1/Panel_3/Slider/Handle Slide Area/Handle/Text").text = "(" + this.data.points.ToString("N0") + ")";

        for(int i = 1;i <= 10;i++)
        {
            this.GetTUI<Image>("mask/list/Panel/Panel/Panel_3/VIPImgRender_" + i + "/vipImg").sprite = TResources.loadSprite("icon/vip/" + i, "png");
        }

        // While VIP is active the time label turns green and the countdown restarts, stopping any
        // earlier one so only one runs.
        if (TInstanceWithEventDispatcher<VIPService>.GetInstance.isInVIP)
        {
            vipTime.color = new Color(0.145f, 0.416f, 0.188f);

            if(_cor != null)
            {
                StopCoroutine(_cor);
            }
            _cor = StartCoroutine(updateProgress());
        }
        else
        {
            vipTime.text = LM.getText("com@notActive");
            vipTime.color = new Color(0.733f, 0.094f, 0.094f);
        }

        this.GetTUI<Text>("mask/list/Panel/Panel_5/render_2/Text_2").text = this.data.vip_level.ToString();
        this.GetTUI<Text>("mask/list/Panel/Panel_5/render_3/Text_2").text = this.data.points.ToString("N0") + LM.getText("com@vippoint");
        this.GetTUI<Text>("mask/list/Panel/Panel_5/render_4/Text_2").text = "+ " + this.data.next_login_points + LM.getText("com@vippoint");
        this.GetTUI<Text>("mask/list/Panel/Panel_5/render_5/Text_2").text = this.data.cur_streak + "d";

        for (int i = 1; i <= 10; i++)
        {
            // Levels up to the player's own are unlocked at full colour; higher ones show a lock
            // and are tinted dark grey.
            if (i <= this.data.vip_level)
            {
                transform.Find("mask/list/Panel/Panel/Panel_3/VIPImgRender_" + i + "/lockImg").gameObject.SetActive(false);
                transform.Find("mask/list/Panel/Panel/Panel_3/VIPImgRender_" + i + "/vipImg").GetComponent<Image>().color = new Color(1f, 1f, 1f);
            }
            else
            {
                transform.Find("mask/list/Panel/Panel/Panel_3/VIPImgRender_" + i + "/lockImg").gameObject.SetActive(true);
                transform.Find("mask/list/Panel/Panel/Panel_3/VIPImgRender_" + i + "/vipImg").GetComponent<Image>().color = new Color(0.25f, 0.25f, 0.25f);
            }
        }
    }

    private IEnumerator updateProgress()
    {
        for (; ; )
        {
            // Once VIP lapses the label switches to the inactive text and the loop ends.
            if (!TInstanceWithEventDispatcher<VIPService>.GetInstance.isInVIP)
            {
                vipTime.text = LM.getText("com@notActive");

                if(_cor != null)
                {
                    StopCoroutine(_cor);
                }
                break;
            }

            // Remaining seconds are the total minus the time since begin_time: total_time 3600,
            // begin_time 1000 and server time 1600 leave 3600 - 600 = 3000.
            vipTime.text = DateUtil.getTimeStr((int)this.data.total_time - (LoginService.Instance.serverTime - this.data.begin_time));

            yield return new WaitForSeconds(1f);
        }
    }

    public void addVIPPoint()
    {
        // Opens a quick view for the item id read from the vip_point_item parameter, passing this
        // object as the view to return to.
        VIPQuickView.create().initView(ParamConfProxy.instance.GetIntParam("vip_point_item"),this.gameObject);
    }

    public void addVIPTime()
    {
        // Same, for the vip_time_item parameter.
        VIPQuickView.create().initView(ParamConfProxy.instance.GetIntParam("vip_time_item"),this.gameObject);
    }

    public void vipImgOnClick(int level)
    {
        VIPBuffDetailView.create().initView(level, this.gameObject);
    }

    private void addVIPSuccess(TEvent e)
    {
        // Reassigning data re-reads the VIP info and schedules a fresh refresh through the setter.
        data = LoginService.Instance.loginInfo.home_user_data.vip_info;
    }

    void OnDestroy()
    {
        // Removes the listener added in Start so the service no longer calls into a destroyed
        // view.
        TInstanceWithEventDispatcher<VIPService>.GetInstance.RemoveEventListener("RSP_VIP_INFO_SUCCESS", addVIPSuccess);
    }
}
