/*
 * Two-finger pinch zoom for a camera. The frame-to-frame change in distance between the fingers is
 * scaled and added to the orthographic size, clamped to min..max times the size captured at Start,
 * and to maxOrthographicSize when that is positive. For a perspective camera it is added to
 * fieldOfView, clamped to min..max. The component disables itself on devices without multi-touch.
 */
using UnityEngine;

public class ZoomControler : MonoBehaviour {
    public Camera cam;
    float _baseSize;
    public float min=0.5f;
    public float max=2.0f;
    public float perspectiveZoomSpeed=0.5f;
    public float orthoZoomSpeed=0.08f;
    /// <summary>
    /// A value of zero or less means no extra cap beyond the min/max range.
    /// </summary>
    public float maxOrthographicSize=0f;

    void Start() {
        if(!Input.multiTouchEnabled) {
            enabled=false;
        }
        if(cam.isOrthoGraphic) {
            _baseSize=cam.orthographicSize;
            DebugUtil.Log(_baseSize+"--------------------------------------------------------------------");
        }
    }

    /// <summary>
    /// Current size relative to the starting size, for example 7.5 / 5 = 1.5. It is only meaningful
    /// for an orthographic camera, because _baseSize is set only in that case.
    /// </summary>
    public float getZoomRatio() {
        return cam.orthographicSize/_baseSize;
    }

    public bool isZooming {
        get {
            return Input.multiTouchEnabled&&Input.touchCount>=2;
        }
    }

    void Update() {
        if(Input.touchCount==2) {
            // While TutoManager.currentTutoID is nonzero, the pinch is ignored.
            if(TutoManager.currentTutoID!=0) {
                return;
            }
            // Store both touches.
            Touch t1=Input.GetTouch(0);
            Touch t2=Input.GetTouch(1);
            // Find the position in the previous frame of each touch.
            Vector2 t1PrevPos=t1.position-t1.deltaPosition;
            Vector2 t2PrevPos=t2.position-t2.deltaPosition;
            // Find the magnitude of the vector (the distance) between the touches in each frame.
            float prevDist=(t1PrevPos-t2PrevPos).magnitude;
            float dist=(t1.position-t2.position).magnitude;

            // Find the difference in the distances between each frame.
            float delta=prevDist-dist;

            // delta is positive when the fingers move closer, which increases the size and shows
            // more of the scene. For example, prevDist 200 and dist 180 give delta 20, adding 1.6
            // at the default 0.08 speed.
            if(cam.isOrthoGraphic) {
                cam.orthographicSize+=delta*orthoZoomSpeed;
                cam.orthographicSize=Mathf.Clamp(cam.orthographicSize,min*_baseSize,max*_baseSize);
                // This cap is applied after the clamp, so it can lower the size below
                // max*_baseSize but never raise it.
                if(maxOrthographicSize>0&&cam.orthographicSize>maxOrthographicSize) {
                    cam.orthographicSize=maxOrthographicSize;
                }
                DebugUtil.Log(delta+"--------------------"+orthoZoomSpeed);
                DebugUtil.Log(cam.orthographicSize+"  "+min*_baseSize+"   "+max*_baseSize);
            }
            else {
                cam.fieldOfView+=delta*perspectiveZoomSpeed;
                cam.fieldOfView=Mathf.Clamp(cam.fieldOfView,min,max);
            }
        }

    }

}
