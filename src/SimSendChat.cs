/*
 * Sends a world chat message every frame, its text a counter from 0 upward.
 */
using UnityEngine;

public class SimSendChat : MonoBehaviour
{
    int dex = 0;
    void Update()
    {
        ChatService.instance.reqSendMsg((int)ChatChannelConfig.CHAT_WORLD, dex++.ToString());
    }
}
