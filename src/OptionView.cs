/*
 * Options screen that shows the sound and music volume scales on two sliders, a building-name
 * toggle stored in PlayerPrefs, and the current language, and opens the language picker. The
 * slider and toggle handlers write straight back to SoundManager or PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using data;

public class OptionView : MonoBehaviour
{
    private Slider soundSlider;
    private Slider musicSlider;
    private Toggle _buildingNameToggle;
    private Text _langTxt;

    public OptionView()
    {
    }
    public static OptionView create()
    {
        var prefab = Resources.Load<GameObject>("ui/setting/OptionView");
        var obj = Instantiate(prefab) as GameObject;
        return obj.GetComponent<OptionView>();
    }

    /// <summary>
    /// Child objects are located by fixed hierarchy paths, so renaming them in the prefab makes
    /// these lookups fail with a null reference. The toggle keeps its prefab state until
    /// showBuildingName has been saved once.
    /// </summary>
    void Start()
    {
        transform.Find("Panel/Panel_2/Button/Text").GetComponent<Text>().setText("com@optionChangeLangBtn");

        soundSlider = transform.Find("Panel/Panel_1/Slider").GetComponent<Slider>();
        musicSlider = transform.Find("Panel/Panel_2/Slider").GetComponent<Slider>();

        soundSlider.value = SoundManager.instance.soundVolumeScale;
        musicSlider.value = SoundManager.instance.musicVolumeScale;

        _langTxt = transform.Find("Panel/Panel_2/Button/langTxt").GetComponent<Text>();

        _buildingNameToggle = transform.Find("Panel/buildNameToggle").GetComponent<Toggle>();
        if (PlayerPrefs.HasKey("showBuildingName"))
        {
            _buildingNameToggle.isOn = PlayerPrefs.GetInt("showBuildingName") == 1;
        }

        _langTxt.text = LM.getText("com@currentLang:", LM.getText("com@langName" + LM.CURRENT_LANG));
    }

    /**
     * 声音大小改变
     */
    public void soundSliderValueChange()
    {
        float val = soundSlider.value;
        // Values outside 0 to 1 are not written, but the log still prints the current scale.
        if (val >= 0 && val <= 1)
        {
            SoundManager.instance.soundVolumeScale = val;
        }
        DebugUtil.Log("soundval : " + SoundManager.instance.soundVolumeScale);
    }

    /**
     * 音乐大小改变
     */ 
    public void musicSliderValueChange()
    {
        float val = musicSlider.value;
        if (val >= 0 && val <= 1)
        {
            SoundManager.instance.musicVolumeScale = val;
        }
        DebugUtil.Log("musicval : " + SoundManager.instance.musicVolumeScale);
    }

    /**
     * 打开修改语言界面
     */ 
    public void changeLangBtn()
    {
        ChooseLangView languageView = ChooseLangView.create();
        // The picker is created with needQuitGame set to true and gets this screen as its PreView
        // reference.
        languageView.needQuitGame = true;
        languageView.GetComponent<PreView>().preView = gameObject;
    }

    public void changeBuildingNameVisible()
    {
        var isVisible = _buildingNameToggle.isOn;

        // Stored as 1 or 0 before ShowBuildingNameCommand runs; Start reads 1 back as on.
        PlayerPrefs.SetInt("showBuildingName", isVisible? 1:0);
        new ShowBuildingNameCommand().excute(null);
    }


}
