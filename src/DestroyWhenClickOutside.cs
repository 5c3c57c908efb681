/*
 * Destroys its object when the left mouse button is pressed and no UI raycast hit belongs to its
 * hierarchy, ignoring presses during the first delayCheck seconds.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class DestroyWhenClickOutside : MonoBehaviour
{
    private float _startTime;
    /// <summary>
    /// Seconds after Start during which presses are ignored, 0.3 by default.
    /// </summary>
    public float delayCheck = 0.3f;
    void Start()
    {
        _startTime = Time.time;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0) && Time.time - _startTime > delayCheck)
        {
            bool destroy = false;
            // Without an EventSystem, destroy stays false and any press destroys the object.
            if (EventSystem.current != null)
            {
                PointerEventData pd = new PointerEventData(EventSystem.current);
                pd.position = Input.mousePosition;
                List<RaycastResult> list = new List<RaycastResult>();
                EventSystem.current.RaycastAll(pd, list);
                foreach (RaycastResult item in list)
                {
                    GameObject go = item.gameObject;
                    // Compares each hit's root with this transform, so a press counts as inside
                    // only when this object is the root of its hierarchy.
                    if (go.transform.root == transform)
                    {
                        destroy = true;
                        break;
                    }
                }
            }
            if (!destroy)
            {
                GameObject.Destroy(gameObject);
            }
        }
    }
}
