/*
 * Clamps the isoCamera every frame so its orthographic view stays inside the map, whose width is
 * tileSize times numW times two and whose height is half that. The map spans x from -mapW/2 to
 * mapW/2 and y from 0 to mapH. MouseListener also calls restrianBoundary right after each drag
 * step.
 */
using UnityEngine;

/**
 * 限制摄像机可拖动范围
 * */
public class RestrainBoundary : MonoBehaviour
{
    protected TileManager _tileManager;
    protected float mapW;
    protected float mapH;

    protected Camera _cam;
    void Start()
    {
        _tileManager = GetComponent<TileManager>();
        mapW = _tileManager.tileSize * _tileManager.numW * 2;
        mapH = mapW / 2;

        _cam = _tileManager.isoCamera;
    }

    void Update() {
        restrianBoundary();
    }

    public void restrianBoundary() {
        restrianBoundary(_cam);
    }

    public void restrianBoundary(Camera cam) {
		cam.transform.position = getRestrainedPos (cam, cam.transform.position);
       
    }

	/**摄影机的位置，有限制区域，不能超过这个区域*/
	virtual public Vector3 getRestrainedPos(Camera cam,Vector3 camPos){
		// Example: mapW 20, mapH 10, orthographicSize 3 and aspect 2 give h 6 and w 12, so a
		// camera at x 5, y 9 is moved to x 4, y 7.
		float h = cam.orthographicSize * 2;
		float w = h * cam.aspect;

		if (camPos.x - w / 2 < -mapW / 2)
		{
			camPos.x = w / 2 - mapW / 2;
		}
		else if (camPos.x + w / 2 > mapW / 2)
		{
			camPos.x = -w / 2 + mapW / 2;
		}
		if (camPos.y < h / 2)
		{
			camPos.y = h / 2;
		}
		else if (camPos.y > mapH - h / 2)
		{
			camPos.y = mapH - h / 2;
		}

		//窗口高度比地图还要高则进行纵向居中
		if (h >= mapH)
		{
			camPos.y = mapH / 2;
		}
		//窗口宽度比地图宽则进行横向居中
		if (w >= mapW)
		{
			camPos.x = 0;
		}

		return camPos;
	}
}
