/*
 * Plays a sound when the Button on the same GameObject is clicked. The enum picks SoundManager's
 * shared close or click sound, and any other value plays the assigned clip. The listener is added
 * in Start and removed in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnSoundControler : MonoBehaviour
{
    public AudioClip clip;
    public BtnSoundEnum sound = BtnSoundEnum.CLOSE;

    void Start()
    {
        // With no Button there is nothing to listen to, so the component removes itself.
        if (GetComponent<Button>() == null)
        {
            DebugUtil.LogWarning("BtnSoundControler 没有找到Button");
            Destroy(this);
            return;
        }
        GetComponent<Button>().onClick.AddListener(onClick);
    }

    void onClick()
    {
        if (sound == BtnSoundEnum.CLOSE)
        {
            SoundManager.playSound(SoundManager.instance.closeBtnSound, 0);
        }
        else if (sound == BtnSoundEnum.BTN_CLICK)
        {
            SoundManager.playSound(SoundManager.instance.btnClickSound, 0);
        }
        else
        {
            // For other enum values, a null clip means no sound plays.
            if (clip != null)
            {
                SoundManager.playSound(clip, 0);
            }
        }
    }

    void OnDestroy()
    {
        if (GetComponent<Button>() != null)
        {
            if (GetComponent<Button>().onClick != null)
                GetComponent<Button>().onClick.RemoveListener(onClick);
        }
    }
}
