/*
 * Title bar for a screen, with a back button that destroys the whole root screen, a title text,
 * and a charge button built from a prefab that shows the player's cash. Start subscribes to cash
 * updates and draws the current value once, and OnDestroy unsubscribes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ViewTopView : MonoBehaviour {
    private ChargeBtn _changeBtn;

    void Awake() {
        this.GetTText("nameTxt").resizeTextMinSize = 35;
        this.GetTButton("backBtn").transition = Selectable.Transition.None;

        // The placeholder is replaced by the prefab at the same parent and position and given the
        // same name. Without a placeholder, _changeBtn stays null and cash updates are ignored.
        Transform placeholder = transform.Find("chargeBtn");
        if (placeholder != null) {
            GameObject prefab = Resources.Load<GameObject>("ui/ChargeBtn");
            GameObject chargeBtnObj = GameObject.Instantiate(prefab) as GameObject;

            chargeBtnObj.transform.SetParent(placeholder.parent, false);
            chargeBtnObj.transform.localPosition = placeholder.localPosition;
            GameObject.Destroy(placeholder.gameObject);
            chargeBtnObj.name = "chargeBtn";
            _changeBtn = chargeBtnObj.GetComponent<ChargeBtn>();
            _changeBtn.GetComponent<Image>().SetNativeSize();
        }

    }


    // Use this for initialization
    void Start() {

        //监听玩家的数据变化
        if (LoginService.hasInstance && LoginService.Instance.loginInfo != null) {
            LoginService.Instance.addEventListener("ON_CASH_UPDATE", onCashChange);
            // Draws the current cash at once; null is passed because onCashChange does not read
            // its event.
            onCashChange(null);
        }

        // Start runs after Awake, so these best-fit bounds of 15 to 30 replace the minimum size of
        // 35 set in Awake.
        this.GetTText("nameTxt").color = new Color(0.145f, 0.415f, 0.188f);

        this.GetTText("nameTxt").resizeTextMaxSize = 30;
        this.GetTText("nameTxt").resizeTextMinSize = 15;
        this.GetTText("nameTxt").resizeTextForBestFit = true;
    }

    public void setTitleName(string value) {
        this.GetTText("nameTxt").text = value;
    }


    void OnDestroy() {

        if (LoginService.hasInstance)
            LoginService.Instance.removeEventListener("ON_CASH_UPDATE", onCashChange);
    }

    private void onCashChange(TEvent e) {
        if (_changeBtn == null) return;
        // N0 shows the cash with group separators, e.g. 1234567 becomes "1,234,567" under an
        // English culture.
        _changeBtn.transform.Find("Text").GetComponent<Text>().text = string.Format("{0:N0}", LoginService.Instance.loginInfo.home_user_data.base_info.cash);
    }

    public void onBack() {
        this.GetTButton("backBtn").transition = Selectable.Transition.ColorTint;
        // isBack is set on the root's PreView, when present, before the root is destroyed, so the
        // flag is in place during teardown.
        PreView preView = transform.root.GetComponent<PreView>();
        if (preView != null) {
            preView.isBack = true;
        }

        GameObject.Destroy(transform.root.gameObject);
    }


    public void onCharge() {
        new HandleOpenShopCommand().excute(transform.root.gameObject);
    }
}
