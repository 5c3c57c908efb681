/*
 * Option panel for one clicked chat message: copy its text, mail the sender, view the sender's
 * profile or ask to join the sender's alliance. Setting data refreshes the join button, and so
 * does the alliance service's sent-list event. A click outside the panel more than 0.3 s after it
 * opens closes it by deactivating it. Mailing or viewing a profile destroys the whole root object
 * instead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using chat;
using System.Reflection;

/**
 * 点击聊天记录，操作界面
 * */

public class ChatRenderOptionView : MonoBehaviour
{
    private ChatInfo _data;
    private float _startTime;
    public ChatInfo data
    {
        get
        {
            return _data;
        }
        set
        {
            _data = value;
            // onUpdate returns early while the object is inactive, so data set before activation
            // leaves the join button unchanged.
            onUpdate(null);
        }
    }

    void Start()
    {
        AllianceCreateAndJoinService.instance.addEventListener("ON_USER_SENT_LIST_CHANGE", onUpdate);
    }

    void OnDestroy()
    {
        AllianceCreateAndJoinService.instance.removeEventListener("ON_USER_SENT_LIST_CHANGE", onUpdate);
    }

    void onUpdate(TEvent e)
    {
        if (!gameObject.activeSelf) return;
        bool sent = false;
        // sent becomes true when the player's join_union list already holds the message's alliance
        // id; an id of 0 never counts.
        LoginService.Instance.loginInfo.home_user_data.union_user_info.join_union.ForEach((p) =>
        {
            if (data.union_id != 0 && p == data.union_id)
                sent = true;
        });
        // The join button shows only when the sender is another player, belongs to an alliance
        // with no pending request from this player, and the player has no union_data.
        transform.Find("list/joinAlianBtn").gameObject.SetActive(data.user != LoginService.Instance.userID && data.union_id != 0 && !sent && LoginService.Instance.loginInfo.union_data == null);
    }

    public void onClose()
    {
        gameObject.SetActive(false);
    }

    public void onCopy()
    {
       
        Type T = typeof(GUIUtility);
        // Writes the message text to GUIUtility.systemCopyBuffer through reflection.
        PropertyInfo pi = T.GetProperty("systemCopyBuffer", BindingFlags.NonPublic | BindingFlags.Static);
        string txt = this.data.word;
        pi.SetValue(null, txt, null);
        DebugUtil.Log(txt);
        onClose();
    }

    public void sendMail()
    {
        SendMailView.Create().InitViewWithUserID(data.user, null);
        closeRoot();
    }

    public void joinAlliance()
    {
        AllianceCreateAndJoinService.instance.reqJoinAlliance(data.union_id);
        this.GetTButton("list/joinAlianBtn").gameObject.AddComponent<DisableButton>();
    }

    public void checkUser()
    {
        PlayerDetailsView.create().initView(data.user, data.k, null);
        closeRoot();
    }

    void closeRoot()
    {
        Destroy(transform.root.gameObject);
    }

    void OnEnable()
    {
        // Records the opening time so that the click which opened the panel, within 0.3 s, cannot
        // close it again.
        _startTime = Time.time;
    }

    void Update()
    {
        // Raycasts all UI under the mouse, and a hit on this transform or any descendant counts as
        // inside. With no EventSystem, isOver stays false and the panel closes.
        if (Input.GetMouseButtonDown(0) && Time.time - _startTime > 0.3f)
        {
            var isOver = false;
            if (EventSystem.current != null)
            {
                PointerEventData pointerData = new PointerEventData(EventSystem.current);
                pointerData.position = Input.mousePosition;
                List<RaycastResult> results = new List<RaycastResult>();
                EventSystem.current.RaycastAll(pointerData, results);
                foreach (var result in results)
                {
                    GameObject go = result.gameObject;
                    if (go.transform == transform || go.transform.IsChildOf(transform))
                    {
                        isOver = true;
                        break;
                    }
                }
            }
            if (!isOver)
                onClose();
        }
    }

}
