/*
 * Modal confirmation dialog built from a prefab. A static Show overload instantiates it and fills
 * its fields. Start, which runs after Show returns, writes those fields into the texts and picks
 * either the ok/cancel layout or the single okBtn2 layout. Each button handler calls its callback
 * with param and then destroys the dialog. A static counter, raised in Awake and lowered in
 * OnDestroy, tells other code whether any alert is open.
 */
using UnityEngine;
using UnityEngine.UI;

public class Alert : MonoBehaviour {
    /// <summary>
    /// Count of live alerts; it is clamped so it never drops below zero.
    /// </summary>
    private static int _instanceNum = 0;

    public System.Action<object> okAct;//ok按钮回调函数
    public System.Action<object> cancelAct;//cancel按钮回调函数
    public string desc = string.Empty;//描述内容
	public string okLabel = string.Empty;//ok按钮标签
	public string cancelLabel = string.Empty;//cancel按钮标签
	public bool forceDestroyWhenBackKey = false;
    public object param;// 回调函数的参数
	public bool hasCancelBtn = true;

    /// <summary>
    /// Fields are set after Instantiate, so Awake has already run without them but Start has not;
    /// that is why Start reads them.
    /// </summary>
    public static Alert Show(string desc, System.Action<object> okAction, System.Action<object> cancelAction = null, object param = null,string okLabel = "",string cancelLabel = "")
    {
		GameObject prefab = Resources.Load<GameObject>("ui/Alert");
		GameObject go = Instantiate(prefab) as GameObject;
		Alert alert = go.GetComponent<Alert>();
		alert.okAct = okAction;
		alert.cancelAct = cancelAction;
		alert.desc = desc;
		alert.okLabel = okLabel;
		alert.cancelLabel = cancelLabel;
		alert.param = param;
		alert.hasCancelBtn = true;
		return alert;
    }

	/// <summary>
	/// One-button variant: hasCancelBtn is false, so Start shows only okBtn2, and cancelLabel keeps
	/// its default.
	/// </summary>
	public static Alert Show(System.Action<object> okAction, string desc, object param = null,string okLabel = "")
	{
		GameObject prefab = Resources.Load<GameObject>("ui/Alert");
		GameObject go = Instantiate(prefab) as GameObject;
		Alert alert = go.GetComponent<Alert>();
		alert.okAct = okAction;
		alert.param = param;
		alert.desc = desc;
		alert.okLabel = okLabel;
		alert.hasCancelBtn = false;
		return alert;
	}
    public static bool hasInstance
    {
        get { return _instanceNum > 0; }
    }

    public void onOk()
    {
        if (okAct != null)
            okAct(param);
        close();
    }
    public void onCancel()
    {
        if (cancelAct != null)
            cancelAct(param);
        close();
    }

    void Awake()
    {
        _instanceNum++;
        // The canvas camera is set here only if a UICamera exists; Start sets it again without the
        // check.
        if (UICamera.hasInstnace())
        {
            GetComponent<Canvas>().worldCamera = UICamera.Instance.camera;
        }
    }

    // Use this for initialization
    public void Start()
    {

		// During a tutorial the dialog is never shown: the scene switches and the object is
		// destroyed before any UI setup, so no callback runs.
		if(TutoManager.currentTutoID != 0)
		{
			//新手引导中强制刷新
			Application.LoadLevel("ReconnectingScene");
			Destroy(gameObject);
			return;
		}


        SoundManager.playSound(SoundManager.instance.uiOpenSound, 0);
        GetComponent<Canvas>().worldCamera = UICamera.Instance.camera;
        transform.Find("Panel/Text").GetComponent<Text>().text = desc;

		// Empty labels fall back to localized keys. A custom okLabel goes to both ok buttons
		// because either one may be the visible one.
		if (okLabel == string.Empty) {
			LM.setText(transform.Find("Panel/btns/okBtn/Text").GetComponent<Text>(),"com@yes");
			LM.setText(transform.Find("Panel/btns/okBtn2/Text").GetComponent<Text>(),"com@OK");
		} else {
			transform.Find("Panel/btns/okBtn/Text").GetComponent<Text>().text = okLabel;
			transform.Find("Panel/btns/okBtn2/Text").GetComponent<Text>().text = okLabel;
		}

		if (cancelLabel == string.Empty) {
			LM.setText(transform.Find("Panel/btns/cancelBtn/Text").GetComponent<Text>(),"com@no");
		} else {
			transform.Find("Panel/btns/cancelBtn/Text").GetComponent<Text>().text = cancelLabel;
		}

		// Exactly one layout is active: okBtn plus cancelBtn when hasCancelBtn is true, otherwise
		// okBtn2 alone.
		transform.Find("Panel/btns/okBtn").gameObject.SetActive(hasCancelBtn);
		transform.Find("Panel/btns/cancelBtn").gameObject.SetActive(hasCancelBtn);
		transform.Find("Panel/btns/okBtn2").gameObject.SetActive(!hasCancelBtn);

		// If the button that ends the dialog without an ok choice has a callback,
		// DestroyWhenBackKey is removed unless forceDestroyWhenBackKey is set. That button is the
		// cancel button in the two-button layout and okBtn2 in the one-button layout.
		if((!hasCancelBtn && okAct != null) || ( hasCancelBtn && cancelAct != null))
		{
			if(GetComponent<DestroyWhenBackKey>() != null && !forceDestroyWhenBackKey )
			{
				Destroy(GetComponent<DestroyWhenBackKey>());
			}
		}
    }

    /// <summary>
    /// Destroy takes effect at the end of the frame, and OnDestroy then releases the callbacks and
    /// lowers the counter.
    /// </summary>
    public void close()
    {
        Destroy(gameObject);
        SoundManager.playSound(SoundManager.instance.closeBtnSound, 0);
    }

    /// <summary>
    /// Clearing the delegates and param drops the references the dialog holds.
    /// </summary>
    void OnDestroy()
    {
        okAct = null;
        cancelAct = null;
        param = null;
        _instanceNum--;
        if (_instanceNum < 0)
            _instanceNum = 0;
    }
}
