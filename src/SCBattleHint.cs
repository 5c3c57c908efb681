/*
 * Keeps a battle-count button in step with SCStatusListener. It subscribes in Start, shows the
 * number of items in each pushed list, hides the button at zero, and opens SCBattleView on click.
 */
using UnityEngine;
using UnityEngine.UI;

public class SCBattleHint : MonoBehaviour
{
    private Button _btn;
    private SCStatusListener _listener;
    // Use this for initialization
    void Start()
    {
        _listener = GameObject.FindGameObjectWithTag("SCStatusListener").GetComponent<SCStatusListener>();
        _btn = transform.Find("SCBattleArmyBtn").GetComponent<Button>();
        _listener.onUpdate += onUpdate;
        // The first push is forced only once login data exists, because the listener builds its
        // list from loginInfo.
        if (LoginService.hasInstance && LoginService.Instance.loginInfo != null)
        {
            _listener.forceUpdate();
        }
    }

    private void onUpdate(System.Collections.Generic.List<object> arr)
    {
        int n = arr.Count;
        _btn.transform.Find("Text").GetComponent<Text>().text = n.ToString();
        transform.Find("SCBattleArmyBtn").gameObject.SetActive(n > 0);
    }

    void OnDestroy()
    {
        if (_listener != null)
        {
            _listener.onUpdate -= onUpdate;
        }
    }

    public void goSCBattleArmyView()
    {
        SCBattleView.create();
    }
}
