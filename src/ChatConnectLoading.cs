/*
 * Shows this loading object while the chat socket is disconnected and hides it once connected.
 * Start sets the first state from isConnected and subscribes to the socket's disconnect, success
 * and failure events. OnDestroy unsubscribes if the socket singleton still exists.
 */
using UnityEngine;

public class ChatConnectLoading : MonoBehaviour
{
    void Start()
    {
        var socket = SocketWrapperChat.Instance;
        gameObject.SetActive(!socket.isConnected);
        socket.OnDisconnect += onDisConnect;
        socket.OnConnectSucess += onConnectSucess;
        socket.OnConnectFail += onConnectFail;
    }

    void onConnectFail()
    {
        gameObject.SetActive(true);
    }

    void onConnectSucess()
    {
        gameObject.SetActive(false);
    }

    void onDisConnect()
    {
        gameObject.SetActive(true);
    }

    void OnDestroy()
    {
        if (!SocketWrapperChat.hasInstance)
            return;
        var socket = SocketWrapperChat.Instance;
        socket.OnDisconnect -= onDisConnect;
        socket.OnConnectSucess -= onConnectSucess;
        socket.OnConnectFail -= onConnectFail;
    }
}
