/*
 * Push management screen that, on Start, seeds any missing pushM_ preference with the
 * sound-and-vibration default and then sets each row's slider from its stored value. Each row's
 * slider maps to one key. PushManageSlider writes changes back to the same keys, and
 * LocalNotificationVO reads them when it builds notifications.
 */
using UnityEngine;
using UnityEngine.UI;

public class PushManageView : MonoBehaviour
{
    public PushManageView()
    {
    }
    /// <summary>
    /// Uses the same factory pattern as the other setting views: it loads
    /// ui/setting/PushManageView, instantiates it and returns its component.
    /// </summary>
    public static PushManageView create()
    {
        var prefab = Resources.Load<GameObject>("ui/setting/PushManageView");
        var obj = Instantiate(prefab) as GameObject;
        return obj.GetComponent<PushManageView>();
    }
    private void Start()
    {
        this.GetTText("ViewTopUI/nameTxt").setText("com@pushManage");
        // Defaults must be written before the reads below, because PlayerPrefs.GetInt returns 0
        // for an absent key and the sliders would otherwise show 0 on first open.
        initPlayerPrefabNamesForPush();
        // Each render_N child is bound to one key by its path; rows 1, 3, 4 and 6 to 13 are read.
        // Adding a row means adding a path here and a key in initPlayerPrefabNamesForPush.
        transform.Find("Panel/Panel_2/mask/list/render_1/Slider").GetComponent<Slider>().value = PlayerPrefs.GetInt("pushM_Battle");
        transform.Find("Panel/Panel_2/mask/list/render_3/Slider").GetComponent<Slider>().value = PlayerPrefs.GetInt("pushM_Relic");
        transform.Find("Panel/Panel_2/mask/list/render_4/Slider").GetComponent<Slider>().value = PlayerPrefs.GetInt("pushM_Mail");
        transform.Find("Panel/Panel_2/mask/list/render_6/Slider").GetComponent<Slider>().value = PlayerPrefs.GetInt("pushM_Prize");
        transform.Find("Panel/Panel_2/mask/list/render_7/Slider").GetComponent<Slider>().value = PlayerPrefs.GetInt("pushM_Buff");
        transform.Find("Panel/Panel_2/mask/list/render_8/Slider").GetComponent<Slider>().value = PlayerPrefs.GetInt("pushM_Troop");
        transform.Find("Panel/Panel_2/mask/list/render_9/Slider").GetComponent<Slider>().value = PlayerPrefs.GetInt("pushM_Production");
        transform.Find("Panel/Panel_2/mask/list/render_10/Slider").GetComponent<Slider>().value = PlayerPrefs.GetInt("pushM_SWeapon");
        transform.Find("Panel/Panel_2/mask/list/render_11/Slider").GetComponent<Slider>().value = PlayerPrefs.GetInt("pushM_Mission");
        transform.Find("Panel/Panel_2/mask/list/render_12/Slider").GetComponent<Slider>().value = PlayerPrefs.GetInt("pushM_Forge");
        transform.Find("Panel/Panel_2/mask/list/render_13/Slider").GetComponent<Slider>().value = PlayerPrefs.GetInt("pushM_Repair");
    }
    /// <summary>
    /// Writes the default only when a key is absent, so saved choices survive. The eleven keys
    /// match the ones Start reads.
    /// </summary>
    private void initPlayerPrefabNamesForPush()
    {
        if (PlayerPrefs.HasKey("pushM_Battle") == false)
        {
            // PushManageSlider never writes pushM_Battle, pushM_Relic or pushM_Mail, so these
            // three keep this default once seeded.
            PlayerPrefs.SetInt("pushM_Battle", (int)NotificationStatus.PUSH_SOUND_VIBRATION);
        }
        if (PlayerPrefs.HasKey("pushM_Relic") == false)
        {
            PlayerPrefs.SetInt("pushM_Relic", (int)NotificationStatus.PUSH_SOUND_VIBRATION);
        }
        if (PlayerPrefs.HasKey("pushM_Mail") == false)
        {
            PlayerPrefs.SetInt("pushM_Mail", (int)NotificationStatus.PUSH_SOUND_VIBRATION);
        }
        if (PlayerPrefs.HasKey("pushM_Prize") == false)
        {
            PlayerPrefs.SetInt("pushM_Prize", (int)NotificationStatus.PUSH_SOUND_VIBRATION);
        }
        if (PlayerPrefs.HasKey("pushM_Buff") == false)
        {
            PlayerPrefs.SetInt("pushM_Buff", (int)NotificationStatus.PUSH_SOUND_VIBRATION);
        }
        if (PlayerPrefs.HasKey("pushM_Troop") == false)
        {
            PlayerPrefs.SetInt("pushM_Troop", (int)NotificationStatus.PUSH_SOUND_VIBRATION);
        }
        if (PlayerPrefs.HasKey("pushM_Production") == false)
        {
            PlayerPrefs.SetInt("pushM_Production", (int)NotificationStatus.PUSH_SOUND_VIBRATION);
        }
        if (PlayerPrefs.HasKey("pushM_SWeapon") == false)
        {
            PlayerPrefs.SetInt("pushM_SWeapon", (int)NotificationStatus.PUSH_SOUND_VIBRATION);
        }
        if (PlayerPrefs.HasKey("pushM_Mission") == false)
        {
            PlayerPrefs.SetInt("pushM_Mission", (int)NotificationStatus.PUSH_SOUND_VIBRATION);
        }
        if (PlayerPrefs.HasKey("pushM_Forge") == false)
        {
            PlayerPrefs.SetInt("pushM_Forge", (int)NotificationStatus.PUSH_SOUND_VIBRATION);
        }
        if (PlayerPrefs.HasKey("pushM_Repair") == false)
        {
            PlayerPrefs.SetInt("pushM_Repair", (int)NotificationStatus.PUSH_SOUND_VIBRATION);
        }
    }
}
