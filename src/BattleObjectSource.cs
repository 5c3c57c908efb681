/*
 * Map renderers for a resource node. BattleObjectSource looks up the node's config type through
 * BattleSourceConfProxy to pick a sprite. It marks the node as owned by the player, by an ally or
 * by an enemy, greys it outside the player's kingdom and shows its level. It hides itself while a
 * monster has just spawned there or an attack starts from its tile, and a click opens
 * BattleSourceView. Setting data only flags _invalidate, and the next Update redraws.
 * BattleObjectSourceFake draws the same sprite and level fully transparent, with no occupation
 * marker and no click action.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BattleObjectSource : ISOObject
{
    private SpriteRenderer _sprite;
    private SpriteRenderer _statusSprite;
    /// <summary>
    /// The three occupation markers that refreshView chooses between when the node's status is 1.
    /// </summary>
    public Sprite enemeyOccupySprite;
    public Sprite allianecOccupySprite;
    public Sprite selfOccupySprite;
    /// <summary>
    /// Matched by name against the config resID. The first entry is the fallback, so the list needs
    /// at least one sprite before refreshView runs.
    /// </summary>
    public System.Collections.Generic.List<Sprite> sprites = new System.Collections.Generic.List<Sprite>();
    private BuildingLV _lvTxt;
    private data.MapSouceNode _data;
    /// <summary>
    /// Set by the data setter and by OnEnable, and cleared by refreshView, so a redraw happens at
    /// most once per change.
    /// </summary>
    private bool _invalidate;

    void Awake()
    {
        _sprite = this.transform.Find("sprite").GetComponent<SpriteRenderer>();
        _statusSprite = this.transform.Find("status").GetComponent<SpriteRenderer>();
        var temCanvas =  this.transform.Find("Canvas").GetComponent<GlobalCanvasDelegate>().view;
        _lvTxt = this.transform.Find("BuildingLV").GetComponent<BuildingLV>();
    }

    // Use this for initialization
    void Start()
    {
        refreshView();
    }

    /// <summary>
    /// Holds the last value written through visible, so checkForAtkAni writes only when the state
    /// actually flips.
    /// </summary>
    private bool _visible = true;
    /// <summary>
    /// Write-only switch that shows or hides the level label, the main sprite and the status sprite
    /// together.
    /// </summary>
    private bool visible
    {
        set
        {
            _visible = value;
            _lvTxt.gameObject.SetActive(value);
            _sprite.enabled = value;
            _statusSprite.enabled = value;
        }
    }

    public data.MapSouceNode data
    {
        get
        {
            return _data;
        }
        set
        {
            // Compared by reference, so changing fields on the same node object does not schedule
            // a redraw.
            if (value != _data)
            {
                _data = value;
                _invalidate = true;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (_invalidate)
        {
            refreshView();
        }
        // Runs every frame, not only on redraw, because server time and the attack list change
        // without the data changing.
        checkForAtkAni();
    }

    void OnEnable()
    {
        _invalidate = true;
        // Starts hidden. The forced redraw on the next Update calls checkForAtkAni, which decides
        // whether to show the node again.
        visible = false;
    }

    void OnDisable()
    {
        CancelInvoke("showAfterMonsterAni");
        _invalidate = false;
    }

    private void refreshView()
    {
        // Cleared before the null check, so a node without data does not retry every frame.
        _invalidate = false;
        if (this.data == null)
        {
            return;
        }
        int resType = this.data.type;
        // Unknown types get the proxy's default VO (resID 2), so resVO is never null here.
        var resVO = BattleSourceConfProxy.instance.getBattleSourceVOByID(resType);
        var sp = getSpriteByResID(resVO.resID);
        if (sp != null)
        {
            _sprite.sprite = sp;
        }

        // data.id is compared with user IDs. The player's own ID gets the self marker, an alliance
        // member gets the ally marker and anyone else the enemy marker. Any status other than 1
        // clears the marker.
        if (this.data.status == 1)
        {
            if (this.data.id == LoginService.Instance.userID)
            {
                _statusSprite.sprite = selfOccupySprite;
            }
            else if (AllianceCreateAndJoinService.instance.getIsAllianceMember(data.id))
            {
                _statusSprite.sprite = allianecOccupySprite;
            }
            else
            {
                _statusSprite.sprite = enemeyOccupySprite;
            }
        }
        else
        {
            _statusSprite.sprite = null;
        }

        _lvTxt.setLevel(this.data.level);
        refreshIsSelfKingdom();
        checkForAtkAni();
    }

    public void refreshIsSelfKingdom()
    {
        if (this.data == null)
        {
            return;
        }
        // Same kingdom number k as the player draws the sprite white, and any other kingdom draws
        // it gray.
        var isSelfKingdom = LoginService.Instance.userPosition.k == this.data.position.k;
        if (isSelfKingdom)
        {
            _sprite.color = Color.white;
        }
        else
        {
            _sprite.color = Color.gray;
        }
    }

    private Sprite getSpriteByResID(int id)
    {
        // Compares sprite names with the decimal resID, for example resID 7 matches a sprite named
        // "7". With no match it returns sprites[0].
        int len = sprites.Count;
        for (int i = 0; i < len; i++)
        {
            if (sprites[i].name == id.ToString())
            {
                return sprites[i];
            }
        }
        return sprites[0];
    }


    public override void setDepth(int depth)
    {
        // Can run before Awake has cached the renderers, so it resolves them itself when needed.
        if (_sprite == null)
        {
            _sprite = this.transform.Find("sprite").GetComponent<SpriteRenderer>();
            _statusSprite = this.transform.Find("status").GetComponent<SpriteRenderer>();
        }
        _statusSprite.sortingOrder = _sprite.sortingOrder = depth;
    }

    public override void onTouchClick(TileVOWithK vo)
    {
        if (this.data == null)
        {
            return;
        }
        // Each click instantiates a new popup and hands it this node.
        GameObject prefab = Resources.Load<GameObject>("ui/battle/BattleSourceView");
        GameObject go = GameObject.Instantiate(prefab) as GameObject;
        go.GetComponent<BattleSourceView>().data = this.data;
    }

    private void checkForAtkAni()
    {
        if (this.data == null)
        {
            return;
        }
        var isMonster = this.data.from_monster_id != 0;
        // Hides a monster node for 5 seconds of server time after it spawns. With born_time 100 it
        // stays hidden at serverTime 104 (100 >= 99) and can show again at 106 (100 >= 101 fails).
        if (isMonster && this.data.born_time >= LoginService.Instance.serverTime - 5)
        {
            //刚刚刷新的怪物要隐藏元素动画
            visible = false;
            return;
        }
        var atkArr = BattleService.Instance.atkList;
        int leng = atkArr.Count;
        bool isShouldHide = false;
        for(int i=0; i<leng;i++)
        {
            var vo = atkArr[i];
            // Any attack whose start position equals this node's position hides the node, and the
            // node shows again once no such attack remains.
            if(PositionUtil.isPositionTheSame(vo.startPos,data.position))
            {
                isShouldHide = true;
                break;
            }
        }
        if(isShouldHide)
        {//可能添加
            if(_visible)
            {
                visible = false;
            }
        }
        else
        {//可能移除
            if(!_visible)
            {
                visible = true;
            }
        }
    }

}

public class BattleObjectSourceFake : ISOObject
{
    private SpriteRenderer _sprite;
    private SpriteRenderer _statusSprite;
    public Sprite enemeyOccupySprite;
    public Sprite allianecOccupySprite;
    public Sprite selfOccupySprite;
    public System.Collections.Generic.List<Sprite> sprites = new System.Collections.Generic.List<Sprite>();
    private BuildingLV _lvTxt;
    private data.MapSouceNode _data;
    private bool _invalidate;

    void Awake()
    {
        _sprite = this.transform.Find("sprite").GetComponent<SpriteRenderer>();
        _statusSprite = this.transform.Find("status").GetComponent<SpriteRenderer>();
        var temCanvas = this.transform.Find("Canvas").GetComponent<GlobalCanvasDelegate>().view;
        _lvTxt = this.transform.Find("BuildingLV").GetComponent<BuildingLV>();
    }

    // Use this for initialization
    void Start()
    {
        refreshView();
    }

    public data.MapSouceNode data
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

    // Update is called once per frame
    void Update()
    {
        if (_invalidate)
        {
            refreshView();
        }
    }

    private void refreshView()
    {
        _invalidate = false;
        if (this.data == null)
        {
            return;
        }
        int resType = this.data.type;
        var resVO = BattleSourceConfProxy.instance.getBattleSourceVOByID(resType);
        var sp = getSpriteByResID(resVO.resID);
        if (sp != null)
        {
            _sprite.sprite = sp;
        }

        // The fake node never shows an occupation marker.
        _statusSprite.sprite = null;

        _lvTxt.setLevel(this.data.level);

        // Alpha 0 makes the sprite fully transparent, while the level label is still set above.
        _sprite.color = new Color(0,0,0,0);
    }

    private Sprite getSpriteByResID(int id)
    {
        int len = sprites.Count;
        for (int i = 0; i < len; i++)
        {
            if (sprites[i].name == id.ToString())
            {
                return sprites[i];
            }
        }
        return sprites[0];
    }


    public override void setDepth(int depth)
    {
        if (_sprite == null)
        {
            _sprite = this.transform.Find("sprite").GetComponent<SpriteRenderer>();
            _statusSprite = this.transform.Find("status").GetComponent<SpriteRenderer>();
        }
        _statusSprite.sortingOrder = _sprite.sortingOrder = depth;
    }

    public override void onTouchClick(TileVOWithK vo)
    {
    }
}
