/*
 * Draws the tutorial pointer arrow and outline frame on the tutorial camera's canvas over the
 * rectangle ClickMask currently follows. Each frame it maps the rectangle's corners from the
 * camera that renders the target into tutorial-camera space. It then places the arrow at the top
 * or bottom edge's midpoint and fades both parts in together; with no target both are hidden.
 */
using UnityEngine;
using UnityEngine.UI;
public class TutoArrowView : MonoBehaviour
{
    private GameObject _arrow;
    private Image _arrowImg;

    private GameObject _frame;
    private Image _frameImg;
    private CanvasGroup _frameCG;

    public TutoArrowView()
    {
    }

    /// <summary>
    /// Both parts start invisible, the arrow image at alpha 0 and the frame inactive, so they fade
    /// in only once a target exists.
    /// </summary>
    private void Start()
    {
        _arrow = transform.Find("arrow").gameObject;
        _arrowImg = transform.Find("arrow/Image").GetComponent<Image>();
        _arrowImg.color = new Color(1f, 1f, 1f, 0f);
        _frame = transform.Find("frame").gameObject;
        _frameCG = _frame.GetComponent<CanvasGroup>();
        _frameImg = transform.Find("frame/Image").GetComponent<Image>();
        _frame.SetActive(false);
        _frameCG.alpha = 0;

        GetComponent<Canvas>().worldCamera = TutoCamera.Instance.camera;
    }

    private void Update()
    {
        if (!ClickMask.hasInstance())
            return;
        Rect rect = ClickMask.instance.getRect();
        GameObject go = ClickMask.followTarget;

        if (go == null)
        {
            _arrow.SetActive(false);
            _frame.SetActive(false);
        }
        else
        {
            Camera otherCam;

            Camera cam = TutoCamera.Instance.camera;
            //背包物品
            if (go.GetComponent<CanvasRenderer>() != null)
            {
                otherCam = UICamera.Instance.camera;
            }
            else
            {
                otherCam = Camera.main;
            }

            // Corners go world to screen through the target's camera, then screen to world through
            // the tutorial camera, so both line up on screen.
            Vector3 p1 = new Vector3(rect.xMin, rect.yMin);
            Vector3 p2 = new Vector3(rect.xMax, rect.yMax);
            Vector3 p1Screen = otherCam.WorldToScreenPoint(p1);
            Vector3 p1Tuto = cam.ScreenToWorldPoint(p1Screen);
            p1Screen = otherCam.WorldToScreenPoint(p2);
            Vector3 p2Tuto = cam.ScreenToWorldPoint(p1Screen);

            _arrow.transform.position = p2Tuto - new Vector3((p2Tuto.x - p1Tuto.x) / 2, 0, 0);
            _arrow.transform.localPosition = new Vector3(_arrow.transform.localPosition.x, _arrow.transform.localPosition.y, 0);

            //箭头的朝向
            Vector3 v = _arrow.transform.position;
            // When the arrow sits below the tutorial camera's centre it stays at the top edge
            // rotated -90 degrees; otherwise it moves to the bottom edge's midpoint rotated 90.
            bool isUp = v.y - cam.transform.position.y < 0;
            if (isUp)
            {
                _arrow.transform.rotation = Quaternion.Euler(new Vector3(0, 0, -90));
            }
            else
            {
                _arrow.transform.position = p1Tuto + new Vector3((p2Tuto.x - p1Tuto.x) / 2, 0, 0);
                _arrow.transform.localPosition = new Vector3(_arrow.transform.localPosition.x, _arrow.transform.localPosition.y, 0);
                _arrow.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 90));
            }

            //边框的位置
            _arrowImg.color = Color.Lerp(_arrowImg.color, Color.white, Time.deltaTime);
            // The frame's alpha copies the arrow's, and Lerp by deltaTime approaches white
            // gradually: alpha 0 with deltaTime 0.02 becomes 0.02 after one frame.
            _frameCG.alpha = _arrowImg.color.a;
            _frameImg.transform.position = p1Tuto - new Vector3(0.02f, 0.02f);
            _frameImg.transform.localPosition = new Vector3(_frameImg.transform.localPosition.x, _frameImg.transform.localPosition.y, 0);
            // Size is the rectangle plus 0.02 per side, scaled by 100; a 1.5-unit-wide target
            // gives a width of (1.5 + 0.04) × 100 = 154.
            _frameImg.GetComponent<RectTransform>().sizeDelta = new Vector2(p2Tuto.x - p1Tuto.x + 0.04f, p2Tuto.y - p1Tuto.y + 0.04f) * 100;
            if (!_frame.activeSelf)
                _frame.SetActive(true);

            if (!_arrow.activeSelf)
                _arrow.SetActive(true);
        }
    }
}
