/*
 * Base behaviour for one tutorial step. On Start it loads the step's TutoVO by index and resets
 * the shared ClickMask FollowRect. It then either shows the info panel at once, or polls
 * getHighLightObject each frame until a subclass returns a target. A target under a Canvas is
 * followed directly. A world object first makes the main camera zoom out, pan through
 * MoveToBuilding and optionally zoom in, and only then is the mask pointed at it and the panel
 * shown.
 */
using UnityEngine;
using System.Collections;

public class ATuto : MonoBehaviour
{
    public int index = 1;
    /// <summary>
    /// Subclasses can set this false to skip the zoom-in phase even when the step's needZoomInCam
    /// is on; zoomCamIn then points the mask and shows the panel straight away.
    /// </summary>
    protected bool _needZoomIn = true;
    private TutoInfoView _tutoInfoView;
    protected TutoVO _vo;
    /// <summary>
    /// Set true by the info view's click callback, which is wired only when needClickInfoView
    /// holds; nothing in this class resets it.
    /// </summary>
    protected bool _infoViewClicked;

    protected FollowRect _followRect;

    protected GameObject _hightLightTarget;
    private GameObject _arrow;


    public ATuto()
    {
    }

    public TutoVO tutoVO
    {
        get
        {
            return _vo;
        }
    }

    /// <summary>
    /// After this runs _vo is never null: an id absent from the config gets a fresh default TutoVO
    /// instead.
    /// </summary>
    protected virtual void initData()
    {
        _vo = TutoConfigProxy.instance.getTutoVOByID(index);

        if (_vo == null)
            _vo = new TutoVO();
    }

    protected virtual Rect getRectOffset()
    {
        return new Rect();
    }

    private void Awake()
    {
        _startTime = Time.time;
    }

    public float passedTime
    {
        get
        {
            return Time.time - _startTime;
        }
    }

    private float _startTime;

    private Coroutine _cor;
    private void Start()
    {
        TInstance<TalkingDataManager>.GetInstance.OnTutoStart(this.index);

        DebugUtil.Log("Start new tuto  " + index + "    " + this);

        // The object is found by the name ClickMask each time, so a scene object with that name
        // and a FollowRect component must exist or this line throws.
        _followRect = GameObject.Find("ClickMask").GetComponent<FollowRect>();
        _followRect.target = null;
        _followRect.rectOffset = getRectOffset();
        _followRect.refreshNow();

        initData();

        onStart();

        // The arrow is created only for highlighting steps; Update returns before touching _arrow
        // on other steps, so it is never used while null.
        if (_vo.needHighLightSomething)
        {
            var objReactArrow = Resources.Load<GameObject>("ui/tuto/TutoArrowView");
			_arrow = GameObject.Instantiate(objReactArrow) as GameObject;
            _arrow.gameObject.SetActive(false);
        }

        if (!tutoVO.needHighLightSomething)
        {
            showPanel();
            return;
        }

        // Calling Update directly lets a target that already exists be found in this same frame
        // instead of waiting for Unity's first Update.
        Update();
    }

    protected virtual void onStart()
    {

    }

    private bool _destroyed;//防止在highlight还没有出来之前的一帧，完成教程导致信息面板依然出来的情况

    protected virtual void Update()
    {
        if (!tutoVO.needHighLightSomething)
            return;

        if (_hightLightTarget == null)
        {
            _hightLightTarget = getHighLightObject();

            if (_hightLightTarget != null)
            {
                _arrow.gameObject.SetActive(true);

                // No Canvas at the root means a world object, which needs the camera moves; a UI
                // target is followed at once.
                if (_hightLightTarget.transform.root.GetComponent<Canvas>() == null)
                {

                    if (_cor != null)
                        StopCoroutine(_cor);

                    _cor = StartCoroutine(zoomCamOut());
                }
                else
                {
                    _followRect.target = _hightLightTarget;
                    showPanel();
                }
            }
        }
    }

    private void showPanel()
    {
        if (_destroyed)
            return;

        if (_tutoInfoView != null)
            return;

        if (_vo.needInfoView)
        {

            GameObject prefab = Resources.Load<GameObject>("ui/tuto/TutoInfoView");
            GameObject tutoInfoGo = (GameObject.Instantiate(prefab) as GameObject);
            _tutoInfoView = tutoInfoGo.GetComponent<TutoInfoView>();

            _tutoInfoView.tutoVO = _vo;

            if (_vo.needClickInfoView)
                _tutoInfoView.onClickAct = () =>
                    {
                        _infoViewClicked = true;
                    };
        }

    }

