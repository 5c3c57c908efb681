/*
 * About 0.085 seconds after Start, calls onFullScreen on the object named BattleUI, if its
 * BattleUI is in full-screen mode.
 */
using UnityEngine;

public class ShowBottomMenuViewWhenStart : MonoBehaviour
{
    void Start()
    {
        Invoke("show",0.085f);
    }

    void show()
    {
        GameObject a = GameObject.Find("BattleUI");
        if (a != null && a.GetComponent<BattleUI>() != null && a.GetComponent<BattleUI>().isFullScreen == true)
        {
            a.GetComponent<BattleUI>().onFullScreen();
        }
    }
}
