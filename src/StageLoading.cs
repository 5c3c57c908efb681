/*
 * Keeps at most one loading screen, created from Resources "ui/StageLoading" by the static show
 * and removed by hide. _instance holds the created GameObject and is cleared in OnDestroy, so show
 * works again afterwards. In LoginScene, Start makes the background transparent and hides the text
 * panel. setTxt and getTxt reach the Text through _instance and do nothing or return empty while
 * none exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageLoading : MonoBehaviour
{
	//这个遮罩不需要画太大，931*523刚刚好，

	public static void show()
	{
		if(_instance != null)
		{
			return;
		}
		GameObject go=Resources.Load<GameObject>("ui/StageLoading");
        
        _instance = (GameObject)Instantiate(go);
	}

    void Awake()
    {
        // The prefab must contain Panel/Text, or GetComponent is called on null and throws.
        txt = transform.Find("Panel/Text").GetComponent<Text>();
    }

    void Start()
    {
        if (Application.loadedLevelName == "LoginScene")
        {
            transform.Find("viewBG").GetComponent<Image>().color = new Color(0, 0, 0, 0);
            transform.Find("Panel").gameObject.SetActive(false);
        }
    }

    public UnityEngine.UI.Text txt;
    private static GameObject _instance;

    public static GameObject instance
    {
        get { return _instance; }
    }

    public static void setTxt(string value)
    {
        if (_instance != null)
        {
            _instance.GetComponent<StageLoading>().txt.text = value;
        }
    }

    public static string getTxt()
    {
        if (_instance == null)
        {
            return string.Empty;
        }
        return _instance.GetComponent<StageLoading>().txt.text;
    }

    // 服务器请求需要内存，成功之后弹窗启动读表，然后释放掉这个东西再进入游戏就好了，
    // 要不然自Loading场景进入后，该东西就一直存在
    public static void hide()
    {
        if (_instance != null)
        {
            // Object.Destroy takes effect at the end of the frame, and _instance stays set until
            // OnDestroy runs, so a show in the same frame after hide does nothing.
            Object.Destroy(_instance);
        }
    }

    void OnDestroy()
    {
        _instance = null;
    }

}