    /// <summary>
    /// Each frame it compares camera and target in the XY plane, clamping the target with the
    /// City's RestrainBoundaryForBuilding when present. Within 0.75 units it pans straight away;
    /// otherwise it widens orthographicSize toward 6.4 until it passes 6.3, then pans. The 6.3
    /// cut-off lets the loop end, since the lerp nears 6.4 without reaching it; e.g. size 5 with
    /// deltaTime 0.02 gives t 0.1 and 5.14 next frame.
    /// </summary>
    private IEnumerator zoomCamOut()
    {
        while (true)
        {
            Camera mianCam = Camera.main;

            Vector3 p1 = mianCam.transform.position;
            Vector3 p2 = _hightLightTarget.transform.position;
            RestrainBoundary r = null;
            GameObject city = GameObject.Find("City");
            if (city != null)
            {
                r = city.GetComponent<RestrainBoundaryForBuilding>();
            }
            if (r != null)
            {
                p2 = r.getRestrainedPos(mianCam, p2);
            }
            p1.z = p2.z = 0;

            float dis = Vector3.Distance(p1, p2);

            if (dis <= 0.75f)
            {
                Camera.main.GetComponent<MoveToBuilding>().moveToTarget(_hightLightTarget, 10, onMoveComplete);
                break;
            }
            else
                if (mianCam.orthographicSize < 6.3f)
                {
                    mianCam.orthographicSize = Mathf.Lerp(mianCam.orthographicSize, 6.4f, Time.deltaTime * 5f);
                }
                else
                {
                    Camera.main.GetComponent<MoveToBuilding>().moveToTarget(_hightLightTarget, 10, onMoveComplete);
                    break;
                }

            yield return null;
        }
    }

    private void onMoveComplete()
    {
        if (_cor != null)
            StopCoroutine(_cor);

        // needZoomInCam from the step data and _needZoomIn from the subclass must both be true for
        // the camera to zoom in.
        if (tutoVO.needZoomInCam)
        {
            _cor = StartCoroutine(zoomCamIn());
        }
        else
        {
            _followRect.target = _hightLightTarget;
            showPanel();
        }
    }

    /// <summary>
    /// Narrows orthographicSize toward 3.8 until it is at most 3.9, so the lerp can finish; only
    /// then are the mask and panel shown, so the highlight appears at the final zoom.
    /// </summary>
    private IEnumerator zoomCamIn()
    {
        if (!_needZoomIn)
        {
            _followRect.target = _hightLightTarget;
            showPanel();
            yield break;
        }

        while (true)
        {
            Camera mianCam = Camera.main;
            if (mianCam.orthographicSize > 3.9)
            {
                mianCam.orthographicSize = Mathf.Lerp(mianCam.orthographicSize, 3.8f, Time.deltaTime * 5f);
            }
            else
            {
                _followRect.target = _hightLightTarget;
                showPanel();
                break;
            }
            yield return null;
        }
    }

    protected virtual GameObject getHighLightObject()
    {
        return null;
    }

    /// <summary>
    /// 完成条件
    /// </summary>
    /// <returns></returns>
    public virtual bool isComplete()
    {
        return false;
    }

    /// <summary>
    /// 完成后操作
    /// </summary>
    public virtual void onComplete()
    {

    }

    /// <summary>
    /// The info view is asked to hide rather than destroyed here, so it runs its own exit slide
    /// before destroying itself.
    /// </summary>
    public virtual void OnDestroy()
    {
        if (_tutoInfoView != null)
        {
            _tutoInfoView.startHide();
        }

        if (_arrow != null)
            Destroy(_arrow);

        if (_cor != null)
            StopCoroutine(_cor);
        _cor = null;
        _destroyed = true;



        TInstance<TalkingDataManager>.GetInstance.OnTutoEnd(this.index);
        DebugUtil.Log("Destroy tuto " + index);
    }

    /// <summary>
    /// Scans only the direct children of the object named City and returns the first BuildingArea
    /// whose placeID matches; null when City is missing or nothing matches.
    /// </summary>
    public GameObject getBuildingAreaByPlaceID(int placeID)
    {
        GameObject cityGo = GameObject.Find("City");
        if (cityGo == null)
            return null;
        Transform city = cityGo.transform;
        int count = city.childCount;
        for (int i = 0; i < count; i++)
        {
            BuildingArea area = city.GetChild(i).GetComponent<BuildingArea>();

            if (area != null && area.placeID == placeID)
            {
                return area.gameObject;
            }
        }
        return null;
    }
}
