/*
 * Detail popup for one notice. InitView stores the NoticeVO and the view to return to, then marks
 * the popup dirty. The next Update fills the texts, shows the shortcut button only for a shortcut
 * type other than NONE, and starts loading the small image. A failed image load destroys the whole
 * popup. The button hands the notice's shortcut type to HandleShortCutCommand, with this popup as
 * the previous view.
 */
using UnityEngine;
using UnityEngine.UI;

public class NoticeInfoView : MonoBehaviour 
{
    private GameObject  m_pButton;
    private Image       m_pBGImage;
    private NoticeVO    m_pNoticeVO;
    private RawImage    m_pRawImage;
    private Text        m_pDestText;
    private Text        m_pDurationText;
    private Text        m_pTitleText;
    private bool        m_bInvalidate;


    public static NoticeInfoView Create()
    {
        GameObject pNoticeInfoView  = Resources.Load<GameObject>("ui/notice/NoticeInfoView") as GameObject;
        GameObject pGameObject    = Instantiate(pNoticeInfoView) as GameObject;
        return pGameObject.GetComponent<NoticeInfoView>();
    }

    private void Awake()
    {
        m_pButton           = this.GetTGameObject("Panel/Button");
        m_pBGImage          = this.GetTImage("Panel/Image_Time");
        m_pDestText         = this.GetTText("Panel/Text_Desc");
        m_pDurationText     = this.GetTText("Panel/Text_Time");
        m_pRawImage         = this.GetTRawImage("Panel/RawImage");
        m_pTitleText        = this.GetTText("Panel/Text_Title");
    }

    public void InitView(NoticeVO pNoticeVO, GameObject pPreView = null)
    {
        m_pNoticeVO = pNoticeVO;
        this.transform.GetComponent<PreView>().preView = pPreView;
        m_bInvalidate = true;
    }

    private void Update()
    {
        // InitView leaves the work to the next frame; RefreshView needs m_pNoticeVO, which only
        // InitView sets.
        if (m_bInvalidate)
        {
            RefreshView();
        }
    }

    private void RefreshView()
    {
        m_bInvalidate = false;

        if (m_pNoticeVO.eShortCutType != ShortCutType.NONE)
        {
            m_pButton.SetActive(true);
        }
        else
        {
            m_pButton.SetActive(false);
        }

        m_pDestText.text        = m_pNoticeVO.strDesc;
        m_pDurationText.text    = m_pNoticeVO.strDuration;
        m_pTitleText.text       = m_pNoticeVO.strTitle;
        // The time background appears only when there is a duration string, so an empty or null
        // duration hides it.
        m_pBGImage.gameObject.SetActive(!string.IsNullOrEmpty(m_pNoticeVO.strDuration));

        TInstance<LoadManager>.GetInstance.Load(m_pNoticeVO.strSmallResURL,
            OnComplete,
            null,
            LoadFileType.IMAGE,
            2,
            OnError,
            null,
            true
            );
    }

    private void OnError(LoadRequest pLoadRequest)
    {
        Destroy(this.gameObject);
    }

    private void OnComplete(LoadParam pLoadParam)
    {
        // SetNativeSize resizes the RawImage to the loaded texture's pixel size.
        m_pRawImage.texture = pLoadParam.pTexture2D;
        m_pRawImage.SetNativeSize();
    }

    public void OnBtnClick()
    {
        HandleShortCutCommand pHandleShortCutCommand = new HandleShortCutCommand();
        pHandleShortCutCommand.excute(new ShortCutData(this.gameObject,m_pNoticeVO.eShortCutType));
    }
}
