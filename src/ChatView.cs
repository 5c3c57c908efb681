/*
 * A chat panel with a world tab and a union tab shows the messages cached in ChatService.
 * Selecting a tab binds the list to that type's cache, and live messages arrive through
 * ON_GET_NEW_TALK. Older union history is fetched by moreChat, which listens once for
 * ON_GET_CHAT_RECORD and inserts the reply at the top. The panel destroys itself when the player
 * moves kingdom or creates or leaves an alliance. When destroyed it removes its listeners and
 * hands the selected tab back to bottomChatView.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class ChatView : MonoBehaviour {
    SimpleVList _list; 
    SimpleTab _tab;
    public int tabDex;
    /// <summary>
    /// Upper bound on rows kept in the list; beyond it new messages drop the oldest row and history
    /// loading stops.
    /// </summary>
    private int maxChatRender = 500;
    /// <summary>
    /// Number of older records moreChat asks for in each request.
    /// </summary>
    private int _chatRecordNum = 10;
    public ChatFlipper bottomChatView;
    public static ChatView create()
    {
        GameObject prefab =  Resources.Load<GameObject>("ui/chat/ChatView");
        GameObject go = Instantiate(prefab) as GameObject;
        return go.GetComponent<ChatView>() as ChatView;
    }
    void Start()
    {

        _list = transform.Find("root/mask/list").GetComponent<SimpleVList>();
        ChatService.instance.addEventListener(ChatService.ON_GET_NEW_TALK, onNewTalk);
        transform.position = new Vector3(0, 0, 99);
        _tab = transform.Find("root/top/tab").GetComponent<SimpleTab>();
        _tab.onTabChangeEvent += onTabChange;
        _tab.selectedIndex = tabDex;
        transform.Find("ChatRenderOptionView").gameObject.SetActive(false);
        LoginService.Instance.addEventListener("ON_MOVE_CITY_TO_OTHER_K", onChange);
        AllianceCreateAndJoinService.instance.addEventListener("ON_CREATE_ALLIANCE", onChange);
        AllianceCreateAndJoinService.instance.addEventListener("ON_LEAVE_ALLIANCE", onChange);
    }

    void onChange(TEvent e)
    {
        // Any of the three subscribed events closes the panel.
        Destroy(gameObject);
    }
    /// <summary>
    /// Counts automatic history loads after tab changes; it is never reset, so at most two happen
    /// per panel.
    /// </summary>
    private int autoMoreChatNum = 0;
    /// <summary>
    /// pageIndex is not used; the type comes from chatType, which reads the tab.
    /// </summary>
    void onTabChange(int pageIndex)
    {
        var list = ChatService.instance.getChatList(chatType);
        // The list is bound to the same list object ChatService keeps, wrapped by
        // DataProviderUtil.
        _list.dataProvider = DataProviderUtil.getDataProvier(list);
        if (chatType == 1)
        {
            transform.Find("root/top/title/Text").GetComponent<Text>().text = KingdomProxy.instance.getKingdomNameByID(LoginService.Instance.userPosition.k);
        }
        else
        {
            transform.Find("root/top/title/Text").GetComponent<Text>().text = LM.getText("BottomMenuView@unionBtn");
            if (LoginService.Instance.loginInfo.union_data == null)
            {
                Alert.Show(null, LM.getText("com@noChatnoUnion"));
            }
        }
        CancelInvoke("getChatRecordWhenTabChange");
        // The delay collapses quick tab switches into one call of getChatRecordWhenTabChange.
        Invoke("getChatRecordWhenTabChange", .1f);
        refreshUI();
        // The load-more control exists only on the union tab.
        transform.Find("root/mask/list/moreControl").gameObject.SetActive(chatType != 1);
        if (chatType == 2 && list.Count > 0)
        {
            // If the oldest shown entry is the one recorded as the end of history, there is
            // nothing older to request.
            if(ChatService.instance.endDex == list[0].inst_id)
            {
                transform.Find("root/mask/list/moreControl/moreBtn").gameObject.SetActive(false);
            }
        }
    }

    void getChatRecordWhenTabChange()
    {

        ScrollRect sc = _list.transform.parent.GetComponent<ScrollRect>();
        // 0 is the bottom of a vertical ScrollRect, so the newest messages are shown.
        sc.verticalNormalizedPosition = 0;
        if (ChatService.instance.getChatList(chatType).Count == 0 )
        {
            if (++autoMoreChatNum <= 2 && LoginService.Instance.loginInfo != null)
            {
                // The automatic load requires union_data even when the world tab is selected.
                if (LoginService.Instance.loginInfo.union_data != null)
                {
                    moreChat();
                }
            }
        }
    }

    void onNewTalk(TEvent e)
    {
        chat.CmdRspNoticeChat chatInfoModel = e.data as chat.CmdRspNoticeChat;
        if (chatInfoModel.chat_type != chatType)
        {
            return;
        }
        AddNewTalk(chatInfoModel.chat_info);
    }
    public void AddNewTalk(chat.ChatInfo info)
    {
        _list.addData(info);
        // Past the cap the oldest row is dropped and its render destroyed; in that case the view
        // does not scroll to the new message.
        if (_list.dataProvider.Count > maxChatRender)
        {
            _list.dataProvider.RemoveAt(0);
            Destroy(_list.getRender(0));
        }
        else
        {
            if (_cor != null)
            {
                // Restarting the coroutine leaves only one pending scroll.
                StopCoroutine(_cor);
            }
            _cor = StartCoroutine(scrollToLast());
        }
        refreshUI();
    }

    float _lastSendTime = 0.0f;
    public void sendMsg()
    {
        if(LoginService.Instance.loginInfo.union_data == null
            && chatType == 2){
            Alert.Show(null, LM.getText("com@noChatnoUnion"));
        }
        string msg = transform.Find("root/sendPanel/InputField").GetComponent<InputField>().text;
        if (msg != string.Empty)
        {
            // A second send within half a second is not sent; a local warning is shown in the
            // current tab instead.
            if (Time.time - _lastSendTime <= 0.5f)
            {
                ChatService.instance.insertLocalMsg(chatType, LM.getText("com@lurenjia"), LM.getText("com@sendToFast"));
                return;
            }
            _lastSendTime = Time.time;
            if(LoginService.Instance.loginInfo != null)
            {
                ChatService.instance.reqSendMsg(chatType, msg, (int)LoginService.Instance.userPosition.k);
                transform.Find("root/sendPanel/InputField").GetComponent<InputField>().text = string.Empty;               
                GetComponent<TAudioSource>().play();
            }
        }
    }

    int chatType {

        get
        {
            // Tab 0 maps to world chat (1); every other tab maps to union chat (2).
            return _tab.selectedIndex == 0 ? 1 : 2;
        }
    }

    Coroutine _cor;
    IEnumerator scrollToLast()
    {
        ScrollRect sc = _list.transform.parent.GetComponent<ScrollRect>();
        // Stops inertia first so a running drag cannot move the list off the bottom after it is
        // set.
        sc.StopMovement();
        sc.velocity = Vector2.zero;
        yield return new WaitForSeconds(0.1f);
        sc.verticalNormalizedPosition = 0;
        yield break;
    }

    public void moreChat()
    {
        if (LoginService.Instance.loginInfo.union_data == null
            && chatType == 2) {
            Alert.Show(null, LM.getText("com@noChatnoUnion"));
            return;
        }
        if (LoginService.Instance.loginInfo == null)
        {
            return;
        }else
        {
            ChatService.instance.addEventListener(ChatService.ON_GET_CHAT_RECORD, onGetMoreChatRecord);
            showLoadingChatRecord(true);
            // With no first row or no data in it, a full reload is requested, which also clears
            // the cached list in ChatService.
            if (_list.getRender(0) == null || _list.getRender(0).GetComponent<ARender>().data == null)
            {
                ChatService.instance.reqChatRecord(chatType, 0, 0, (int)LoginService.Instance.userPosition.k);
            }
            else
            {
                chat.ChatInfo info;
                info = _list.getRender(0).GetComponent<ARender>().data as chat.ChatInfo;
                // Asks for the records just before the oldest row, e.g. inst_id 25 gives (25, 15)
                // and inst_id 4 gives (4, 0).
                ChatService.instance.reqChatRecord(chatType, info.inst_id, UnityEngine.Mathf.Max(0, info.inst_id - _chatRecordNum), (int)LoginService.Instance.userPosition.k);
            }
        }

    }

    void onGetMoreChatRecord(TEvent e)
    {
        // The listener is removed on the first reply, so each moreChat call handles one response.
        ChatService.instance.removeEventListener(ChatService.ON_GET_CHAT_RECORD, onGetMoreChatRecord);
        showLoadingChatRecord(false);
        chat.CmdRspChat chatRecord = e.data as chat.CmdRspChat;

        if (chatRecord.chat_type != chatType)
        {
            return;
        }
        _list.insertFirst(DataProviderUtil.getDataProvier(chatRecord.chat_info));

        // The "more" button is hidden once the cap is exceeded, the server marks the end or an
        // empty batch arrives; it runs after showLoadingChatRecord(false) has shown it again.
        if (_list.dataProvider.Count > maxChatRender
            || chatRecord.is_end == 1
            || chatRecord.chat_info.Count == 0)
        {

            transform.Find("root/mask/list/moreControl/moreBtn").gameObject.SetActive(false);
        }
        refreshUI();
    }

    void refreshUI()
    {
        transform.Find("root/noRecord").gameObject.SetActive(_list.dataProvider == null ||
            !(_list.dataProvider.Count > 0));
    }
    /// <summary>
    /// The button and the loading indicator are shown alternately, never both.
    /// </summary>
    void showLoadingChatRecord(bool value)
    {

        transform.Find("root/mask/list/moreControl/moreBtn").gameObject.SetActive(!value);
        transform.Find("root/mask/list/moreControl/loading").gameObject.SetActive(value);
    }
    public void close()
    {

        Destroy(gameObject);
    }
    public void showOption()
    {
        GameObject prefeb = Resources.Load<GameObject>("ui/chat/ChatOptionView");
        GameObject go = Instantiate(prefeb) as GameObject;
        go.GetComponent<ChatOptionView>().chatView = gameObject;

    }

    void OnDestroy()
    {
        ChatService.instance.removeEventListener(ChatService.ON_GET_CHAT_RECORD, onGetMoreChatRecord);
        ChatService.instance.removeEventListener(ChatService.ON_GET_NEW_TALK, onNewTalk);
        LoginService.Instance.removeEventListener("ON_MOVE_CITY_TO_OTHER_K", onChange);
        AllianceCreateAndJoinService.instance.removeEventListener("ON_CREATE_ALLIANCE", onChange);
        AllianceCreateAndJoinService.instance.removeEventListener("ON_LEAVE_ALLIANCE", onChange);
        if (bottomChatView != null)
        {
            bottomChatView.currentRenderDex = _tab.selectedIndex;
        }
    }
    public void show()
    {
        Vector3 pos = transform.Find("root").transform.localPosition;
        pos.x = 0;
        transform.Find("root").transform.DOLocalMove(pos, 1);
        GetComponent<CanvasGroup>().interactable = true;
    }
    public void hide()
    {
        Vector3 pos = transform.Find("root").transform.localPosition;
        // Sliding root by the root RectTransform width moves it out of view to the right;
        // interactable is turned off so the hidden panel takes no input.
        pos.x = transform.root.GetComponent<RectTransform>().rect.width;
        transform.Find("root").transform.DOLocalMove(pos, 1);
        GetComponent<CanvasGroup>().interactable = false;
    }

}
