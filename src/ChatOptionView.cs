/*
 * Slides the panel's "root" child in from the left over one second and hides the linked ChatView
 * while the panel is open. hide slides it back, shows the ChatView again and destroys this object
 * once the one-second tween has ended. The CanvasGroup's interactable flag records whether the
 * panel is open.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

/**
 * 右击聊天框tips
 * */

public class ChatOptionView : MonoBehaviour
{
    [HideInInspector]
    public GameObject chatView;

    void Start()
    {
        Vector3 pos = transform.Find("root").transform.localPosition;
        pos.x = -transform.root.GetComponent<RectTransform>().rect.width;
        transform.Find("root").transform.localPosition = pos;
        show();
    }

    void show()
    {
        Vector3 pos = transform.Find("root").transform.localPosition;
        pos.x = 0;
        transform.Find("root").transform.DOLocalMove(pos, 1);
        GetComponent<CanvasGroup>().interactable = true;

        if (chatView != null)
            chatView.GetComponent<ChatView>().hide();
    }

    public void hide()
    {
        // After the first call interactable is false, so repeated hide calls do nothing.
        if (!GetComponent<CanvasGroup>().interactable)
            return;
        Vector3 pos = transform.Find("root").transform.localPosition;
        pos.x = -transform.root.GetComponent<RectTransform>().rect.width;
        transform.Find("root").transform.DOLocalMove(pos, 1);
        GetComponent<CanvasGroup>().interactable = false;

        if (chatView != null)
        {
            chatView.GetComponent<ChatView>().show();
            chatView = null;
        }
    
        Destroy(gameObject, 1);
    }
}
