/*
 * Slider handler that saves the chosen push mode for one category to PlayerPrefs, under the pushM_
 * keys that LocalNotificationVO reads. PushManageView seeds these keys and loads them into the
 * sliders.
 */
using UnityEngine;
using UnityEngine.UI;

public class PushManageSlider : MonoBehaviour
{
    public PushManageSlider() 
    {
    }
    private void Start()
    {
    }

    /// <summary>
    /// renderID selects the category, and the slider value is truncated to int, so 2.7 becomes 2.
    /// The battle, relic and mail cases store nothing, and an unknown ID has no effect.
    /// </summary>
    public void valueChange(int renderID)
    {
        int val = (int)(GetComponent<Slider>().value);
        switch (renderID)
        {
            case (int)PushMessageType.PUSH_SWITCH_BATTLE:
                break;
            case (int)PushMessageType.PUSH_SWITCH_RELIC:
                break;
            case (int)PushMessageType.PUSH_SWITCH_MAIL:
                break;
            case (int)PushMessageType.PUSH_SWITCH_PRIZE:
                PlayerPrefs.SetInt("pushM_Prize", val);
                break;
            case (int)PushMessageType.PUSH_SWITCH_BUFF:
                PlayerPrefs.SetInt("pushM_Buff", val);
                break;
            case (int)PushMessageType.PUSH_SWITCH_TROOP:
                PlayerPrefs.SetInt("pushM_Troop", val);
                break;
            case (int)PushMessageType.PUSH_SWITCH_PRODUCTION:
                PlayerPrefs.SetInt("pushM_Production", val);
                break;
            case (int)PushMessageType.PUSH_SWITCH_SWEAPON:
                PlayerPrefs.SetInt("pushM_SWeapon", val);
                break;
            case (int)PushMessageType.PUSH_SWITCH_MISSION:
                PlayerPrefs.SetInt("pushM_Mission", val);
                break;
            case (int)PushMessageType.PUSH_SWITCH_FORGE:
                PlayerPrefs.SetInt("pushM_Forge", val);
                break;
            case (int)PushMessageType.PUSH_SWITCH_REPAIR:
                PlayerPrefs.SetInt("pushM_Repair", val);
                break;
        }
    }
}
