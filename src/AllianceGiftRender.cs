/*
 * Displays one row of the alliance gift list. The row is either an unopened gift (DBUnionGift) or
 * an opened gift carrying its awards (DBUnionUserGift). refreshView shows either the open or the
 * clean button and stores the matching handler in m_hBtnAction, so OnButtonClick sends an open or
 * a clean request for m_nInstID. For an unopened gift that is still valid, a coroutine rewrites
 * the remaining time every second and switches the row to the clean state once it runs out. The
 * name and icon come from AllianceGiftConfProxy by the gift's type.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using data;

/// <summary>
/// 联盟礼物显示
/// </summary>
public class AllianceGiftRender : ARender
{
    //缓存回调
    private Action m_hBtnAction;

    //清理按钮
    private Button m_pCleanButton;
    //打开按钮
    private Button m_pOpenButton;

    //协程的代表
    private Coroutine m_pCoroutine;

    private Image m_pIcon;
    private Text m_pDescText;
    private Text m_pNameText;

    /// <summary>
    /// Instance id sent with the open or clean request, taken from inst_id or inst depending on the
    /// data type.
    /// </summary>
    private int m_nInstID;

    void Awake()
    {
        m_pCleanButton = transform.Find("Button_Clean").GetComponent<Button>();
        m_pDescText = transform.Find("Text_Desc").GetComponent<Text>(); ;
        m_pIcon = transform.Find("Image_Icon").GetComponent<Image>();
        m_pNameText = transform.Find("Text_Name").GetComponent<Text>();
        m_pOpenButton = transform.Find("Button_Open").GetComponent<Button>();
    }

    protected override void refreshView()
    {
        //移除协程
        if (m_pCoroutine != null)
        {
            // Stops the countdown started for earlier data. Otherwise it would keep casting the
            // new data to DBUnionGift every tick.
            StopCoroutine(m_pCoroutine);
        }

        if (data is DBUnionGift)
        {
            DBUnionGift pDBUnionGift = data as DBUnionGift;
            //ID
            m_nInstID = pDBUnionGift.inst_id;

            // An expired unopened gift can only be cleaned. A valid one gets the open button and a
            // live countdown.
            if (AllianceGiftService.GetInstance.IsGiftInvalidate(pDBUnionGift))
            {
                m_hBtnAction = OnClean;
                m_pOpenButton.gameObject.SetActive(false);
                m_pCleanButton.gameObject.SetActive(true);

                //失效
                LM.setText(m_pDescText, "com@Invalidate");
            }
            else
            {
                m_hBtnAction = OnOpen;
                m_pOpenButton.gameObject.SetActive(true);
                m_pCleanButton.gameObject.SetActive(false);
                // Keeps the handle so the next refreshView can stop this countdown.
                m_pCoroutine = StartCoroutine(SetProgressPercent());
            }

            //读配置
            AllianceGiftVO pAllianceGiftVO = AllianceGiftConfProxy.GetInstance.GetAllianceGiftVOByID(pDBUnionGift.type);

            //设置文本
            LM.setText(m_pNameText, pAllianceGiftVO.strName);

            //图片
            m_pIcon.sprite = TResources.loadSprite(pAllianceGiftVO.strIcon, "png");
        }
        else if (data is DBUnionUserGift)
        {
            DBUnionUserGift pDBUnionUserGift = data as DBUnionUserGift;
            //ID
            m_nInstID = pDBUnionUserGift.inst;

            // An opened gift is always clean-only. Its description lists the award descriptions
            // instead of a timer.
            m_hBtnAction = OnClean;
            m_pOpenButton.gameObject.SetActive(false);
            m_pCleanButton.gameObject.SetActive(true);

            //奖励配置
            string strAward = string.Empty;
            int i;
            AwardVO pAwardVO;
            for (i = 0; i < pDBUnionUserGift.award_list.Count; i++)
            {
                pAwardVO = new AwardVO(pDBUnionUserGift.award_list[i]);
                strAward += pAwardVO.awardDesc;
                // A comma goes only between items, so three awards give "a,b,c" with no trailing
                // comma, and no awards leave the text empty.
                if (i < pDBUnionUserGift.award_list.Count - 1)
                {
                    strAward += ",";
                }
            }

            //读配置
            AllianceGiftVO pAllianceGiftVO = AllianceGiftConfProxy.GetInstance.GetAllianceGiftVOByID(pDBUnionUserGift.type);

            //设置文本
            LM.setText(m_pNameText, pAllianceGiftVO.strName);
            m_pDescText.text = strAward;
            //图片
            m_pIcon.sprite = TResources.loadSprite(pAllianceGiftVO.strIcon, "png");
        }
    }

    IEnumerator SetProgressPercent()
    {
        while (true)
        {
            // Remaining seconds are 86400 minus the server seconds elapsed since create_time, the
            // same span after which IsGiftInvalidate reports expiry. A gift created 3600 s ago
            // shows 82800 s left.
            int nTime = 86400 - (LoginService.Instance.serverTime - (int)(data as DBUnionGift).create_time);
            if (nTime < 0)
            {
                // Once time has run out, applies the same clean-only state as refreshView's
                // expired branch, then ends the loop.
                m_hBtnAction = OnClean;
                m_pOpenButton.gameObject.SetActive(false);
                m_pCleanButton.gameObject.SetActive(true);

                //失效
                LM.setText(m_pDescText, "com@Invalidate");

                StopCoroutine(m_pCoroutine);
                yield break;
            }

            //倒计时
            LM.setText(m_pDescText,"com@Colon", LM.getText("com@leftTime"), DateUtil.getTimeStr(nTime));

            // WaitForSeconds uses scaled game time, so the text refreshes once per scaled second.
            yield return new WaitForSeconds(1);
        }
    }

    public void OnButtonClick()
    {
        // Requires refreshView to have run with one of the two data types, since only then is
        // m_hBtnAction set.
        m_hBtnAction.Invoke();
    }

    void OnOpen()
    {
        // Passes the send id returned by OpenGift to ButtonLoading along with the pressed button.
        // OnClean does the same with CleanGift.
        ButtonLoading.show(AllianceGiftService.GetInstance.OpenGift(m_nInstID),
            transform.Find("Button_Open").GetComponent<Button>());
    }

    void OnClean()
    {
        ButtonLoading.show(AllianceGiftService.GetInstance.CleanGift(m_nInstID),
            transform.Find("Button_Clean").GetComponent<Button>());
    }
}
