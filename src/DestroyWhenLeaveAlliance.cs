/*
 * When attached to an object, destroys it as soon as the alliance service reports
 * ON_LEAVE_ALLIANCE or ON_LEAVE_ALLIANCE_FAIL; success and failure are handled the same way.
 */
using UnityEngine;

using data;


public class DestroyWhenLeaveAlliance : MonoBehaviour
{
    public DestroyWhenLeaveAlliance()
    {
    }

    void Start()
    {
        AllianceCreateAndJoinService.instance.addEventListener("ON_LEAVE_ALLIANCE", onLeave);
        AllianceCreateAndJoinService.instance.addEventListener("ON_LEAVE_ALLIANCE_FAIL", onLeave);
    }

    void onLeave(TEvent e)
    {
        Destroy(gameObject);
    }

    void OnDestroy()
    {
        // Only unregisters when the service instance exists.
        if (AllianceCreateAndJoinService.hasIntance())
        {
            AllianceCreateAndJoinService.instance.removeEventListener("ON_LEAVE_ALLIANCE", onLeave);
            AllianceCreateAndJoinService.instance.removeEventListener("ON_LEAVE_ALLIANCE_FAIL", onLeave);
        }
        
    }
}
