/*
 * World-map tile for one kingdom. It shows the kingdom's name and K number, the boss user's
 * country title icon, its status, its age in months, a population band and a survive effect. It
 * loads the kingdom's sprite only while its collider is inside the main camera's view. The data
 * setter and appointment notices flag _invalidate, and Update redraws. OnEnable subscribes to the
 * knighted and event services and starts the visibility polling coroutine, and OnDisable undoes
 * both. A click centres the camera on the tile, opens EnterKingdomView and briefly flashes the
 * sprite.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class WorldKingdom : ISOObject
{
    private data.BigMapInfo _data;
    private Color _orgColor;
    private Canvas _canvas;
    private Text _statusTxt;
    private GameObject _effect;
    /// <summary>
    /// Last fightingK seen, so a war event refreshes the status only when the fighting kingdom
    /// actually changes.
    /// </summary>
    private int _oldFightK;
    private Coroutine _cor;
    /// <summary>
    /// Recomputed from the main camera on every isInCam read.
    /// </summary>
    private Plane[] planes;
    private BoxCollider2D _collider;
    private SpriteRenderer _render;
    protected bool _invalidate;

    public data.BigMapInfo data
    {
        get
        {
            return _data;
        }
        set
        {
            if (value != _data)
            {
                _data = value;
                _invalidate = true;
            }
        }
    }

    void Awake()
    {
        // Hides the container's own renderer, because the kingdom image is drawn by the child
        // sprite.
        this.transform.Find("container").GetComponent<SpriteRenderer>().enabled = false;
        _effect = this.transform.Find("container/sprite/effect").gameObject;
        _effect.SetActive(false);
        _collider = this.transform.Find("container/collider").GetComponent<BoxCollider2D>();
        _render = this.transform.Find("container/sprite").GetComponent<SpriteRenderer>();
        _canvas =  this.transform.Find("Canvas").GetComponent<Canvas>();
        _statusTxt = _canvas.transform.Find("detailInfo/statusTxt").GetComponent<Text>();
        _orgColor = _statusTxt.color;
    }

    private void onWarChange(TEvent e)
    {
        if(BattleService.Instance.fightingK != _oldFightK)
        {
            _oldFightK = BattleService.Instance.fightingK;
            refreshStatus();
        }
    }

    private void onTitleChange(TEvent e)
    {
        // Only appointment notices of type 3 whose own equals this kingdom schedule a redraw,
        // which refreshes the title icon.
        var action = e.data as data.CmdRspNoticeAppointed;
        if (action == null || this.data == null) { return; }
        //任命通知
        if (action.type == 3)
        {
            if (action.own == this.data.open_k)
            {
                _invalidate = true;
            }
        }
    }

	// Use this for initialization
	void OnEnable()
	{
        // Without a LoginService instance, no listeners or coroutine are started.
        if(!LoginService.hasInstance)
        {
            return;
        }
        _oldFightK = BattleService.Instance.fightingK;
        KnightedService.GetInstance.AddEventListener("ON_KNIGHTED_CHANGE", onTitleChange);
        EventService.GetInstance.AddEventListener("ON_EVENT_CHANGE", onWarChange);
        // Stops any previous loop, so re-enabling never runs two polling coroutines.
        if (_cor != null)
        {
            StopCoroutine(_cor);
        }
        _cor = StartCoroutine(checkNeedVisible());
	}

    void OnDisable()
    {
        if (KnightedService.HasInstance)
        {
            KnightedService.GetInstance.RemoveEventListener("ON_KNIGHTED_CHANGE", onTitleChange);
        }
        if (EventService.HasInstance)
        {
            EventService.GetInstance.RemoveEventListener("ON_EVENT_CHANGE", onWarChange);
        }
		if (_cor != null) 
		{
			StopCoroutine(_cor);
		}
        // Hidden when disabled, and refreshView sets the effect again.
        _effect.SetActive(false);
    }

    private IEnumerator checkNeedVisible()
    {
        while (true)
        {
            bool inCam = isInCam;
            // Loads the sprite when the tile comes into view and drops it when it leaves. Nothing
            // changes between those transitions.
            if (inCam && _render.sprite == null)
            {
                refreshMiracleSprite();
            }
            else if(!inCam && _render.sprite != null)
            {
                _render.sprite = null;
            }
            // Polls about 16 times per second.
            yield return new WaitForSeconds(0.06f);
        }
    }

    private bool isInCam
    {
        get
        {
            var currentCamera = Camera.main;
            planes = GeometryUtility.CalculateFrustumPlanes(currentCamera);
            // Tests the collider's bounds rather than the sprite's, so the check still works while
            // the sprite is null.
            var iV = GeometryUtility.TestPlanesAABB(planes, _collider.bounds);
            return iV;
        }
    }
	
	// Update is called once per frame
	void Update () 
    {
        if(_invalidate)
        {
            refreshView();
        }
    }

    private void refreshView()
    {
        // Cleared before the login check, so a redraw skipped for missing login info waits for the
        // next invalidation.
        _invalidate = false;
        if (LoginService.Instance.loginInfo == null)
        {
            return;
        }
        _canvas.transform.Find("detailInfo/Panel/nameTxt").GetComponent<Text>().text = KingdomProxy.instance.getKingdomNameByID(this.data.open_k) + "  K:" + this.data.open_k;
        var bossUserInfo = BattleService.Instance.worldMapInfo.boss_user_data;
        if (bossUserInfo != null)
        {
            // Uses the first country title whose own matches this kingdom.
            var titleInfo = bossUserInfo.country_title_list.Find(p => { return p.own == this.data.open_k; });
            if (titleInfo != null)
            {
                _canvas.transform.Find("detailInfo/Panel/titleIcon").gameObject.SetActive(true);
                _canvas.transform.Find("detailInfo/Panel/titleIcon").GetComponent<Image>().sprite = TResources.loadSprite(KnightedConfProxy.GetInstance.GetKnightedVOByID(titleInfo.title_id).strIcon, "png");
            }
            else
            {
                _canvas.transform.Find("detailInfo/Panel/titleIcon").gameObject.SetActive(false);
            }
        }
        else
        {
            _canvas.transform.Find("detailInfo/Panel/titleIcon").gameObject.SetActive(false);
        }
        refreshStatus();
        _canvas.transform.Find("detailInfo/timeTxt").GetComponent<Text>().text = getMonthByTime(this.data.open_time);
        _canvas.transform.Find("detailInfo/humanTxt").GetComponent<Text>().text = getHumByNum(this.data.member_num); ;
        // The effect shows only for kingdoms that BattleService reports as survive kingdoms.
        _effect.SetActive(BattleService.Instance.getIsSurviveKingdom(this.data.open_k));
        if (isInCam)
        {
            refreshMiracleSprite();
        }
    }

    private int _lastK = -1;
    private void refreshMiracleSprite()
    {
        var render = _render;
        if (this.data == null) { return; }
        // Reloads only when the kingdom changed or the visibility loop cleared the sprite.
        if (_lastK != this.data.open_k || render.sprite == null)
        {
            render.sprite = TResources.loadSprite("world/miracle/" + this.data.open_k, "png");
        }
        _lastK = this.data.open_k;
        var h = render.bounds.max.y - render.bounds.min.y;
        render.transform.localPosition = new Vector3(0, 2f, 0);
        // Higher kingdom numbers draw behind lower ones, for example k 5 gets -5 and sorts under k
        // 3 at -3.
        render.sortingOrder = -this.data.open_k;
    }

    private void refreshStatus()
    {
        // Reset first, because the protected branch keeps the original colour.
        _statusTxt.color = _orgColor;
        // Priority is the player's own kingdom (green), then the kingdom at war, then a survive
        // kingdom (both red), and otherwise protected.
        if (LoginService.Instance.userPosition.k == this.data.open_k)
        {
            _statusTxt.text = LM.getText("com@selfStatus");
            _statusTxt.color = Color.green;
        }
        else if (BattleService.Instance.fightingK == this.data.open_k)
        {
            _statusTxt.text = LM.getText("com@warStatus");
            _statusTxt.color = Color.red;
        }
        else if (BattleService.Instance.getIsSurviveKingdom(this.data.open_k))
        {
            _statusTxt.text = LM.getText("com@surviveK");
            _statusTxt.color = Color.red;
        }
        else
        {
            _statusTxt.text = LM.getText("com@protecteStatus");
        }
    }

    public override void onTouchClick(TileVOWithK vo)
    {
        DebugUtil.Log("Click kingdom");
        // The grid is 16 tiles wide, so x 3 and y 2 give kingdom 2 * 16 + 3 = 35.
        int kingdomId = vo.y * 16 + vo.x;
        var pos = new data.Position();
        pos.k = kingdomId;
        pos.x = 256;
        pos.y = 256;
        var v3 = this.gameObject.transform.position;
        // Keeps the camera's z, so the 0.5-second tween moves it only in x and y.
        v3.z = Camera.main.camera.transform.position.z;
        Camera.main.transform.DOMove(v3, 0.5f);
        EnterKingdomView.create().pos = pos;
        var ef = _render.gameObject.AddComponent<FlashEffect>();
        ef.destColor = Color.yellow;
        ef.spdRatio = 4;
        // The flash component is removed after one second.
        Destroy(ef, 1f);
    }

    private string getMonthByTime(uint startTime)
    {
        
        var diff = LoginService.Instance.serverTime-(int)startTime;
        // A month is counted as 30 days (2,592,000 seconds) and truncated, so 45 days counts as
        // month 1. newIcon shows while month is at most 2, which is under 90 days. Month 0 shows
        // the "within 1 month" text.
        var sec = 60 * 60 * 24 * 30;
        var month = (int)(diff * 1f / sec);
        _canvas.transform.Find("newIcon").gameObject.SetActive(month <= 2);
        if (month < 1)
        {
            return LM.getText("com@inMonth", 1);
        }
        else
        {
            return LM.getText("com@preMonth", month);
        }
    }

    /// <summary>
    /// The localized text is split on '|' and needs six parts, one per 5000-player band. For
    /// example 12000 falls in the third band and returns arr[2].
    /// </summary>
    private string getHumByNum(int num)
    {
        var text = LM.getText("com@humnum");
        var arr = text.Split('|');
        if (num < 5000)
        {
            return arr[0];
        }
        else if (num < 10000)
        {
            return arr[1];
        }
        else if (num < 15000)
        {
            return arr[2];
        }
        else if (num < 20000)
        {
            return arr[3];
        }
        else if (num < 25000)
        {
            return arr[4];
        }
        else
        {
            return arr[5];
        }
    }
}
