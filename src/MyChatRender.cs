/*
 * Draws one chat message row from the ChatInfo in data: sender name and VIP icon, avatar, text,
 * age of the message and a translate button. Each refresh resets the translation state, fades the
 * row in and, when translation is enabled, asks TranslateManager for a translation. SwitchLanguage
 * flips the text between original and translation once the result is stored. Clicking a row opens
 * ChatRenderOptionView for messages whose user is not 0.
 */
using DG.Tweening;
using Assets.Scripts.translate;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;

public class MyChatRender : ARender {

    public Sprite TranslateSprite;
    public Sprite UnTranslateSprite;

    CanvasGroup _canvas;
    Text _txt;
    /// <summary>
    /// Result of the last translation for this row; null means none has been received for the
    /// current data.
    /// </summary>
    private TranslateVO m_pTranslateVO = null;
    private Button m_pButton = null;
	void Start () {
        _canvas = GetComponent<CanvasGroup>();
        // Starts transparent; setAlpha fades it in after each refresh.
        _canvas.alpha = 0;
        _txt = this.GetTText("txt/wordTxt");
        m_pButton = this.GetTButton("txt/Button");
    }
    protected override void refreshView()
    {
        if (LoginService.Instance.loginInfo == null)
        {
            return;
        }
        chat.ChatInfo info = data as chat.ChatInfo;
        if (info == null) 
        {
            return;
        }
        // The avatar goes last among siblings for the player's own messages and first for others,
        // which puts it on the other side of the row.
        setIsMyChat(info.user == LoginService.Instance.userID);
        _txt.text = info.word;

        m_pTranslateVO = null;
        if(LocalizationConfProxy.GetInstance.IsTranslateEnable()){
            m_pButton.GetComponent<Image>().sprite = UnTranslateSprite;
            // With no stored result this only requests a translation; the callback calls
            // SwitchLanguage again.
            SwitchLanguage();
        }else{
            m_pButton.gameObject.SetActive(false);
        }
     
        this.GetTImage("txt/nameInfo/vipIcon").gameObject.SetActive(info.vip != 0);
        this.GetTImage("txt/nameInfo/vipIcon").sprite =
            TResources.loadSprite("icon/vipTiny/" + info.vip);
        this.GetTText("txt/nameInfo/nameTxt").text =
            info.union_nick_name == string.Empty ? info.uer_name : "(" + info.union_nick_name + ")" + info.uer_name;
        // The age in seconds is server time minus the message's char_time.
        this.GetTText("txt/timeTxt").text = getTimeStr((int)LoginService.Instance.serverTime - (int)info.char_time);
        this.GetTImage("icon").sprite = TResources.loadSprite("icon/head/" + info.user_pic);
        _canvas.alpha = 0;
        if (_cor != null)
        {
            StopCoroutine(_cor);
        }
        _cor = StartCoroutine(setAlpha());
    }

    void OnEnable()
    {
        // Rows that are re-enabled start transparent; _canvas is still null before Start.
        if (_canvas != null)
        {
            _canvas.alpha = 0;
        }
    }

    public void SwitchLanguage()
    {
        if(m_pTranslateVO != null){
            // When source and target language codes match there is nothing to translate, so the
            // button is hidden.
            if (m_pTranslateVO.strToCode.Equals(m_pTranslateVO.strFromCode))
            {
                m_pButton.gameObject.SetActive(false);
            }else{
                m_pButton.gameObject.SetActive(true);
                // The text is compared with both strings to find which one is showing, then
                // replaced with the other and the icon switched to match.
                if (_txt.text.Equals(m_pTranslateVO.strText))
                {
                    m_pButton.GetComponent<Image>().sprite = TranslateSprite;
                    _txt.text = m_pTranslateVO.strTranslation;
                }
                else if (_txt.text.Equals(m_pTranslateVO.strTranslation))
                {
                    m_pButton.GetComponent<Image>().sprite = UnTranslateSprite;
                    _txt.text = m_pTranslateVO.strText;
                }
                else
                {
                    // If the text matches neither string, the stored result belongs to older text,
                    // so it is dropped and fetched again.
                    m_pTranslateVO = null;
                    SwitchLanguage();
                }
            }
        }else{
            TInstance<TranslateManager>.GetInstance.Translate((this.data as chat.ChatInfo).word, new TranslateRequest.LoadCompleteDelegate((pVO) => {
                m_pTranslateVO = pVO;
                SwitchLanguage();
            }));
        }
    }

    /// <summary>
    /// Each unit is used only when there are more than 1 of it, e.g. 90 s gives 1 minute and falls
    /// through to "90 seconds", while 7200 s gives 2 hours. A month is counted as 30 days.
    /// </summary>
    string getTimeStr(int time)
    {
        int month = (int)(time * 1.0f / 60 / 60 / 24 / 30);
        if (month > 1)
        {
            return LM.getText("com@preMonth:", month);
        }
        int week = (int)(time * 1.0f / 60 / 60 / 24 / 7);
        if (week > 1)
        {
            return LM.getText("com@preWeek:", week);
        }
        int day = (int)(time * 1.0f / 60 / 60 / 24);
        if (day > 1)
        {
            return LM.getText("com@preDay:", day);
        }

        int h = (int)(time * 1.0f / 60 / 60);
        if (h > 1)
        {
            return LM.getText("com@preHour:", h);
        }

        int m = (int)(time * 1.0f / 60);
        if (m > 1)
        {
            return LM.getText("com@preMinutes:", m);
        }

        // Zero or negative ages, e.g. a local message stamped one second early, are shown as 1
        // second.
        if (time <= 1)
        {
            time = 1;
        }

        return LM.getText("com@preSeconds:", time);
    }
    Coroutine _cor;
    IEnumerator setAlpha()
    {

        yield return 0.1f;
        while ( _canvas.alpha < 1)
        {
            // Each frame closes a share of the remaining gap, about 5% at 60 fps (deltaTime 0.0167
            // times 3), so the fade slows as it nears 1.
            _canvas.alpha = Mathf.Lerp(_canvas.alpha, 1, Time.deltaTime * 3);
            yield return null;
        }
    }
    void setIsMyChat(bool value)
    {
 
        if (value)
        {
            transform.Find("icon").SetAsLastSibling();
        }
        else
        {
            transform.Find("icon").SetAsFirstSibling();
        }

    }
    public string getText()
    {
        return _txt.text;
    }

    public override void onClickRender()
    {
        chat.ChatInfo info = data as chat.ChatInfo;
        // user 0 marks local messages from ChatService.insertLocalMsg, which have no player to act
        // on.
        if( info == null || info.user == 0)
        {
            return;
        }
        transform.root.Find("ChatRenderOptionView").gameObject.SetActive(true);
        ChatRenderOptionView optionView = transform.root.Find("ChatRenderOptionView").gameObject.GetComponent<ChatRenderOptionView>();
        optionView.data = data as chat.ChatInfo;
    }
}
