/*
 * Turns a horizontal ScrollRect over a SimpleVList into a paged flipper that snaps one render to
 * the middle of the view. On drag end it finds the render nearest the screen center, steps one
 * page further on a flick or quick swipe, and passes that index to moveToDex, which stores a
 * target offset. Update then eases the content's offsetMin toward the target each frame. A pointer
 * release that was not a drag calls the overridable onClick.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems; 

public class ViewFlipper : MonoBehaviour,  IPointerUpHandler, IPointerDownHandler, IEndDragHandler {

    private ScrollRect _scrollRect;
    private int _currentRenderDex;

    void IPointerUpHandler.OnPointerUp (PointerEventData eventData)
    {
        if (!eventData.dragging){
            onClick();
        }
    }

    internal virtual void onClick() { }


    void IPointerDownHandler.OnPointerDown (PointerEventData eventData)
    {
        // A new press stops any snap in progress and records the start time and pointer position
        // for the swipe test in handle.
        _needDamp = false;
        _startTime = Time.time;
        _startPos = Input.mousePosition;
    }

    void IEndDragHandler.OnEndDrag(PointerEventData eventData) {
        handle(eventData);
    }


    void Start() {
        _scrollRect = GetComponent<ScrollRect>();
    }


    void handle(PointerEventData eventData) {
        SimpleVList vlist = _scrollRect.content.GetComponent<SimpleVList>();

        if (vlist.getRenderNum() == 0)
            return;

        int resultDex = _currentRenderDex;
        // minX starts huge so the first render always wins. The "minus 1" means a later render
        // must be more than one unit closer to replace the current pick.
        float minX = int.MaxValue;

        int len = vlist.getRenderNum();
 

        for (int i = 0; i < len; i++) {

            Vector2 localPoint;

            Vector2 screenCenter = new Vector2(Screen.width / 2f, Screen.height / 2f);
            RectTransformUtility.ScreenPointToLocalPointInRectangle(vlist.getRender(i).GetComponent<RectTransform>(),
                                                    screenCenter,
                                                    eventData.enterEventCamera,
                                                    out localPoint);


            float width = vlist.getRenderSize().x;
            // f is the horizontal distance, in the render's local space, between the screen center
            // and x = width/2.
            float f = Mathf.Abs(localPoint.x - width/2);


            if (f < minX - 1) {
                minX = f;
                resultDex = i;
            }
             
        }

        float dfDis = 20f;
        // Steps forward when the last drag delta points left, or when the pointer moved more than
        // 20 pixels left within 0.5 seconds of the press, e.g. 30 pixels left in 0.3 seconds. The
        // mirrored test steps back.
        if (eventData.delta.x < 0 || (Input.mousePosition.x - _startPos.x < -(dfDis) && Time.time - _startTime < 0.5f && eventData.dragging)) {
            resultDex++;
        } else if (eventData.delta.x > 0 || (Input.mousePosition.x - _startPos.x > dfDis && Time.time - _startTime < 0.5f && eventData.dragging)) {
            resultDex--;
        }

        moveToDex(resultDex);
    }

    private Vector3 _startPos = new Vector3();
    private Vector2 _targetPos = new Vector2();
    private bool _needDamp = false;
    private float _startTime;

    public void moveToDex(int dex) {

        SimpleVList vlist = _scrollRect.content.GetComponent<SimpleVList>();

        if (vlist.getRenderNum() == 0)
            return;

        float width =  vlist.getRenderSize().x;
        float size = width ;

        // off places a render in the middle of the view. For a 600-wide view and 200-wide renders,
        // off is 200, so the render at x 600 gives offX 400 and a target offsetMin.x of -400.
        float off = GetComponent<RectTransform>().rect.width / 2 - size / 2;
        dex = Mathf.Clamp(dex, 0, vlist.getRenderNum() - 1);

        float offX = vlist.getRenderPos(dex).x - off;

        // With one render, dex has already clamped to 0, so offX becomes 0 and the content returns
        // to offset 0.
        if (vlist.getRenderNum() == 1) {
            offX = -dex;
        }
        
        Vector2 toV = vlist.GetComponent<RectTransform>().offsetMin;
        toV.x = -offX;
 
 

        // StopMovement cancels the ScrollRect's inertia so it does not fight the eased move
        // started below.
        _scrollRect.StopMovement();
        _targetPos = toV;
        _needDamp = true;

        _currentRenderDex = dex;
    }

    public int currentRenderDex {
        get { return _currentRenderDex; }
        // Setting the index goes through moveToDex, so the value is clamped to the render range
        // and animated rather than jumped to.
        set {
            moveToDex(value);
        }
    }

    void Update() {

        if (_needDamp) {

            SimpleVList vlist = _scrollRect.content.GetComponent<SimpleVList>();
            // Each frame closes Time.deltaTime × 10 of the remaining gap, about 17% at 60 fps.
            // Easing stops once within 1 unit of the target.
            vlist.GetComponent<RectTransform>().offsetMin = Vector2.Lerp(vlist.GetComponent<RectTransform>().offsetMin, _targetPos, Time.deltaTime * 10f);
            if (Mathf.Abs(vlist.GetComponent<RectTransform>().offsetMin.x - _targetPos.x) <= 1) {
                _needDamp = false;
            }
        }

    }
}
