/*
 * Flashes a capture of the UI camera on a child Image named "screen" for 0.085 seconds. hide then
 * clears the sprite, destroys the captured texture and deactivates the image.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenShotCanvas : MonoBehaviour
{
    private Image _img;
    private Texture2D _tex;

    void Awake()
    {
        _img = transform.Find("screen").GetComponent<Image>();
    }

    //给GM命令使用
    public static void shot()
    {
    }

    public void showScreenshot()
    {
        // Cancels any pending hide so that a repeated call restarts the 0.085-second delay.
        CancelInvoke("hide");
        if (_img != null && UICamera.hasInstnace())
        {
            _tex = (Texture2D)ScreenShot.CaptureCamera(UICamera.Instance.camera, new Rect(0, 0, Screen.width, Screen.height));
            _img.sprite = Sprite.Create(_tex, new Rect(0, 0, _tex.width, _tex.height), new Vector2());
            _img.gameObject.SetActive(true);
            Invoke("hide", 0.085f);
        }
    }

    private void hide()
    {
        _img.sprite = null;
        if (_tex != null)
        {
            Destroy(_tex);
            _tex = null;
        }
        _img.gameObject.SetActive(false);
    }

    void OnDestroy()
    {

    }

}
