/*
 * Turns left mouse input into map clicks, camera drags and flick scrolling. A press records the
 * start position and time and stops any running WorldMoveDamp inertia. While the button is held,
 * moves beyond a small pixel threshold pan the isoCamera, which RestrainBoundary then clamps. On
 * release it sends OnTouchUp, then either OnTouchClick with a click hint or, after a fast enough
 * drag, restarts WorldMoveDamp with a fling speed. Presses over UI or the click mask, presses
 * during a zoom, and confirmed army-object hits are kept out of the click path.
 */
using UnityEngine;
using data;

public class MouseListener : MonoBehaviour
{
    TileManager _tileManager;
    RestrainBoundary _restrainBoundary;

    public GameObject clickHint;

    bool _isDown = false;
    Vector3 _lastMousePos;
    Vector3 _posDelta;
    bool _isDrag = false;
    ZoomControler _zoomControler;

    Vector3 _startMousePos;
    float _startTime;

    bool _isMovingStop = false;
    bool _isHitArmyObjectWhenMouseDown = false;

    bool _isZoom = false;

    GlobalWorld _world;

    public bool dragable {
        get {
            return !ClickMask.running;
        }
    }





    void Start()
    {
        _world = GetComponent<GlobalWorld>();

        _tileManager = GetComponent<TileManager>();
        _zoomControler = GetComponent<ZoomControler>();
        GetComponent<WorldMoveDamp>().cam = _tileManager.isoCamera;
        _restrainBoundary = GetComponent<RestrainBoundary>();
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            _isHitArmyObjectWhenMouseDown = false;
            if (isHitBlock)
            {
                return;
            }

            if (_zoomControler != null && _zoomControler.isZooming)
            {
                _isZoom = true;
                return;
            }
            _isMovingStop = false;
            // A press that stops running inertia is remembered, so its release does not count as a
            // click.
            if (GetComponent<WorldMoveDamp>().enabled)
            {
                _isMovingStop = true;
            }

            TileVOWithK vo = getKindomTileByScreenPos(Input.mousePosition);
            _isDown = true;
            _startMousePos = _lastMousePos = Input.mousePosition;
            _startTime = Time.time;
            _isDrag = false;
            _isZoom = false;
            GetComponent<WorldMoveDamp>().enabled = false;
            // Here checkHitObject is passed false. On release it is passed true only for an
            // undragged, unblocked release after a press that hit an army object. A hit under UI
            // counts as no hit.
            bool ishitAny = (GetComponent<RefreshArmyObjectManager>() != null 
                && GetComponent<RefreshArmyObjectManager>().checkHitObject(_tileManager.isoCamera,false));
            _isHitArmyObjectWhenMouseDown = UICamera.Instance.isHitUI ? false : ishitAny;
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // A press that turned into a zoom ends with no touch-up, click or fling.
            if (_isZoom == true)
            {
                _isDown = false;
                return;
            }

            TileVOWithK tileVO = getKindomTileByScreenPos(Input.mousePosition);
            if (tileVO != null)
            {
                // Sent on every release over a tile, dragged or not, before the click decision.
                SendMessage("OnTouchUp", tileVO, SendMessageOptions.DontRequireReceiver);
            }
            bool isHitBlock1 = isHitBlock;
            bool ishitArmyObect = GetComponent<RefreshArmyObjectManager>() != null 
                && GetComponent<RefreshArmyObjectManager>().checkHitObject(
                    _tileManager.isoCamera,!_isDrag && !isHitBlock1 && _isHitArmyObjectWhenMouseDown);
            // When the release confirms the army object hit, clearing _isDown skips both the tile
            // click and the fling below.
            if (_isHitArmyObjectWhenMouseDown && !isHitBlock1 && !_isDrag)
            {
                if (ishitArmyObect)
                {
	                _isDown = false;
                }
            }


                
            if (!_isDrag && !isHitBlock1 && _isDown  && !_isMovingStop)
            {
                if (tileVO != null)
                {
                    DebugUtil.Log("OnTouchClick : " + tileVO.k + ":" + tileVO.x + ":" + tileVO.y);
                    SendMessage("OnTouchClick", tileVO, SendMessageOptions.DontRequireReceiver);
					showClickHint(tileVO);
                }
            }
            else if (_isDown)
            {


                // Speed in screen pixels per second since _startMousePos, which is reset whenever
                // the pointer rests, so only the last continuous motion counts. Example: 600
                // pixels in 0.5 s gives 1200, over the 300 threshold, and spd has magnitude 0.8
                // before zoom scaling. spd points opposite to the motion, as the camera pan does.
                Vector3 d = (Input.mousePosition - _startMousePos) / (Time.time - _startTime);
                Vector3 spd = -d / 1500;
                if (_zoomControler != null)
                {
                    spd *= _zoomControler.getZoomRatio();
                }
                // _posDelta keeps the value from the latest drag step, so a fling also needs that
                // step to have moved the camera measurably.
                if (d.magnitude >= 300 && _posDelta.magnitude >= 0.001 && dragable == true)
                {
                    GetComponent<WorldMoveDamp>().enabled = true;
                    GetComponent<WorldMoveDamp>().spd = spd;
                }
            }

            _isDown = false;
        }

