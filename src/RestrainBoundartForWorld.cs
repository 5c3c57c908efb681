/*
 * Clamps an orthographic camera's position so its visible rectangle stays within x from -mapW/4 to
 * mapW/4 and y from mapH/4 to 3mapH/4, using the inherited mapW and mapH.
 */
using UnityEngine;

public class RestrainBoundartForWorld : RestrainBoundary
{
    public override Vector3 getRestrainedPos(Camera cam, Vector3 camPos)
    {
        float height = cam.orthographicSize * 2f;
        float width = height * cam.aspect;
        // With bottomW at 0 both offsets are 0, so the view edges meet the band exactly.
        float bottomW = 0;
        float BOUNDARY_DUSHBAG_OFFSET_X =  bottomW/1f;
        float BOUNDARY_DUSHBAG_OFFSET_Y = bottomW /2f* 1f;

        // Example: orthographicSize 5 and aspect 2 give height 10 and width 20; with mapW 100 and
        // camPos.x -20 the left edge is -30, below -25, so x becomes 10 - 25 = -15.
        if (camPos.x - width / 2f < -mapW / 4f - BOUNDARY_DUSHBAG_OFFSET_X)
        {
            camPos.x =  width / 2f - mapW / 4f  - BOUNDARY_DUSHBAG_OFFSET_X;
        }
		else if(camPos.x + width/2f > mapW/4f + BOUNDARY_DUSHBAG_OFFSET_X)
		{
			camPos.x = -width/2f + mapW/4f + BOUNDARY_DUSHBAG_OFFSET_X;
		}
		if (camPos.y - height / 2f < mapH / 4f - BOUNDARY_DUSHBAG_OFFSET_Y)
		{
			camPos.y = height / 2f + mapH / 4f - BOUNDARY_DUSHBAG_OFFSET_Y;
		}
		else if (camPos.y > mapH * 3 / 4f - height / 2 + BOUNDARY_DUSHBAG_OFFSET_Y)
        {
            camPos.y = mapH * 3 / 4f - height / 2 + BOUNDARY_DUSHBAG_OFFSET_Y;
        }

        // These run after the clamps and override them: a view as large as the allowed band is
        // centred on that axis.
        if (height >= mapH / 2f)
        {
            camPos.y = mapH / 2f;
        }

        if (width >= mapW / 2f)
        {
            camPos.x = 0f;
        }

        return camPos;
    }
}
