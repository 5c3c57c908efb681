/*
 * A badge showing how many entries `union_data.join_id_list` holds, hidden when there are none. It
 * updates on ON_ALLIANCE_APPLY_LIST_CHANGE and once from `Start` with a null event.
 */
using UnityEngine;
using UnityEngine.UI;

using data;


public class ApplicantNum : MonoBehaviour
{
    public ApplicantNum()
    {
    }

    void Start()
    {
        AllianceCreateAndJoinService.instance.addEventListener("ON_ALLIANCE_APPLY_LIST_CHANGE", onChange);
        onChange(null);
    }

    void onChange(TEvent e)
    {
        // With no `union_data`, the badge keeps whatever state it had.
        if (LoginService.Instance.loginInfo.union_data != null)
        {
            int count = LoginService.Instance.loginInfo.union_data.join_id_list.Count;
            if (count > 0)
            {
                transform.Find("Text").GetComponent<Text>().text = LoginService.Instance.loginInfo.union_data.join_id_list.Count.ToString();
                gameObject.SetActive(true);
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
    }

    void OnDestroy()
    {
        // Only unregisters when the service instance exists.
        if (AllianceCreateAndJoinService.hasIntance())
        {
            AllianceCreateAndJoinService.instance.removeEventListener("ON_ALLIANCE_APPLY_LIST_CHANGE", onChange);
        }

    }
}
