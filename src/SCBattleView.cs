/*
 * Popup list of the player's armies, source armies and union attacks. create instantiates the
 * prefab, and Start subscribes to SCStatusListener and forces an immediate push. Each push either
 * feeds the SimpleVList or destroys the view when the list is empty.
 */
using UnityEngine;

public class SCBattleView : MonoBehaviour
{
    private SimpleVList _list;
    private SCStatusListener _listener;
    public static SCBattleView create()
    {
        GameObject prefab = Resources.Load<GameObject>("ui/battle/SCBattleView");
        GameObject go = Instantiate(prefab) as GameObject;
        return go.GetComponent<SCBattleView>();
    }
    // Use this for initialization
    void Start()
    {
        _list = transform.Find("mask/list").GetComponent<SimpleVList>();
        // The existence check uses the object's name, but the lookup uses its tag, so the
        // listener's object needs both.
        if (GameObject.Find("SCStatusListener") != null)
        {
            _listener = GameObject.FindGameObjectWithTag("SCStatusListener").GetComponent<SCStatusListener>();
            _listener.onUpdate += onUpdate;
            _listener.forceUpdate();
        }
        else
        {
            DebugUtil.LogWarning("Can not find SCStatusListener");
        }
    }

    private void onUpdate(System.Collections.Generic.List<object> arr)
    {
        int n = arr.Count;
        if (n <= 0)
        {
            closeView();
            return;
        }
        _list.dataProvider = arr;
    }

    public void closeView()
    {
        Destroy(gameObject);
    }

    void OnDestroy()
    {
        if (_listener!=null)
        {
            _listener.onUpdate-=onUpdate;
        }
    }
}
