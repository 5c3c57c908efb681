/*
 * Walks the player through three confirmation panels before the alliance is dissolved. warning_1
 * is shown first; warning1Btn moves to warning_2, warning2OKBtn moves to warning_3, and
 * warning3OKBtn sends the dissolve request. warningCancel returns to the first panel.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;



public class ALDissolveView : MonoBehaviour
{

    public static ALDissolveView create()
    {
        GameObject prefab = Resources.Load<GameObject>("ui/alliance/alliancemanage/ALDissolveView");
        GameObject go = Instantiate(prefab) as GameObject;

        return go.GetComponent<ALDissolveView>();
    }

    void Start()
    {
        LM.setText(this.GetTText("ViewTopUI/nameTxt"), "com@Authority_11");
        transform.Find("warning_2").gameObject.SetActive(false);
        transform.Find("warning_3").gameObject.SetActive(false);
        // A player involved in a mass gets an alert and the view is destroyed straight away, so
        // the panels cannot be reached.
        if (AllianceCreateAndJoinService.instance.isInvoveInMass(LoginService.Instance.userID))
        {
            Alert.Show(null, LM.getText("com@noLeaveWhenInMass"), null, string.Empty);
            Destroy(this.gameObject);
        }
    }


    public void initView(GameObject preView = null)
    {
        this.GetComponent<PreView>().preView = preView;
    }

    public void warning1Btn()
    {
        transform.Find("warning_2").gameObject.SetActive(true);
        transform.Find("warning_1").gameObject.SetActive(false);
    }

    public void warning2OKBtn()
    {
        transform.Find("warning_2").gameObject.SetActive(false);
        transform.Find("warning_3").gameObject.SetActive(true);
    }

    public void warning3OKBtn()
    {
        // Only sends the request; this view does not listen for the result.
        ALManageService.instance.reqCancelUnion();
    }

    public void warningCancel()
    {
        transform.Find("warning_1").gameObject.SetActive(true);
        transform.Find("warning_2").gameObject.SetActive(false);
        transform.Find("warning_3").gameObject.SetActive(false);
    }
}