        if (_isDown)
        {


            // A zoom that starts while the button is held cancels the press.
            if (_zoomControler != null && _zoomControler.isZooming)
            {
                _isDown = false;
                _isZoom = true;
                return;
            }


            // Measured from the last applied drag position, so slow motion adds up: moves of 5
            // pixels per frame start a drag on the third frame. Below the threshold, the start
            // point and time follow the pointer.
            Vector3 distance = Input.mousePosition - _lastMousePos;
            if (distance.magnitude <= 11)
            {
                _startMousePos = Input.mousePosition;
                _startTime = Time.time;
                return;
            }
            _isDrag = true;

            // World-space offset between the previous and the current pointer position;
            // subtracting it from the camera keeps the map under the cursor.
            _posDelta = _tileManager.isoCamera.ScreenToWorldPoint(Input.mousePosition) -
                _tileManager.isoCamera.ScreenToWorldPoint(_lastMousePos);
            
            if (dragable == true)
            {
				_tileManager.isoCamera.transform.position -= _posDelta;
            }
            _lastMousePos = Input.mousePosition;


            if (_restrainBoundary != null)
            {
                _restrainBoundary.restrianBoundary(_tileManager.isoCamera);
            }
        }
    }

    /**
     * 显示点击提示框
     * */
    void showClickHint(TileVOWithK vo)
    {
        if (clickHint != null)
        {


            // The hint is placed at the tile's global iso position converted by isoToScreen, and
            // is scaled by the shared tile size.
            GameObject clickHintTmp = Instantiate(clickHint,
                ISOUtil.isoToScreen(
                    BattleMapUtil.getGlobalISOPos(vo.k, vo.x, vo.y, SetTileSize.instance.tileSize)), 
                Quaternion.identity) as GameObject;
            
            clickHintTmp.transform.parent = transform;
			clickHintTmp.transform.localScale =  Vector3.one * SetTileSize.instance.tileSize;
        }
    }


    bool isHitBlock
    {
        get {
             
           	if (UICamera.Instance.isHitUI)
            {
                return true;
            }   

            if (ClickMask.instance != null && ClickMask.instance.isHitMask)
            {
                return true;
            }

            return false;
        }
    }

    





    /**
     * 获取鼠标指向了哪个KindomTile
     * */
    public TileVOWithK getKindomTileByScreenPos(Vector3 pos)
    {
           
        // Without a GlobalWorld, only this map's tiles are searched, and every result is reported
        // as kingdom 0.
        if (_world != null) {
            return _world.getKindomTileByScreenPos(pos);
        }

        Vector3 posV3 = _tileManager.isoCamera.ScreenToWorldPoint(pos);
            
		posV3 = _tileManager.transform.InverseTransformPoint(posV3);
        Vector3 isoPos = ISOUtil.screenToIso(posV3);
        TileVO vo = _tileManager.getTileByISOPos(isoPos);
        if (vo == null)
        {
            return null;
        }
        return new TileVOWithK(0, vo);
    }


    /**
     * 获取鼠标位置的城市编号+格子坐标
     * */
    public Position getPositionByScreenPos(Vector3 pos)
    {
        TileVOWithK tileVO = getKindomTileByScreenPos(pos);
        if (tileVO == null)
        {
            return null;
        }
        Position position = new Position();
        position.k = tileVO.k;
        position.x = tileVO.x;
        position.y = tileVO.y;
        return position;
    }
    

    public Position getPositionByWorldPos(Vector3 pos) {
        // Converts through screen space so it uses the same lookup as mouse input.
        return getPositionByScreenPos (_tileManager.isoCamera.WorldToScreenPoint (pos));
    }
}
