/*
 * Tutorial message panel on the tutorial camera's canvas. Start fills in the step's text and click
 * button and hides the positioning markers. startShow waits for a usable layout, then slides the
 * panel from a start marker to its top, bottom or centre spot. startHide slides it off and
 * destroys the object, and onClickAct runs at most once per panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class TutoInfoView : MonoBehaviour
{
    public TutoVO tutoVO;
    private GameObject _panel;
    private float _startTime;

    private GameObject _topImg;
    private GameObject _bottomImg;
    private GameObject _centerImg;

    private GameObject _topImgStart;
    private GameObject _bottomImgStart;
    public Action onClickAct;

    private int _viewPos;//0:top 1:bottom

    public TutoInfoView()
    {
    }

    private Coroutine _cor;

    private void Start()
    {
        GetComponent<CanvasGroup>().alpha = 0;
        _panel = transform.Find("Panel").gameObject;
        transform.Find("Panel/info/Text").GetComponent<Text>().text = tutoVO.desc;
        transform.Find("Panel/Button").gameObject.SetActive(tutoVO.needClickInfoView);
        GetComponent<Canvas>().worldCamera = TutoCamera.Instance.camera;

        _startTime = Time.time;
        _topImg = this.GetTImage("topPos").gameObject;
        _bottomImg = this.GetTImage("bottomPos").gameObject;
        _centerImg = this.GetTImage("centerPos").gameObject;
        // The marker images are hidden so those objects only supply positions for the slide
        // animation.
        _topImg.GetComponent<Image>().enabled = false;
        _bottomImg.GetComponent<Image>().enabled = false;
        _centerImg.GetComponent<Image>().enabled = false;
        _centerImg.GetComponent<Image>().enabled = false;

        _topImgStart = this.GetTImage("topPosStart").gameObject;
        _bottomImgStart = this.GetTImage("bottomPosStart").gameObject;
        _topImgStart.GetComponent<Image>().enabled = false;
         _bottomImgStart.GetComponent<Image>().enabled = false;

         Invoke("startShow", 0.2f);

         // The button stays disabled until enableButton runs 0.5 s later, so an early tap cannot
         // dismiss the panel before it has shown.
         Invoke("enableButton", 0.5f);
         transform.Find("Panel/Button").GetComponent<Button>().enabled = false;
    }

    private void enableButton()
    {
        transform.Find("Panel/Button").GetComponent<Button>().enabled = true;
    }

    /// <summary>
    /// Clearing onClickAct after the call means a second click cannot fire it again.
    /// </summary>
    public void onClick()
    {
        startHide();
        transform.Find("Panel/Button").GetComponent<Button>().enabled = false;
        if (onClickAct != null)
        {
            onClickAct();
            onClickAct = null;
        }
    }

    void startShow()
    {
        if (tutoVO == null)
        {
            Destroy(gameObject);
            return;
        }
        GetComponent<CanvasGroup>().alpha = 1;

        float height, screenHeight;
        Rect r = _panel.GetComponent<RectTransform>().rect;
        height = r.height;
        screenHeight = transform.root.GetComponent<RectTransform>().rect.height;
        // Sizes at or below these limits mean layout has not settled; it retries every 0.03 s
        // until the panel is over 50 high and the root over 100.
        if (height <= 50 || screenHeight <= 100)
        {
            CancelInvoke("startShow");
            Invoke("startShow", 0.03f);
            return;
        }

        // viewPos 1 starts from the bottom start marker; every other value starts from the top
        // one.
        _viewPos = tutoVO.viewPos;
        if (_viewPos == 1)
        {
            _panel.transform.localPosition = _bottomImgStart.transform.localPosition;
        }
        else if (_viewPos == 1)
        {
            _panel.GetComponent<RectTransform>().localPosition = _topImgStart.transform.localPosition;
        }
        else
        {
            _panel.GetComponent<RectTransform>().localPosition = _topImgStart.transform.localPosition;
        }

        _cor = StartCoroutine(show());


    }

    /// <summary>
    /// Moves from the start position to the target marker over frames steps eased by BackEaseOut;
    /// with frames at 1 only t = 1 is used, giving progress 1, so the panel lands in a single
    /// frame.
    /// </summary>
    private IEnumerator show()
    {
        Vector3 pos;
        if (_viewPos == 0)
        {
            pos = _topImg.transform.localPosition;
        }
        else if (_viewPos == 1)
        {
            pos = _bottomImg.transform.localPosition;
        }
        else
        {
            pos = _centerImg.transform.localPosition;
        }

        Vector3 oldPos = _panel.GetComponent<RectTransform>().localPosition;
        for (int i = 1; i <= frames; ++i)
        {
            float progress = BackEaseOut((i * 1.0f) / frames, 0.0f, 1f, 1f);
            Vector3 v = oldPos + (pos - oldPos) * progress;
            _panel.GetComponent<RectTransform>().localPosition = v;
            yield return null;
        }
    }

    private int frames = 1;


    public void startHide()
    {
        if (_cor != null)
            StopCoroutine(_cor);
        StartCoroutine(hide());
    }

    /// <summary>
    /// Disabling the raycaster first stops clicks during the exit; the panel leaves toward the
    /// bottom start marker unless viewPos is 1, then toward the top one.
    /// </summary>
    private IEnumerator hide()
    {
        GetComponent<GraphicRaycaster>().enabled = false;

        Vector3 pos;
        if (_viewPos != 1)
        {
            pos = _bottomImgStart.transform.localPosition;
        }
        else
        {
            pos = _topImgStart.transform.localPosition;
        }

        Vector3 oldPos = _panel.GetComponent<RectTransform>().localPosition;
        for (int i = 1; i <= frames; ++i)
        {
            float progress = BackEaseOut((i * 1.0f) / frames, 0.0f, 1f, 1f);
            Vector3 v = oldPos + (pos - oldPos) * progress;
            _panel.GetComponent<RectTransform>().localPosition = v;
            yield return null;
        }

        Destroy(gameObject);
    }

    private void OnDestroy()
    {
        onClickAct = null;
        CancelInvoke("startShow");
    }

    /// <summary>
    /// Back ease-out with overshoot constant 1.70158: t = 0.5 with b 0, c 1, d 1 gives about 1.088,
    /// so the value overshoots 1 before settling at exactly 1 when t = 1.
    /// </summary>
    public static float BackEaseOut(float t, float b, float c, float d)
    {
        float s = 1.70158f;
        return c * ((t = t / d - 1) * t * ((s + 1) * t + s) + 1) + b;
    }
}
