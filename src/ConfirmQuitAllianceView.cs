/*
 * A confirmation popup for leaving the alliance. `quit` sends `reqQuitUnion` and closes at once
 * without waiting for a reply, while `close` only destroys the popup.
 */
using UnityEngine;
using DG.Tweening;


public class ConfirmQuitAllianceView : MonoBehaviour
{

    public ConfirmQuitAllianceView()
    {
    }

    public static ConfirmQuitAllianceView create()
    {
        GameObject pre = Resources.Load<GameObject>("ui/alliance/ConfirmQuitAllianceView");
        GameObject vw = Instantiate(pre) as GameObject;
        return vw.GetComponent<ConfirmQuitAllianceView>();
    }

    public void quit()
    {
        ALManageService.instance.reqQuitUnion();
        close();
    }

    public void close()
    {
        Destroy(gameObject);

    }
}
