/*
 * List row for one notice in NoticePopUpView. It shows the title and subtitle, loads the large
 * image while a spinner plays, and on click opens NoticeInfoView with the row's root object as the
 * view to return to.
 */
using UnityEngine;
using UnityEngine.UI;

public class NoticePopUpRender : ARender 
{
    private RawImage    m_pRawImage;
    private Text        m_pSubTitle;
    private Text        m_pTitleText;
    private Animator    m_pAnimator;


    private void Awake()
    {
        m_pAnimator     = this.GetTUI<Animator>("spin");
        m_pRawImage     = this.GetTRawImage("Mask/RawImage");
        m_pSubTitle     = this.GetTText("Text_SubTitle");
        m_pTitleText    = this.GetTText("Text_Title");
        // The spinner starts at creation and is hidden by OnComplete once the image arrives.
        m_pAnimator.Play(0);
    }

    protected override void refreshView () 
    {
        NoticeVO vo = this.data as NoticeVO;

        if (vo != null)
        {
            m_pTitleText.text   = vo.strTitle;
            m_pSubTitle.text    = vo.strSubTitle;

            TInstance<LoadManager>.GetInstance.Load(vo.strLargeResURL,
                OnComplete,
                null,
                LoadFileType.IMAGE,
                2,
                OnError,
                null,
                false
            );
        }
        else
        {
            Destroy(this.gameObject);
        }
	}

    /// <summary>
    /// A failed load, like a missing NoticeVO, removes the row rather than leaving it blank.
    /// </summary>
    private void OnError(LoadRequest pLoadRequest)
    {
        Destroy(this.gameObject);
    }

    private void OnComplete(LoadParam pLoadParam)
    {
        m_pRawImage.texture = pLoadParam.pTexture2D;
        m_pRawImage.SetNativeSize();
        m_pAnimator.gameObject.SetActive(false);
    }

    public override void onClickRender () 
    {
        NoticeInfoView pNoticeInfoView = NoticeInfoView.Create();
        // transform.root is the top of this row's hierarchy rather than the row itself.
        pNoticeInfoView.InitView(this.data as NoticeVO, this.transform.root.gameObject);
	}	
}
