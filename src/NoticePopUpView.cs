/*
 * Notice popup that pairs today's login gift with a list of notices. Awake caches widgets,
 * collects the gift-preview renders and listens for login-gift results. InitView shows the gift
 * state and asks NoticeConfProxy to load notices; the list arrives through ON_COMPLETE, and
 * ON_ERROR shows an alert instead. OnDestroy removes the listeners and disposes the proxy.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NoticePopUpView : MonoBehaviour 
{
    /// <summary>
    /// Icon sprites are indexed by language, so language 1 uses element 0.
    /// </summary>
    public Sprite[]                     pSprites;

    private Image                       m_pIconImage;
    private Button                      m_pGetButton;
    private Button                      m_pMoreButton;
    private List<ARender>               m_pARenderList;
    private SimpleVList                 m_pSimpleVList;
    private Text                        m_pGetBtnText;

    public static NoticePopUpView Create()
    {
        GameObject pNoticeView = Resources.Load<GameObject>("ui/notice/NoticePopUpView") as GameObject;
        GameObject pGameObject = Instantiate(pNoticeView) as GameObject;
        return pGameObject.GetComponent<NoticePopUpView>();
    }

    private void Awake()
    {
        m_pARenderList          = new List<ARender>();
        m_pIconImage            = this.GetTImage("Panel/Panel_Gift/Image_Icon");
        m_pGetBtnText           = this.GetTText("Panel/Panel_Gift/Button_Get/Text");
        m_pGetButton            = this.GetTButton("Panel/Panel_Gift/Button_Get");
        m_pMoreButton           = this.GetTButton("Panel/Panel_Gift/Button_More");
        m_pSimpleVList          = this.GetTUI<SimpleVList>("Panel/Mask/List");

        Transform pPanelTrans = this.GetTTransform("Panel/Panel_Gift/Panel");

        // Only children carrying an ARender are kept, in child order; RefreshView indexes the
        // first three, so the panel needs at least three.
        for (int i = 0; i < pPanelTrans.childCount; i++)
        {
            ARender pARender = pPanelTrans.GetChild(i).GetComponent<ARender>();

            if (pARender != null)
            {
                m_pARenderList.Add(pARender);
            }
        }
        m_pIconImage.sprite = pSprites[LM.CURRENT_LANG - 1 ];
        TInstanceWithEventDispatcher<LoginGiftService>.GetInstance.AddEventListener("ON_GET_LOGIN_GIFT_SUCCESS",RefreshView);
        TInstanceWithEventDispatcher<LoginGiftService>.GetInstance.AddEventListener("ON_GET_LOGIN_GIFT_FAIL", RefreshView);
    }

    private void RefreshView(object pObject = null)
    {
        // Once today's gift is taken, the Get button is disabled and shows the localized Received
        // text.
        if (TInstanceWithEventDispatcher<LoginGiftService>.GetInstance.bIsGetTodayGift)
        {
            m_pGetButton.interactable = false;
            LM.setText(m_pGetBtnText, "com@Received");
        }
        else
        {
            m_pGetButton.interactable = true;
            LM.setText(m_pGetBtnText, "com@receive");
        }

        LoginGiftVO pLoginGiftVO = LoginGiftConfProxy.GetInstance.GetTodayLoginGiftVO();

        if (pLoginGiftVO != null)
        {
            // Only three awards fit the preview; More appears for four or more awards and opens
            // the full list.
            if (pLoginGiftVO.pAwardInfoList.Count > 3)
            {
                m_pMoreButton.gameObject.SetActive(true);
            }
            else
            {
                m_pMoreButton.gameObject.SetActive(false);
            }

            // With two awards, slots 0 and 1 get data and slot 2 is hidden; with five, all three
            // slots are filled from the first three awards.
            for (int i = 0; i < 3; i++)
            {
                if (i > pLoginGiftVO.pAwardInfoList.Count - 1)
                {
                    m_pARenderList[i].gameObject.SetActive(false);
                }
                else
                {
                    m_pARenderList[i].gameObject.SetActive(true);
                    m_pARenderList[i].data = pLoginGiftVO.pAwardInfoList[i];
                }
            }
        }
    }

    private void OnDestroy()
    {
        TInstanceWithEventDispatcher<LoginGiftService>.GetInstance.RemoveEventListener("ON_GET_LOGIN_GIFT_SUCCESS", RefreshView);
        TInstanceWithEventDispatcher<LoginGiftService>.GetInstance.RemoveEventListener("ON_GET_LOGIN_GIFT_FAIL", RefreshView);

        TInstanceWithEventDispatcher<NoticeConfProxy>.GetInstance.RemoveEventListener("ON_COMPLETE", OnComplete);
        TInstanceWithEventDispatcher<NoticeConfProxy>.GetInstance.RemoveEventListener("ON_ERROR", OnError);
        TInstanceWithEventDispatcher<NoticeConfProxy>.GetInstance.Dispose();
    }

    public void InitView()
    {
        RefreshView();
        // The listeners are added before Initialize, so a result raised during that call is still
        // received.
        TInstanceWithEventDispatcher<NoticeConfProxy>.GetInstance.AddEventListener("ON_COMPLETE", OnComplete);
        TInstanceWithEventDispatcher<NoticeConfProxy>.GetInstance.AddEventListener("ON_ERROR", OnError);
        TInstanceWithEventDispatcher<NoticeConfProxy>.GetInstance.Initialize();
    }

    private void OnError(TEvent pTEvent)
    {
        Alert.Show(null, LM.getText("NoticePopUpView@Fail"), null, string.Empty);
    }
    private void OnComplete(TEvent pTEvent)
    {
        // A null payload, or one that is not a List<NoticeVO>, becomes null after the cast and is
        // passed to getDataProvier as is.
        m_pSimpleVList.dataProvider = DataProviderUtil.getDataProvier(pTEvent.data as List<NoticeVO>);
    }

    public void OnCloseBtnClick()
    {
        Destroy(this.gameObject);
    }

    public void OnGetBtnClick()
    {
        // Nothing updates here; the button state changes when the service raises its success or
        // failure event and RefreshView runs.
        TInstanceWithEventDispatcher<LoginGiftService>.GetInstance.GetLoginGift();
    }

    public void OnMoreBtnClick()
    {
        LoginGiftInfoView pLoginGiftView = LoginGiftInfoView.Create();
        // This popup is passed as the view to return to from the full gift list.
        pLoginGiftView.InitView(this.gameObject);
    }
}
