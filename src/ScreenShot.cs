/*
 * Renders a camera into a temporary RenderTexture and copies the given rect into a new RGB24
 * Texture2D. ReadPixels reads from RenderTexture.active, so that is set first. The camera target
 * and the active texture are then cleared and the temporary texture destroyed. The caller owns the
 * returned texture.
 */
using UnityEngine;

public class ScreenShot
{

	public static Texture2D CaptureCamera(Camera camera, Rect rect)
    {
        RenderTexture rt = new RenderTexture((int)rect.width, (int)rect.height, 0);
        camera.targetTexture = rt;
        camera.Render();
        RenderTexture.active = rt;

        Texture2D screenShot = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
        screenShot.ReadPixels(rect, 0, 0);
        screenShot.Apply();

        camera.targetTexture = null;
        RenderTexture.active = null;
        Object.Destroy(rt);

        return screenShot;
	}
}
