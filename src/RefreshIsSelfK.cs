/*
 * Listens for ON_MOVE_CITY while enabled and, 0.065 s after the latest such event, tells the
 * background, city, camp, source and miracle components on each direct child to refresh their
 * own-kingdom state. Cancelling before re-invoking means a burst of events ends in one refresh.
 */
using UnityEngine;

public class RefreshIsSelfK : MonoBehaviour
{

    void OnEnable()
    {
        LoginService.Instance.addEventListener("ON_MOVE_CITY", onChange);
    }
    void OnDisable()
    {
        // Unsubscribing on disable pairs with OnEnable, so re-enabling never adds a second
        // listener.
        LoginService.Instance.removeEventListener("ON_MOVE_CITY", onChange);
    }
    private void onChange(object param)
    {
        CancelInvoke("onMoveCity");
        Invoke("onMoveCity", 0.065f);
    }

	void onMoveCity () 
    {
        // Only direct children are visited; a child carrying several of these components gets each
        // one refreshed.
        int len = transform.childCount;
        for (int i = 0; i < len; ++i)
        {
            Transform node = transform.GetChild(i);
            if (node.GetComponent<BattleObjectBg>() != null)
            {
                node.GetComponent<BattleObjectBg>().refreshIsSelfKingdom();
            }
            if (node.GetComponent<BattleObjectCity>() != null)
            {
                node.GetComponent<BattleObjectCity>().refreshIsSelfKingdom();
            }
            if (node.GetComponent<BattleObjectCamp>() != null)
            {
                node.GetComponent<BattleObjectCamp>().refreshIsSelfKingdom();
            }
            if (node.GetComponent<BattleObjectSource>() != null)
            {
                node.GetComponent<BattleObjectSource>().refreshIsSelfKingdom();
            }
            if (node.GetComponent<BattleObjectMiracle>() != null)
            {
                node.GetComponent<BattleObjectMiracle>().refreshIsSelfKingdom();
            }
        }
	}
}
