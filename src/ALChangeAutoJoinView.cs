/*
 * Shows the alliance auto-join setting as a 0/1 slider and sends a change request when the user
 * moves it. Start copies union_data.open_flag into both initValue and the slider. whenValueChange
 * requests a change only when the slider differs from initValue. The ALCAJ_CHANGE_SUCCESS event
 * then flips open_flag locally and reports success. The listener added in Start is removed in
 * OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class ALChangeAutoJoinView : MonoBehaviour
{
    public ALChangeAutoJoinView()
    {
        
    }

    public static ALChangeAutoJoinView create()
    {
        GameObject prefab = Resources.Load<GameObject>("ui/alliance/alliancemanage/ALChangeAutoJoinView");
        GameObject thisGo = Instantiate(prefab) as GameObject;
        return thisGo.GetComponent<ALChangeAutoJoinView>();
    }

    private Slider slider;
    private float initValue;
    private void Awake()
    {
        slider =  transform.Find("Panel/content/Slider").GetComponent<Slider>();
    }

    void Start()
    {
        LM.setText(this.GetTText("ViewTopUI/nameTxt"), "com@autoJoin");

        ALManageService.instance.addEventListener("ALCAJ_CHANGE_SUCCESS", changeFlag);

        // initValue is set before the slider, so whenValueChange treats the slider's starting
        // value as unchanged and sends no request for it.
        initValue = LoginService.Instance.loginInfo.union_data.open_flag;

        slider.value = LoginService.Instance.loginInfo.union_data.open_flag;
        CancelInvoke("refreshView");
        this.Invoke("refreshView", 0.015f);
    }

    private void refreshView()
    {

    }

    private void OnDestroy()
    {
        ALManageService.instance.removeEventListener("ALCAJ_CHANGE_SUCCESS", changeFlag);
    }

    private void changeFlag(TEvent e)
    {
        if (LoginService.Instance.loginInfo.union_data.open_flag == 1)
        {
            LoginService.Instance.loginInfo.union_data.open_flag = 0;
        }
        else
        {
            LoginService.Instance.loginInfo.union_data.open_flag = 1;
        }
        initValue = slider.value;
        Alert.Show(null, LM.getText("com@changeSuccess"));
    }

    public void whenValueChange()
    {
        if (slider.value == initValue) return;

        ALManageService.instance.reqChangeOpenUnion();
        initValue = slider.value;
        DebugUtil.Log("ValueChange");
    }

    public void clickSlider()
    {
        // Any non-zero value, such as 0.5, goes to 0; only exactly 0 goes to 1.
        if (slider.value == 0F)
        {
            slider.value = 1F;
        }
        else
        {
            slider.value = 0F;
        }
    }
}
