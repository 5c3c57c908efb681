/*
 * Shows the quick-hint switch icon, using the first sprite when hints are shown and the second
 * otherwise. The static firstTime flag makes only the first instance created start transparent and
 * appear after 1.2 seconds; later instances appear at once.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 快捷提示开关
/// </summary>
public class QuickHintSwitchPanel : MonoBehaviour
{
	public Sprite[] arrSprite;

	private Image m_pImage;

	void Awake()
	{
		this.m_pImage = this.GetTImage("Image");
        if (firstTime)
        {
            GetComponent<CanvasGroup>().alpha = 0;
            Invoke("show", 1.2f);
            firstTime = false;
        }
	}
    static bool firstTime = true;
    void show()
    {
        GetComponent<CanvasGroup>().alpha = 1f;
    }

	private void OnEnable()
	{
		if (QuickHintManager.GetInstance.bIsShow)
		{
			this.m_pImage.sprite = this.arrSprite[0];
		}
		else
		{
			this.m_pImage.sprite = this.arrSprite[1];
		}
	}

	public void OnBtnClick()
	{
		// Reads the shown flag again to pick the sprite, then plays the click sound.
		OnEnable();
		SoundManager.playSound(SoundManager.instance.btnClickSound, 0f);
	}
}
