/*
 * Persistent bottom menu bar that turns button presses into scene switches or popup views, and
 * keeps its mail and alliance-gift badges current. Awake keeps one instance, Start lets it survive
 * scene loads and subscribes the badge handlers, and OnDestroy unsubscribes them. Each scene load
 * hides the canvas on transition scenes and destroys the bar on the login scene. On any other
 * scene it rebinds the camera, refreshes both badges, and on first appearance plays a delayed
 * slide-in.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BottomMenuView : MonoBehaviour
{
    private NumPanel m_pMailNumPanel;
    private Image m_pAllianceGiftImage;
    /// <summary>
    /// The first instance to wake is kept; any later copy destroys its own GameObject in Awake.
    /// </summary>
    private static BottomMenuView _instance;
    public static BottomMenuView instance {
        get { return _instance; }
    }

    void Awake()
    {
        if (_instance != null) {
            Destroy(this.gameObject);
        } else {
            _instance = this;
        }

        m_pMailNumPanel = this.GetTUI<NumPanel>("bottomView/btns/mailBtn/aviableNum");
        m_pAllianceGiftImage = this.GetTImage("bottomView/btns/unionBtn/Image");
    }

    void Start()
    {
        // The bar lives across scene loads, so these listeners are added once and removed only in
        // OnDestroy.
        DontDestroyOnLoad(this.gameObject);
        TInstanceWithEventDispatcher<MailService>.GetInstance.AddEventListener("ON_MAIL_INFO_CHANGE", OnMailInfoChange);
        TInstanceWithEventDispatcher<AllianceGiftService>.GetInstance.AddEventListener("ON_RECEIVE_ALLIANCE_GIFT", OnGiftChange);
        TInstanceWithEventDispatcher<AllianceGiftService>.GetInstance.AddEventListener("ON_OPEN_GIFT_SUCCESS", OnGiftChange);
    }

    /// <summary>
    /// The event argument is ignored, which lets OnLevelWasLoaded call this with null to refresh
    /// the badge. The gift icon is visible only while at least one gift is unopened.
    /// </summary>
    private void OnGiftChange(TEvent pTEvent)
    {
        m_pAllianceGiftImage.gameObject.SetActive(TInstanceWithEventDispatcher<AllianceGiftService>.GetInstance.GetUnOpenGiftNum() > 0);
    }

    private void OnMailInfoChange(TEvent pTEvent)
    {
        m_pMailNumPanel.SetNum(TInstanceWithEventDispatcher<MailService>.GetInstance.GetALLUnReadMailNum());
    }

    /// <summary>
    /// Each press does at most one thing, checked in this order: it cancels building moving, then
    /// building choosing, then closes open popups, and only then switches scene.
    /// </summary>
    public void onHome()
    {
        if (BuildingSession.instance.isMovingBuilding) {
            BuildingSession.instance.isMovingBuilding = false;
            return;
        }
        if (BuildingSession.instance.isChooseingBuilding) {
            BuildingSession.instance.isChooseingBuilding = false;
            return;
        }

        // If any popup is registered with the KeyManager, the press only closes popups and does
        // not change scene.
        if (GameObject.FindGameObjectWithTag("KeyManager") != null && GameObject.FindGameObjectWithTag("KeyManager").GetComponent<KeyManager>().viewOrders.Count > 0) {
            new DestroyAllPopupViewsCommand().excute(null);
            return;
        } else {
            if (Application.loadedLevelName == "BattleScene") {
                LoadLevelView.show("BuildingScene");
            } else if (Application.loadedLevelName == "BuildingScene") {
                // While the current tutorial step has type 1, the building scene cannot be left
                // for the battle scene.
                if (TutoManager.currentTutoID != 0 &&  TutoConfigProxy.instance.getTutoVOByID(TutoManager.currentTutoID).type == 1 ) {
                    //not allow
                } else {
                    LoadLevelView.show("BattleScene");
                }

                // Tutorial step 202 is reported once, when it is current and not yet finished,
                // even if the scene switch above was blocked.
                if (TutoManager.currentTutoID == 202 && LoginService.Instance.finishedTutoSteps.IndexOf(202) == -1) {
                    LoginService.Instance.reqSetTutoStep(202);
                }
            } else if (Application.loadedLevelName == "WorldScene") {
                LoadLevelView.show("BuildingScene");
            }

            // The click sound plays only on the scene-switch path, not when the press only
            // cancelled a mode or closed popups.
            SoundManager.playSound(SoundManager.instance.btnClickSound);
        }

        if (BlockCanvas.instance != null) {
            BlockCanvas.instance.show(0);
        }
    }

    public void onItem()
    {
        // This and the other popup buttons, except quest, do nothing while any tutorial step is
        // active (a nonzero ID).
        if (TutoManager.currentTutoID != 0) {
            return;
        }
        new DestroyAllPopupViewsCommand().excute(null);
        PackView.Create().InitView(0);
        if (BlockCanvas.instance != null) {
            BlockCanvas.instance.show(0);
        }
    }

    public void onQuest()
    {
        new DestroyAllPopupViewsCommand().excute(null);
        QuestTypeView.create();
        if (BlockCanvas.instance != null) {
            BlockCanvas.instance.show(0);
        }
    }

    public void onAlliance()
    {
        if (TutoManager.currentTutoID != 0) {
            return;
        }
        new DestroyAllPopupViewsCommand().excute(null);
        // A player who never had an alliance gets the hint view and returns early, skipping
        // BlockCanvas. Otherwise a missing union_data opens create/join and an existing one opens
        // the alliance main view.
        if (!LoginService.Instance.haveUnionBefore) {
            JoinUnionHintView.create();
            return;
        } else {
            if (LoginService.Instance.loginInfo.union_data == null) {
                AllianceCreateAndJoinView.create();
            } else {
                AllianceMainView.Create().InitView();
            }
        }

        if (BlockCanvas.instance != null) {
            BlockCanvas.instance.show(0);
        }
    }

    public void OnMail()
    {
        if (TutoManager.currentTutoID != 0) {
            return;
        }
        new DestroyAllPopupViewsCommand().excute(null);
        MailView.Create();
        if (BlockCanvas.instance != null) {
            BlockCanvas.instance.show(0);
        }
    }

    public void onMore()
    {

        if (TutoManager.currentTutoID != 0) {
            return;
        }

        new DestroyAllPopupViewsCommand().excute(null);
        BasicSettingView.create();
        if (BlockCanvas.instance != null) {
            BlockCanvas.instance.show(0);
        }
    }

    void OnLevelWasLoaded(int level)
    {
        string levelName = Application.loadedLevelName;

        TInstance<TalkingDataManager>.GetInstance.OnLevelLoaded (levelName);

        // The canvas is hidden on the reconnecting and loading scenes and shown on every other
        // scene.
        if (levelName == "ReconnectingScene" || levelName == "LoadLevelScene") {
            GetComponent<Canvas>().enabled = false;
        }else{
            GetComponent<Canvas>().enabled = true;
        }

        // Clearing _instance lets a newly created bar register itself after the player returns
        // from login.
        if (levelName == "LoginScene") {
           Destroy (this.gameObject);
            _instance = null;
        } else {
            setCam();
            OnGiftChange(null);
            OnMailInfoChange(null);
        }
    }

    void setCam()
    {
        if (UICamera.hasInstnace()) {
            GetComponent<Canvas>().worldCamera = UICamera.Instance.camera;
        }
        // Until the first slide-in has run, the bar stays transparent and ignores input. tweenShow
        // then shows it 0.5 s later, and CancelInvoke keeps fast scene loads from queuing several
        // calls.
        if (!shown) {
            GetComponent<CanvasGroup>().alpha = 0;
            GetComponent<CanvasGroup>().interactable = false;

            CancelInvoke("tweenShow");
            Invoke("tweenShow", 0.5f);
        }
    }

    void tweenShow()
    {
        GetComponent<CanvasGroup>().alpha = 1;
        GetComponent<CanvasGroup>().interactable = true;
        // Alpha and interactivity are restored on every call, but the slide runs only once.
        if (shown) {
            return;
        }
        if (_tween != null) {
            _tween.Kill(false);
        }
        shown = true;
        RectTransform pTransform = transform.Find("bottomView").GetComponent<RectTransform>();
        Vector3 orignal = pTransform.localPosition;
        // Example: a bar at local y = 0 that is 120 high starts at y = -140, then eases back to y
        // = 0 over 0.35 s.
        pTransform.localPosition = new Vector3(orignal.x , orignal.y - pTransform.sizeDelta.y - 20 , orignal.z );
        _tween = pTransform.DOLocalMove(orignal , 0.35f);
        _tween.SetEase(Ease.OutQuart);
    }

    /// <summary>
    /// Static, so it is shared by every instance; nothing here sets it back to false, so later
    /// scene loads skip the fade and the slide.
    /// </summary>
    private static bool shown = false;
    private DG.Tweening.Tweener _tween;
    void OnDestroy()
    {
        TInstanceWithEventDispatcher<MailService>.GetInstance.RemoveEventListener("ON_MAIL_INFO_CHANGE", OnMailInfoChange);
        // The gift service is checked first, so it is not looked up when no instance of it exists.
        if (TInstanceWithEventDispatcher<AllianceGiftService>.HasInstance) {
            TInstanceWithEventDispatcher<AllianceGiftService>.GetInstance.RemoveEventListener("ON_OPEN_GIFT_SUCCESS", OnGiftChange);
            TInstanceWithEventDispatcher<AllianceGiftService>.GetInstance.RemoveEventListener("ON_RECEIVE_ALLIANCE_GIFT", OnGiftChange);
        }
    }
}
