/*
 * Keeps an arrow pointing from the main camera toward the player's home position. A coroutine
 * polls every 0.1 s and skips work while the camera position, the orthographic size and the home
 * position are all unchanged. It hides the widget while home is in view. Otherwise it rotates the
 * arrow toward home and shows the rounded-up distance.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using data;

public class HomeIndicator : MonoBehaviour { 
    public static HomeIndicator instance;
    private GameObject _arrow;
    private Text _txt;
    private CanvasGroup _cg;
    private Camera _cam; 
    private float _w;
    private float _h;
    private string langTxt = "com@km";

    private Vector3 _lastCamPos = new Vector3(-1, -1, -100000);
    private Position _lastHomePosition;
    private Vector3 _homePos;
    private float _lastSize;

    void Awake() {
        instance = this;
    }

	// Use this for initialization
	void Start () {
        _cam = Camera.main;
        _arrow = transform.Find("a").gameObject;
        _cg = GetComponent<CanvasGroup>();
        _txt = transform.Find("Text").GetComponent<Text>();
        StartCoroutine(tick());
	}

    IEnumerator tick() {
        while (true) {
            var camPos = _cam.transform.position;
            var nowPosition = LoginService.Instance.userPosition;
         
            //如果不相同， 矫正
            bool isTheSameHomePos = _lastHomePosition != null && PositionUtil.isPositionTheSame(nowPosition, _lastHomePosition);
            //和上次渲染的内容相同
           
            if (isTheSameHomePos && _lastCamPos == camPos && _lastSize == _cam.orthographicSize) {
                yield return new WaitForSeconds(0.1f);
                continue;
            }
            _lastSize = _cam.orthographicSize;
            _lastCamPos = camPos;
          
            if (!isTheSameHomePos) {
                _homePos = BattleMapUtil.getWorldPos(nowPosition, 1f);
                _lastHomePosition = nowPosition;
            } 

            var disX = _homePos.x - camPos.x;
            var disY = _homePos.y - camPos.y;
            _h = _cam.orthographicSize;
            _w = _h * _cam.aspect;
            // Orthographic size is half the view height, so _h and _w are half-extents. For
            // example, size 5 at aspect 1.6 hides the widget while home is within 8 units
            // horizontally and within 5 units vertically.
            if (Mathf.Abs(disX) < _w && Mathf.Abs(disY) < _h) {
                _cg.alpha = 0;
                yield return new WaitForSeconds(0.1f);
                continue;
            } else {
                _cg.alpha = 1;
            }

            // Atan2 gives the direction in radians, which is converted to degrees for a z
            // rotation. Home straight above the camera gives 90°.
            var r = Mathf.Atan2(_homePos.y - camPos.y, _homePos.x - camPos.x);
            var angle = r * 180 / Mathf.PI;

            _arrow.transform.rotation = Quaternion.Euler(0f,0f, angle);

            var dis = Mathf.Sqrt(disX * disX + disY * disY);

            _txt.text = LM.getText(langTxt, Mathf.Ceil(dis));
            yield return new WaitForSeconds(0.1f);
        }
    }
}
