/*
 * Editor-time waypoint. In edit mode it tints its sprite, draws a line to nextPath, and snaps an
 * attached avatar onto the avatarPanel surface while setting the avatar's start node to itself. In
 * play mode it hides itself, leaving MovingAvatar to read the chain.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PathFlag : MonoBehaviour {
    public PathFlag nextPath;
    public MovingAvatar avater;
    public Color _c = Color.green;
    private bool needUpdate = true;

    void Awake()
    {
        // needUpdate is cleared along with the deactivation so Update does no editor drawing
        // during play.
        if (Application.isPlaying)
        {
            needUpdate = false;
            gameObject.SetActive(false);
        }
    }

    void Update()
    {
        if (!needUpdate)
            return;

        GetComponent<SpriteRenderer>().color = _c;
        LineRenderer line = GetComponent<LineRenderer>();
        if (nextPath != null)
        {
            line.enabled = true;
            line.SetPosition(0, gameObject.transform.position);
            line.SetPosition(1, nextPath.transform.position);
        }
        else
            line.enabled = false;

        if(avater != null)
        {
            avater.transform.position = to3DPos(transform.position);
            avater.node = this;
        }
    }

    private Vector3 to3DPos(Vector3 pos)
    {
        pos = Camera.main.WorldToScreenPoint(pos);
        Ray ray = Camera.main.transform.Find("avatarCamera").camera.ScreenPointToRay(pos);
        RaycastHit hit;
        int layer = 1 << LayerMask.NameToLayer("avatarPanel");
        Physics.Raycast(ray, out hit, 100, layer);
        return hit.point;
    }
}
