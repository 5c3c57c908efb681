/*
 * Converts between isometric map space and the flat screen plane; screenToIso is the exact inverse
 * of isoToScreen for points with an iso y of 0.
 */
using UnityEngine;

public class ISOUtil
{
    const float Y_CORRECT = 1.2247f;

    public static Vector3 isoToScreen(Vector3 pos)
    {
        float screenX = pos.x - pos.z;
        float screenY = pos.y * Y_CORRECT + (pos.x + pos.z) * 0.5f;
        return new Vector3(screenX, screenY, 0);
    }
    public static Vector3 screenToIso(Vector3 point)
    {
        float isoX = (point.y + point.x * 0.5f);
        float isoY = 0;
        float isoZ = (point.y - point.x * 0.5f);
        return new Vector3(isoX, isoY, isoZ);
    }
}
