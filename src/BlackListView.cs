/*
 * Black list screen built from a Resources prefab that sets its title text on Start and schedules
 * refreshView shortly after.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlackListView : MonoBehaviour
{
    public BlackListView()
    {
    }
    public static BlackListView create()
    {
        var prefab = Resources.Load<GameObject>("ui/setting/BlackListView");
        var obj = Instantiate(prefab) as GameObject;
        return obj.GetComponent<BlackListView>();
    }
    void Start()
    {
        this.GetTText("ViewTopUI/nameTxt").setText("com@BlackList");
        // Any pending refreshView call is cancelled before a new one is scheduled 0.015 seconds
        // later, so at most one stays queued.
        CancelInvoke("refreshView");
        Invoke("refreshView", .015f);
    }

    void refreshView()
    {
    }
}
