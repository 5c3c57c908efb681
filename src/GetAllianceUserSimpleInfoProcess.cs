/*
 * A loading step that fetches simple info for the player's alliance members behind the
 * StageLoading overlay and then runs `callBack`. `run` replaces any previous process with a new
 * GameObject, or calls back at once when there is no `union_data`. `Start` sends the request and,
 * when `autoRetry` is on, resends it every 30 seconds. Completion needs both the success event and
 * the socket reporting the transaction finished, checked in `Update`. On failure, an alert offers
 * to retry by calling `run` again with the same callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using data;

public class GetAllianceUserSimpleInfoProcess : MonoBehaviour
{
    /// <summary>
    /// The GameObject of the running process, if any; `run` destroys the old one first.
    /// </summary>
    private static GameObject _instance;
    public Action callBack;
    private uint _transDex;
    private bool _infoGot;

    public bool autoRetry = true;

    static GetAllianceUserSimpleInfoProcess() { }
    public GetAllianceUserSimpleInfoProcess()
    {
    }


    public static void run(Action callBack = null)
    {
        if (_instance != null)
        {
            Destroy(_instance);
        }

        if (LoginService.Instance.loginInfo.union_data == null)
        {
            // Without `union_data`, the callback runs immediately and no object is created.
            callBack();
            return;
        }

        GameObject go = new GameObject("GetAllianceUserSimpleInfoProcess", typeof(GetAllianceUserSimpleInfoProcess));
        go.GetComponent<GetAllianceUserSimpleInfoProcess>().callBack = callBack;
        _instance = go;
    }

    void Start()
    {
        StageLoading.show();
        StageLoading.setTxt(LM.getText("login@getUnionInfo"));
        AllianceCreateAndJoinService.instance.addEventListener("ON_GET_USER_SIMPLE_INFO", onGetUsreSimpleInfo);
        AllianceCreateAndJoinService.instance.addEventListener("ON_GET_USER_SIMPLE_INFO_FAIL", onGetUsreSimpleInfoFail);
        _transDex = AllianceCreateAndJoinService.instance.reqMyAllianceUserSimpleInfo();
        
        if (autoRetry)
        {
            StartCoroutine(retry());
        }

    }

    IEnumerator retry()
    {
        while (true)
        {
            yield return new WaitForSeconds(30);

            if (LoginService.Instance.loginInfo != null)
            {
                if (LoginService.Instance.loginInfo.union_data != null)
                {
                    // Each retry replaces `_transDex`, so completion waits for the newest request.
                    _transDex = AllianceCreateAndJoinService.instance.reqMyAllianceUserSimpleInfo();
                }
                else
                {
                    // If `union_data` has gone by the time a retry is due, the process finishes
                    // with the callback.
                    callBack();
                    Destroy(gameObject);
                    yield break;
                }
            }
        }
    }

    void onGetUsreSimpleInfo(TEvent e)
    {
        // Only the first success event is heard; `Update` then waits for the transaction.
        AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO", onGetUsreSimpleInfo);
        _infoGot = true;        
    }

    void onGetUsreSimpleInfoFail(TEvent e)
    {
        // The callback is copied first because `OnDestroy` clears `callBack`, and the retry button
        // passes the copy to a new `run`.
        Action cb = callBack;
        Alert.Show(p => { run(cb); }, LM.getText("com@getUserSimpleInfoFail"), null, LM.getText("com@retry"));
        Destroy(gameObject);
    }

    void Update()
    {
        // Finishes only when the success event has arrived and SocketWrapper no longer lists
        // `_transDex` as in transit.
        if (_infoGot && _transDex != 0 && !SocketWrapper.getInTrans(_transDex))
        {
            // `Destroy` takes effect later, so `callBack` is still set when it is called just
            // below.
            Destroy(gameObject);
            if (callBack != null)
            {
                callBack();
            }
        }
    }

    void OnDestroy()
    {
        AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO", onGetUsreSimpleInfo);
        AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO_FAIL", onGetUsreSimpleInfoFail);
        // The loading overlay is left up while in LoginScene.
        if (Application.loadedLevelName != "LoginScene")
        {
            StageLoading.hide();
        }
        _instance = null;
        callBack = null;
    }
}
