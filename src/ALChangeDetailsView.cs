/*
 * Edits the alliance description. After a short delay the input field is filled from
 * union_data.desc, and a counter tracks the 500-character budget. OK sends the text through
 * ALManageService and gives ButtonLoading the returned request index and the OK button. The
 * ON_ALLIANCE_UNION_DATA_CHAGNE listener is added in okBtn and answered by updateData, which shows
 * success and destroys the view; OnDestroy removes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ALChangeDetailsView : MonoBehaviour
{
    public ALChangeDetailsView()
    {

    }

    public static ALChangeDetailsView create()
    {
        GameObject prefab = Resources.Load<GameObject>("ui/alliance/alliancemanage/ALChangeDetailsView");
        GameObject thisGo = Instantiate(prefab) as GameObject;
        return thisGo.GetComponent<ALChangeDetailsView>();
    }

    void Start()
    {
        LM.setText(this.GetTText("ViewTopUI/nameTxt"), "com@Authority_12");

        // Invoke finds refreshView by its name string, so renaming the method silently stops the
        // refresh; CancelInvoke first keeps only one call pending.
        CancelInvoke("refreshView");
        this.Invoke("refreshView", 0.015f);
    }

    private void refreshView()
    {
        InputField inputField = transform.Find("panel/Panel_2/InputField").GetComponent<InputField>();
        inputField.text = LoginService.Instance.loginInfo.union_data.desc;
    }

    private void OnDestroy()
    {
        LoginService.Instance.removeEventListener("ON_ALLIANCE_UNION_DATA_CHAGNE", updateData);
    }

    public void inputValueChange()
    {
        InputField inputField = transform.Find("panel/Panel_2/InputField").GetComponent<InputField>();
        // For example, 120 typed characters give "380 / 500".
        int leftnum = 500 - inputField.text.Length;

        Text leftText = transform.Find("panel/Panel_2/Text").GetComponent<Text>();
        leftText.text = leftnum + " / 500";
    }

    public void cancelBtn()
    {
        Destroy(gameObject);
    }

    public void okBtn()
    {
        InputField inputField = transform.Find("panel/Panel_2/InputField").GetComponent<InputField>();
        string inputText = LoginService.Instance.loginInfo.union_data.desc;
        inputText = inputField.text;


        // Registered before the request is sent so the data-change reply reaches updateData.
        LoginService.Instance.addEventListener("ON_ALLIANCE_UNION_DATA_CHAGNE", updateData);

        uint transdex = ALManageService.instance.reqChangeUnionSimpleData(3,inputText);
        ButtonLoading.show(transdex, transform.Find("panel/Panel/OKBtn").GetComponent<Button>(), null);
    }

    private void updateData(TEvent e)
    {
        Alert.Show(null,LM.getText("com@changeSuccess"));
        Destroy(gameObject);
    }
}
