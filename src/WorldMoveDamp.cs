/*
 * Slides the camera by spd each physics step, shrinking spd by 20% until it is tiny, then disables
 * itself.
 */
using UnityEngine;

public class WorldMoveDamp : MonoBehaviour
{
    public Camera cam;
    public Vector3 spd = new Vector3();
	void FixedUpdate ()
    {
        cam.transform.position += spd;
        spd *= 0.8f;
        if (spd.sqrMagnitude <= 0.0001f)
        {
            this.enabled = false;
        }
    }
}
