/*
 * Fetches the logged-in Facebook user's id and name through the Graph API and keeps them on one
 * persistent object. create only builds that object when the user is already logged in. Start
 * keeps the first instance, destroys later duplicates and sends the request. The callback then
 * either stores the result in myUserVO and fires onUpdate, or hands off to retry, which logs in
 * again or re-requests after a delay.
 */
using UnityEngine;
using System.Collections.Generic;
using Facebook;
using MiniJSON;

internal class FBAPI : MonoBehaviour
{
    public PlatformUserVO myUserVO = new PlatformUserVO();

    public System.Action onUpdate;

    public static FBAPI instance;

    public static void create()
    {
        if (!FB.IsLoggedIn) return;
        GameObject fbApiObject = new GameObject("FBAPI");
        fbApiObject.AddComponent<FBAPI>();
    }

    void Start()
    {
       
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);


        getSelfUserData();

    }


    void getSelfUserData()
    {
        FB.API("/me?fields=id,name", HttpMethod.GET, APICallback);
    }

    /// <summary>
    /// Responses are ignored unless the stored login type is Facebook. A body that does not parse,
    /// or one holding an error object (whose message is shown), triggers retry.
    /// </summary>
    void APICallback(FBResult result)
    {
        clientProto.UserData userData = Cookie.instance.getData<clientProto.UserData>("USER_DATA");
        if (userData.loginType != (int)data.LoginType.FB) return;
        string text = result.Text;
        DebugUtil.Log("get FBResult from facebook  " + text);
        Dictionary<string, object> responseDic = Json.Deserialize(text) as Dictionary<string, object>;
        if (responseDic == null)
        {
            retry();
            return;
        }
        Dictionary<string, object> error;
        if (responseDic.ContainsKey("error"))
        {
            error = responseDic["error"] as Dictionary<string, object>;
            GameHint.show(error["message"] as string);
            retry();
            return;
        }

        object nameobj;
        responseDic.TryGetValue("name", out nameobj);

        object idobj;
        responseDic.TryGetValue("id", out idobj);

        PlatformUserVO vo = new PlatformUserVO();
        vo.name = nameobj as string;
        vo.id = idobj as string;

        myUserVO = vo;

        DebugUtil.Log("get my user data from facebook  " + vo.name + "  " + vo.pic + "  " + vo.id);
        if (onUpdate != null)
            onUpdate();
    }
    void OnDestroy()
    {
        onUpdate = null;
    }
    /// <summary>
    /// When logged out, a fresh login re-enters retry only if it succeeds. Otherwise any pending
    /// request is cancelled before a new one is scheduled three seconds out, so at most one delayed
    /// request is waiting.
    /// </summary>
    void retry()
    {
        if (!FB.IsLoggedIn)
        {
            FB.Login(string.Empty, delegate(FBResult p)
            {
                if (FB.IsLoggedIn) retry();
            });
        }
        else 
        {
            CancelInvoke("getSelfUserData");
            Invoke("getSelfUserData", 3);
        }
    }
}
public class PlatformUserVO
{
    public string id;

    public string name;

    /// <summary>
    /// Built from id on every read, so it points at a real picture only after a response has set
    /// id.
    /// </summary>
    public string pic
    {
        get
        {
            return "https://graph.facebook.com/" + id + "/picture?type=large";
        }
    }
}
