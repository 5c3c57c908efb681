/*
 * Cash fund building panel with three plans. Each plan has a progress slider and a collect button,
 * chosen by bank_id 1, 2 or 3. Start reads the return ratios from config, labels the panels, and
 * subscribes to the fund service's store and collect success events. Assigning bkInfo schedules
 * refreshView. While a deposit is running, refreshView shows the active plan's slider and starts a
 * coroutine that updates the slider and countdown once per second. Once the end time has passed,
 * it shows the collect button. A successful collect hides the buttons and reloads bank info from
 * the login data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using data;
using System.Collections;

public class FundBuildingView : MonoBehaviour
{
    private Slider timeSlider_1, timeSlider_2, timeSlider_3;
    /// <summary>
    /// Return ratios for the 7, 14 and 30 day plans, shown as whole-number percentages on each
    /// panel.
    /// </summary>
    private int percent7, percent14, percent30;
    private Button reciveButton_1, reciveButton_2, reciveButton_3;

    public static FundBuildingView create()
    {
        GameObject go = Resources.Load<GameObject>("ui/building/FundBuildingView");
        GameObject root = (GameObject)Instantiate(go);
        return root.GetComponent<FundBuildingView>();
    }

    public void initView(BuildingVO bvo, GameObject preView = null)
    {
        GetComponent<PreView>().preView = preView;
        // bkInfo is assigned last, and its setter schedules the refresh that uses the sliders and
        // buttons Start looks up.
        this.data = bvo;
        this.bkInfo = LoginService.Instance.loginInfo.home_user_data.bank_info;
    }

    private BankInfo _bkInfo;
    public BankInfo bkInfo
    {
        get
        {
            return _bkInfo;
        }
        set
        {
            _bkInfo = value;
            // Cancelling and then invoking again merges assignments made in quick succession into
            // one refresh after 0.015 s.
            CancelInvoke("refreshView");
            Invoke("refreshView", 0.015f);
        }
    }



    void Start()
    {
        LM.setText(this.GetTText("ViewTopUI/nameTxt"), "com@CashFund");

        timeSlider_1 = transform.Find("Panel/Panel_1/Panel/Slider").GetComponent<Slider>();
        timeSlider_2 = transform.Find("Panel/Panel_2/Panel/Slider").GetComponent<Slider>();
        timeSlider_3 = transform.Find("Panel/Panel_3/Panel/Slider").GetComponent<Slider>();
        reciveButton_1 = transform.Find("Panel/Panel_1/Button").GetComponent<Button>();
        reciveButton_2 = transform.Find("Panel/Panel_2/Button").GetComponent<Button>();
        reciveButton_3 = transform.Find("Panel/Panel_3/Button").GetComponent<Button>();
        // Integer division drops fractions, so a config value of 1250 shows as 12.
        percent7 = Int32.Parse(ParamConfProxy.instance.getParam("cashfund_ratio_day7")) / 100;
        percent14 = Int32.Parse(ParamConfProxy.instance.getParam("cashfund_ratio_day14")) / 100;
        percent30 = Int32.Parse(ParamConfProxy.instance.getParam("cashfund_ratio_day30")) / 100;
        LM.setText(transform.Find("Panel/Panel_1/Panel/Text_3").GetComponent<Text>(), "com@ReturnOnInvestment", percent7.ToString());
        LM.setText(transform.Find("Panel/Panel_2/Panel/Text_3").GetComponent<Text>(), "com@ReturnOnInvestment", percent14.ToString());
        LM.setText(transform.Find("Panel/Panel_3/Panel/Text_3").GetComponent<Text>(), "com@ReturnOnInvestment", percent30.ToString());
        FundService.instance.addEventListener("REQ_CASH_STORE_SUCCESS", reqSaveCash);
        FundService.instance.addEventListener("REQ_BANK_INFO_SUCCESS", reqReceiveCash);
    }

    private BuildingVO _data;
    public BuildingVO data
    {
        get
        {
            return _data;
        }
        set
        {
            _data = value;
            transform.Find("BuildingHeadView").GetComponent<BuildingHeadView>().data = value;
        }
    }

    /// <summary>
    /// Handle of the running updateProgress coroutine, kept so a later refresh can stop the
    /// previous one.
    /// </summary>
    private Coroutine _cor;
    private void refreshView()
    {
        // With no bank info there is nothing to show, so the sliders and buttons keep their
        // current state.
        if (bkInfo == null)
        {
            return;
        }

        // time is the seconds past the end and is negative while running. time1 is the seconds
        // until the start and is negative once started. For start 1000, end 2000 and now 1500,
        // both are -500, so the deposit is in progress.
        int time = LoginService.Instance.serverTime - (int)bkInfo.end_time;
        int time1 = (int)bkInfo.start_time - LoginService.Instance.serverTime;
        // Both values must be negative, so exactly at the start or end second this branch is
        // skipped. It is also skipped when capital is zero, and then all sliders are hidden.
        if (bkInfo.capital > 0 && time < 0 && time1 < 0)
        {
            // A bank_id outside 1 to 3 matches no case and leaves the sliders as they are.
            switch ((int)bkInfo.bank_id)
            {
                case 1:
                    timeSlider_1.gameObject.SetActive(true);
                    timeSlider_2.gameObject.SetActive(false);
                    timeSlider_3.gameObject.SetActive(false);
                    break;
                case 2:
                    timeSlider_1.gameObject.SetActive(false);
                    timeSlider_2.gameObject.SetActive(true);
                    timeSlider_3.gameObject.SetActive(false);
                    break;
                case 3:
                    timeSlider_1.gameObject.SetActive(false);
                    timeSlider_2.gameObject.SetActive(false);
                    timeSlider_3.gameObject.SetActive(true);
                    break;
            }

            // Stops any earlier progress coroutine, so only one ticks after each refresh.
            if (_cor != null)
            {
                StopCoroutine(_cor);
            }
            _cor = StartCoroutine(updateProgress());

            if (time >= 0)
            {
                if (_cor != null) StopCoroutine(_cor);
                switch ((int)bkInfo.bank_id)
                {
                    case 1:
                        reciveButton_1.gameObject.SetActive(true);
                        timeSlider_1.gameObject.SetActive(false);
                        break;
                    case 2:
                        reciveButton_2.gameObject.SetActive(true);
                        timeSlider_2.gameObject.SetActive(false);
                        break;
                    case 3:
                        reciveButton_3.gameObject.SetActive(true);
                        timeSlider_3.gameObject.SetActive(false);
                        break;
                }
            }
        }
        else
        {
            timeSlider_1.gameObject.SetActive(false);
            timeSlider_2.gameObject.SetActive(false);
            timeSlider_3.gameObject.SetActive(false);
        }

        // Separately from the slider logic, the plan's collect button is shown once capital
        // remains and the server time has reached end_time, and is hidden otherwise.
        if (bkInfo.capital > 0 && LoginService.Instance.serverTime >= (int)bkInfo.end_time)
        {
            switch ((int)bkInfo.bank_id)
            {
                case 1:
                    reciveButton_1.gameObject.SetActive(true);
                    break;
                case 2:
                    reciveButton_2.gameObject.SetActive(true);
                    break;
                case 3:
                    reciveButton_3.gameObject.SetActive(true);
                    break;
            }
        }
        else
        {
            switch ((int)bkInfo.bank_id)
            {
                case 1:
                    reciveButton_1.gameObject.SetActive(false);
                    break;
                case 2:
                    reciveButton_2.gameObject.SetActive(false);
                    break;
                case 3:
                    reciveButton_3.gameObject.SetActive(false);
                    break;
            }
        }
    }

    private IEnumerator updateProgress()
    {
        while (true)
        {
            if ((int)bkInfo.end_time - LoginService.Instance.serverTime <= 0)
            {
                StopCoroutine(_cor);
            }
            // Elapsed and total durations are in seconds, and progress is their ratio. For
            // example, 500 seconds of a 1000 second plan gives 0.5 on the slider.
            UInt32 funTime = (UInt32)LoginService.Instance.serverTime - bkInfo.start_time;
            UInt32 totalTime = bkInfo.end_time - bkInfo.start_time;
            float progress = (float)funTime / (float)totalTime;
            
            switch ((int)bkInfo.bank_id)
            {
                case 1:
                    timeSlider_1.transform.Find("timeTxt").GetComponent<Text>().text = DateUtil.getTimeStr((int)bkInfo.end_time - LoginService.Instance.serverTime);
                    timeSlider_1.value = progress;
                    break;
                case 2:
                    timeSlider_2.transform.Find("timeTxt").GetComponent<Text>().text = DateUtil.getTimeStr((int)bkInfo.end_time - LoginService.Instance.serverTime);
                    timeSlider_2.value = progress;
                    break;
                case 3:
                    timeSlider_3.transform.Find("timeTxt").GetComponent<Text>().text = DateUtil.getTimeStr((int)bkInfo.end_time - LoginService.Instance.serverTime);
                    timeSlider_3.value = progress;
                    break;
            }

            // At or after end_time the countdown is written one last time, the slider is hidden,
            // and the plan's collect button is shown.
            if (LoginService.Instance.serverTime - (int)bkInfo.end_time >= 0)
            {
                StopCoroutine(_cor);
                switch ((int)bkInfo.bank_id)
                {
                    case 1:
                        timeSlider_1.transform.Find("timeTxt").GetComponent<Text>().text = DateUtil.getTimeStr((int)bkInfo.end_time - LoginService.Instance.serverTime);
                        timeSlider_1.value = progress;
                        timeSlider_1.gameObject.SetActive(false);
                        reciveButton_1.gameObject.SetActive(true);
                        break;
                    case 2:
                        timeSlider_2.transform.Find("timeTxt").GetComponent<Text>().text = DateUtil.getTimeStr((int)bkInfo.end_time - LoginService.Instance.serverTime);
                        timeSlider_2.value = progress;
                        timeSlider_2.gameObject.SetActive(false);
                        reciveButton_2.gameObject.SetActive(true);
                        break;
                    case 3:
                        timeSlider_3.transform.Find("timeTxt").GetComponent<Text>().text = DateUtil.getTimeStr((int)bkInfo.end_time - LoginService.Instance.serverTime);
                        timeSlider_3.value = progress;
                        timeSlider_3.gameObject.SetActive(false);
                        reciveButton_3.gameObject.SetActive(true);
                        break;
                }
            }
			// Waits one second of scaled game time between ticks.
			yield return new WaitForSeconds(1f);
        }
    }

    public void renderBtn(int i)
    {
        // Opens a FundInfoView for plan index i, passing this building and this panel as its
        // previous view.
        FundInfoView.create().initView(i, this.data, this.gameObject);
    }

    public void moreInfoBtn()
    {
        CommonInfoView.Create(this.data);
    }

    public void receiveBtn()
    {
        FundService.instance.reqGetBankInfo((int)bkInfo.bank_id);
    }

    /// <summary>
    /// Handles REQ_BANK_INFO_SUCCESS, registered in Start.
    /// </summary>
    private void reqReceiveCash(TEvent e)
    {
        // All three buttons are hidden first. The bkInfo assignment then schedules a refresh that
        // shows again any button that still applies.
        reciveButton_1.gameObject.SetActive(false);
        reciveButton_2.gameObject.SetActive(false);
        reciveButton_3.gameObject.SetActive(false);
        bkInfo = LoginService.Instance.loginInfo.home_user_data.bank_info;
    }

    private void reqSaveCash(TEvent e)
    {
        // Closes the panel after a successful deposit. Destroy takes effect at the end of the
        // frame, so the assignment below still runs in this call.
        Destroy(this.gameObject);
        bkInfo = LoginService.Instance.loginInfo.home_user_data.bank_info;
    }

    void OnDestroy()
    {
        // Unregisters both handlers added in Start, so the fund service stops calling into this
        // destroyed view.
        FundService.instance.removeEventListener("REQ_CASH_STORE_SUCCESS", reqSaveCash);
        FundService.instance.removeEventListener("REQ_BANK_INFO_SUCCESS", reqReceiveCash);
    }
}
