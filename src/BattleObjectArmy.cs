/*
 * Draws one moving army on the battle map. It shows a marker that glides from its source tile to
 * its target tile, a dashed route line, an avatar chosen by army type, a name label and a coloured
 * circle. Assigning data calls refreshView, which turns the from and target tiles into screen
 * positions, places the marker, and builds either one full line or two short faded stubs. Each
 * Update scrolls the dash texture and advances the marker toward the end on server time from
 * LoginService; it also hides the display while BattleService lists an attack animation starting
 * from the same tile. OnEnable and OnDisable add and remove the BattleService listeners and reset
 * the per-use state: data, follow flag, arrival and attack animation.
 */
using UnityEngine;
using DG.Tweening;
using data;
using UnityEngine.UI;

public class BattleObjectArmy : ISOObject, ICanBeFollowed
{
    /// <summary>
    /// Route line colours. getLineColor checks king first, then selfColor for the logged-in user,
    /// then friendColor for alliance members, and uses enemeyColor for everyone else.
    /// </summary>
    public Color selfColor;
    public Color friendColor;
    public Color enemeyColor;
    public Color kingColor;
    /// <summary>
    /// Circle sprites by relation as chosen in getArmyCircle: 0 self, 1 enemy, 2 king, 3 alliance
    /// member, so the array needs at least four entries.
    /// </summary>
    public Sprite[] circleSpriteArr;
    private Text _nameTxt;
    private SpriteRenderer _circleRender;


    public GameObject dashLinePrefab;
    /// <summary>
    /// When set, the next Update calls refreshView and skips movement for that frame.
    /// </summary>
    private bool _invalidate;
    private GameObject _avatar;

    /// <summary>
    /// Each cached material comes from Renderer.material, which gives the renderer its own material
    /// instance. That instance is destroyed here when its line is removed and again in OnDestroy.
    /// </summary>
    private Material _lineRenderMat;
    public Material lineRenderMat
    {
        get
        {
            if (_lineRenderMat == null && _lineRender != null)
            {
                _lineRenderMat = _lineRender.material;
            }
            return _lineRenderMat;
        }
    }
    private Material _lineRenderStartMat;
    public Material lineRenderStartMat
    {
        get
        {
            if (_lineRenderStartMat == null && _lineRenderStart != null)
            {
                _lineRenderStartMat = _lineRenderStart.material;
            }
            return _lineRenderStartMat;
        }
    }
    private Material _lineRenderEndMat;
    public Material lineRenderEndMat
    {
        get
        {
            if (_lineRenderEndMat == null && _lineRenderEnd != null)
            {
                _lineRenderEndMat = _lineRenderEnd.material;
            }
            return _lineRenderEndMat;
        }
    }

    private bool _arrived;
    /// <summary>
    /// Holds the data last used by initPos. New data with the same status keeps the marker's
    /// current interpolated position instead of snapping it back to the schedule.
    /// </summary>
    private ArmyShowInfo _oldData;
    private ArmyShowInfo _data;
    public ArmyShowInfo data
    {
        get{
            return _data;
        }
        set{
            // Reference comparison, so only a different object triggers the immediate refreshView.
            if (_data != value)
            {
                _data = value;
                _invalidate = true;
                this.refreshView();
            }
        }
    }

    private GameObject _dashLine;
    private LineRenderer _lineRender;
    private GameObject _dashLineStart;
    private LineRenderer _lineRenderStart;
    private GameObject _dashLineEnd;
    private LineRenderer _lineRenderEnd;
    /// <summary>
    /// Screen-plane endpoints of the route with z fixed at -0.5, set in refreshView.
    /// </summary>
    private Vector3 _startPos;
    private Vector3 _endPos;
    private GameObject _attackAni;

    /// <summary>
    /// Used with Mathf.Repeat in Update, a rate of 2.0 cycles the texture offset through 0..1 every
    /// 0.5 seconds.
    /// </summary>
    private float scrollSpeed = 2.0f;
    private bool _visible = true;

    void Awake()
    {
        // Needs children named avatar, circle and Canvas, where Canvas carries a
        // GlobalCanvasDelegate whose view holds nameTxt; a missing one throws here.
        this._avatar = transform.Find("avatar").gameObject;
        this._nameTxt = view.transform.Find("nameTxt").GetComponent<Text>();
        this._circleRender = transform.Find("circle").GetComponent<SpriteRenderer>();
        // The object's own SpriteRenderer is switched off; the avatar and circle children draw the
        // army instead.
        GetComponent<SpriteRenderer>().enabled = false;
    }
    private GameObject view
    {
        get
        {
            // Looked up again on every access rather than cached.
            return transform.Find("Canvas").GetComponent<GlobalCanvasDelegate>().view;
        }
    }
    /// <summary>
    /// Shows or hides the avatar, circle, any existing lines and the name together. Becoming
    /// visible re-runs updateAvatar so the right child and facing are active.
    /// </summary>
    private bool visible
    {
        set{
            this._visible = value;
            _avatar.gameObject.SetActive(value);
            _circleRender.enabled = value;
            if(_lineRender!=null)
            {
                _lineRender.enabled = value;
            }
            if(_lineRenderStart!=null)
            {
                _lineRenderStart.enabled = value;
            }
            if(_lineRenderEnd!=null)
            {
                _lineRenderEnd.enabled = value;
            }
            if(_nameTxt!=null)
            {
                _nameTxt.enabled = value;
            }
            if (value)
            {
                this.updateAvatar();
            }
        }
    }
    private void removeAttackAni()
    {
        if(_attackAni!=null)
        {
            GameObject.Destroy(_attackAni);
        }
        _attackAni = null;
    }
    private string _mainTex = "_MainTex";
    /// <summary>
    /// Marker position that Update advances and writes to the transform; initPos resets it.
    /// </summary>
    private Vector3 _nowPos = new Vector3();
    void Update()
    {
        if (_invalidate)
        {
            this.refreshView();
            return;
        }
        // Mathf.Repeat keeps the decreasing offset inside 0..1, so the dash texture scrolls
        // without jumping.
        Vector2 offset = new Vector2(Mathf.Repeat(-Time.time * scrollSpeed, 1.0f), 0);
        if ( lineRenderMat!= null)
        {
            lineRenderMat.SetTextureOffset(_mainTex, offset);
        }
        if (lineRenderStartMat != null)
        {
            lineRenderStartMat.SetTextureOffset(_mainTex, offset);
        }
        if (lineRenderEndMat != null)
        {
            lineRenderEndMat.SetTextureOffset(_mainTex, offset);
        }
        // Movement only runs when total_time is positive; otherwise the marker stays where initPos
        // put it.
        if ( this.data != null && this.data.total_time > 0)
        {
            // Arrival is judged by distance travelled from the start, so overshooting on the last
            // step also counts, and the marker is snapped to _endPos.
            if (Vector3.Distance(_startPos, _nowPos) >= Vector3.Distance(_startPos, _endPos))
            {
                this.transform.position = _endPos;
                this.onArrive();
            }
            else
            {
                // Example: 20 units left with 10 time units left gives a velocity of 2, and a
                // 0.016-second frame moves 0.032.
                var spd = this.getSpd();
                var offset1 = spd * Time.deltaTime;
                this._nowPos += offset1;
                float gap = 0.001f;
                float offsetX = Mathf.Abs(offset1.x);
                float offsetY = Mathf.Abs(offset1.y);
                // When a step is below 0.001 on an axis, that coordinate is eased 1% of the way
                // toward the position implied by elapsed server time. Example: _nowPos.x of 10
                // with a scheduled x of 12 becomes 10.02.
                if (offsetX < gap || offsetY < gap)
                {
                    var nowPos = this.getNowPos();
                    if (offsetX < gap)
                    {
                        this._nowPos.x = this._nowPos.x + (nowPos.x - this._nowPos.x) * 0.01f;
                    }
                    if (offsetY < gap)
                    {
                        this._nowPos.y = this._nowPos.y + (nowPos.y - this._nowPos.y) * 0.01f;
                    }
                }
                this.transform.position = _nowPos;
            }
        }
        // Runs every frame, moving or not, so visibility follows the attack list.
        this.checkForAtkAni();
    }
    /// <summary>
    /// Only records arrival; initPos and OnDisable clear the flag again.
    /// </summary>
    private void onArrive()
    {
        if (!_arrived)
        {
            _arrived = true;
        }
    }
    /// <summary>
    /// Spawns an explosion prefab from Resources only for type 9 and type 10, placed 0.3 and 1.6
    /// above the marker, with type 10 doubled in scale. Other types show nothing, and the spawned
    /// object is not tracked here.
    /// </summary>
    private void showExplodeEffect()
    {
        GameObject aniPrefab = null;
        GameObject explodeAni = null;
        if (this.data.type == 9)
        {
            aniPrefab = Resources.Load<GameObject>("battle/effect/MissileExplodeEffect");
            explodeAni = GameObject.Instantiate(aniPrefab) as GameObject;
            if (explodeAni != null) {
                explodeAni.transform.position = this.transform.position + new Vector3 (0, 0.3f, 0);
            }
        } else if (this.data.type == 10) {
            aniPrefab = Resources.Load<GameObject>("battle/effect/NukeExplodeEffect");
            explodeAni = GameObject.Instantiate(aniPrefab) as GameObject;
            explodeAni.transform.localScale = new Vector3 (2, 2, 2);
            if (explodeAni != null) {
                explodeAni.transform.position = this.transform.position + new Vector3 (0, 1.6f, 0);
            }
        }
    }
    /// <summary>
    /// Remaining time is total_time + begin_time - serverTime, floored at 1 so the division is
    /// never by zero or a negative. Once the deadline has passed, the velocity is the whole
    /// remaining distance per unit of time.
    /// </summary>
    private Vector3 getSpd()
    {
        var serverTime = LoginService.Instance.serverTime;
        float t = (this.data.total_time + this.data.begin_time - serverTime) * 1f;
        if (t < 1f)
        {
            t = 1f;
        }
        return (_endPos - _nowPos) / t;
    }
    /// <summary>
    /// Returns where the schedule puts the marker: elapsed fraction (serverTime - begin_time) /
    /// total_time, clamped to 0..1 and lerped between start and end.
    /// </summary>
    private Vector3 getNowPos()
    {
        var serverTime = LoginService.Instance.serverTime;
        float t = (this.data.total_time + this.data.begin_time - serverTime - 1) * 1f;
        if (t < 1f)
        {
            t = 1f;
        }
        var battleServerTime = LoginService.Instance.serverTime;
        int deltaTime = battleServerTime - this.data.begin_time;
        float rate = deltaTime * 1f / this.data.total_time;
        rate = Mathf.Clamp(rate, 0, 1);
        return  Vector3.Lerp(_startPos,_endPos,rate);
    }
    void OnEnable()
    {
        // Starts hidden. Once data is present, refreshView's checkForAtkAni makes it visible if no
        // attack animation starts from its tile.
        this.visible = false;
        this._invalidate = true;
        // Listeners are only added when BattleService already exists; the same check guards
        // removal in OnDisable.
        if (BattleService.hasInstance())
        {
            BattleService.Instance.addEventListener("ON_GET_UNION_NICK", onGetUnionNick);
            BattleService.Instance.addEventListener("ON_GET_KINGS", this.onKingChange);

        }
    }
    void OnDisable()
    {
        this._invalidate = false;
        // With _data and _oldData cleared, the next assigned data counts as new and initPos runs
        // again.
        this._data = null;
        this._oldData = null;
        var pos = this.gameObject.transform.position;
        pos.y = 1.7014117e+38f;
        this.transform.position = pos;
        this._followedByCam = false;
        this._arrived = false;
        this.removeAttackAni();
        if (BattleService.hasInstance())
        {
            BattleService.Instance.removeEventListener("ON_GET_UNION_NICK", onGetUnionNick);
            BattleService.Instance.removeEventListener("ON_GET_KINGS", this.onKingChange);
        }
    }
    /// <summary>
    /// King status is checked first in both getLineColor and getArmyCircle, so a change in kings
    /// recolours every line and swaps the circle. The stubs keep their fade direction: the start
    /// stub goes from opaque to clear, the end stub from clear to opaque.
    /// </summary>
    void onKingChange( TEvent  e)
    {
        if (_lineRender != null)
        {
            _lineRender.SetColors(this.getLineColor(), this.getLineColor());
        }
        if (_lineRenderStart != null)
        {
            _lineRenderStart.SetColors(this.getLineColor(), this.getLineColorTransparent());
        }
        if (_lineRenderEnd != null)
        {
            _lineRenderEnd.SetColors(this.getLineColorTransparent(), this.getLineColor());
        }
        if(_circleRender!=null)
        {
            _circleRender.sprite = this.getArmyCircle();
        }
    }
    void onGetUnionNick( TEvent  e)
    {
        this.refreshName();
    }

    private void refreshName()
    {
        // Example: union nick N and name M show as (N)M. A union_id of 0, or a nick not yet in
        // unionNickDic, shows the bare name until ON_GET_UNION_NICK calls this again.
        int unionId = this.data.union_id;
        if (unionId != 0 && BattleService.Instance.unionNickDic.ContainsKey(unionId))
        {
            this._nameTxt.text = "(" + BattleService.Instance.unionNickDic[unionId] + ")" + this.data.name;
        }
        else
        {
            this._nameTxt.text = this.data.name;
        }
    }


    /// <summary>
    /// Only plays the explosion effect; it does not hide or disable the object.
    /// </summary>
    public void onRemoved()
    {
        this.showExplodeEffect();
    }


    private bool _followedByCam;
    public void refreshView()
    {
        // Cleared first so a pending redraw is consumed even when data is null.
        this._invalidate = false;
        var data = this.data;
        if (data == null)
            return;

        // Tile coordinates (k, x, y) become tile-centred global iso positions and then screen
        // positions.
        var startPos = ISOUtil.isoToScreen(this.getGlobalISOPos(data.from.k, data.from.x, data.from.y));
        var endPos = ISOUtil.isoToScreen(this.getGlobalISOPos(data.target.k, data.target.x, data.target.y));
        startPos.z = -0.5f;
        endPos.z = -0.5f;
        this._startPos = startPos;
        this._endPos = endPos;
        // Re-positions only on the first data or a status change; otherwise the moving _nowPos is
        // kept.
        if (this._oldData == null || this._oldData.status != this.data.status)
        {
            this.initPos();
        }
        float dis = Vector3.Distance(startPos, endPos);
        this._rotation = Quaternion.LookRotation(this._endPos - this._startPos, Vector3.up);
        // Texture tiling is line length times 5, so dashes keep the same spacing on lines of any
        // length.
        float mutiTimes = 5f;
        // Long routes (over 30 units) that need no complete line get two 5-unit stubs instead, and
        // any full line and its material instance are destroyed first.
        if(!this.needShowCompleteLine && dis > 30) 
        {
            if(this._dashLine!=null)
            {
                GameObject.Destroy(this._dashLine);
                this._dashLine = null;
                this._lineRender = null;
                if (this._lineRenderMat != null)
                {
                    GameObject.Destroy(this._lineRenderMat);
                }
                this._lineRenderMat = null;
            }
            if (this._dashLineStart == null)
            {
                this._dashLineStart = GameObject.Instantiate(this.dashLinePrefab) as GameObject;
                this._lineRenderStart = this._dashLineStart.GetComponent<LineRenderer>();
                this._lineRenderStart.transform.parent = this.transform;
                this._lineRenderStart.SetColors(getLineColor(), getLineColorTransparent());
            }
            // _rotation faces from start to end, so forward times 5 is a 5-unit step along the
            // route.
            Vector3 pos1 = startPos + _rotation * Vector3.forward * 5;
            _lineRenderStart.SetPosition(0, startPos);
            _lineRenderStart.SetPosition(1, pos1);
            
            float dis1 = Vector3.Distance(startPos, pos1);
            lineRenderStartMat.mainTextureScale = new Vector2(dis1 * mutiTimes, 1);

            if (this._dashLineEnd == null)
            {
                this._dashLineEnd = GameObject.Instantiate(this.dashLinePrefab) as GameObject;
                this._lineRenderEnd = this._dashLineEnd.GetComponent<LineRenderer>();
                this._lineRenderEnd.transform.parent = this.transform;
                this._lineRenderEnd.SetColors(getLineColorTransparent(), getLineColor());
            }
            Vector3 pos2 = endPos - _rotation * Vector3.forward * 5;
            _lineRenderEnd.SetPosition(0, pos2);
            _lineRenderEnd.SetPosition(1, endPos);
            float dis2 = Vector3.Distance(endPos, pos2);
            lineRenderEndMat.mainTextureScale = new Vector2(dis2 * mutiTimes, 1);
        }
        else
        {
            // Complete-line mode: both stubs and their material instances are destroyed, and one
            // solid-colour line spans start to end.
            if(this._dashLineStart!=null)
            {
                GameObject.Destroy(this._dashLineStart);
                this._dashLineStart = null;
                this._lineRenderStart = null;
                if (this._lineRenderStartMat != null)
                {
                    GameObject.Destroy(this._lineRenderStartMat);
                }
                this._lineRenderStartMat = null;
            }
            if (this._dashLineEnd != null)
            {
                GameObject.Destroy(this._dashLineEnd);
                this._dashLineEnd = null;
                this._lineRenderEnd = null;
                if (this._lineRenderEndMat != null)
                {
                    GameObject.Destroy(this._lineRenderEndMat);
                }
                this._lineRenderEndMat = null;
            }

            // The line is created and parented once, then reused and only re-positioned on later
            // redraws.
            if (this._dashLine == null)
            {
                this._dashLine = GameObject.Instantiate(this.dashLinePrefab) as GameObject;
                this._lineRender = this._dashLine.GetComponent<LineRenderer>();
                this._lineRender.transform.parent = this.transform;
            }
            _lineRender.SetPosition(0, startPos);
            _lineRender.SetPosition(1, endPos);
            _lineRender.SetColors(getLineColor(), getLineColor());
            lineRenderMat.mainTextureScale = new Vector2(dis * mutiTimes, 1);
        }
        // Name, circle, avatar and visibility are refreshed on every redraw, whichever line mode
        // is used.
        this.refreshName();
        this._circleRender.sprite = this.getArmyCircle();
        updateAvatar();
        this.checkForAtkAni();
    }

    /// <summary>
    /// With no data the line is white. Otherwise the checks run in order king, self, alliance
    /// member, enemy, so a logged-in user who is king gets kingColor.
    /// </summary>
    private Color getLineColor()
    {
        if (this.data == null)
            return Color.white;
        if(BattleService.Instance.getIsKing(this.data.id))
        {
            return kingColor;
        }
        else if (this.data.id == LoginService.Instance.userID)
        {
            return selfColor;
        }
        else if(AllianceCreateAndJoinService.instance.getIsAllianceMember(this.data.id))
        {
            return friendColor;
        }
        else
        {
            return enemeyColor;
        }
    }
    private Sprite getArmyCircle()
    {
        if (this.data == null)
            return null;
        if (BattleService.Instance.getIsKing(this.data.id))
        {
            return this.circleSpriteArr[2];
        }
        else if (this.data.id == LoginService.Instance.userID)
        {
            return this.circleSpriteArr[0];
        }
        else if (AllianceCreateAndJoinService.instance.getIsAllianceMember(this.data.id))
        {
            return this.circleSpriteArr[3];
        }
        else
        {
            return this.circleSpriteArr[1];
        }
    }
    /// <summary>
    /// Same RGB with alpha 0, used for the faded end of each stub.
    /// </summary>
    private Color getLineColorTransparent()
    {
        var color = this.getLineColor();
        return new Color(color.r, color.g, color.b, 0);
    }
    /// <summary>
    /// Activates only the child whose name matches avatarName and deactivates the rest. An animated
    /// avatar gets a dir of 1..8, and dirs 4 to 6 are mirrored with a negative x scale. An avatar
    /// without an Animator is instead rotated about z by the screen angle.
    /// </summary>
    private void updateAvatar()
    {
        var childCount = _avatar.transform.childCount;
        var name = this.avatarName;
        for (int i = 0; i < childCount; i++)
        {
            var child = _avatar.transform.GetChild(i).gameObject;
            if (child.name == name)
            {
                child.SetActive(true);
                var animator = child.GetComponent<Animator>();
                if (animator != null)
                {
                    int dir = this.getAvatarDir();
                    animator.SetInteger("dir",dir);
                    if (dir == 4||dir == 5 ||dir == 6 )
                    {
                        child.transform.localScale = new Vector3(-1, 1, 1);
                    }else{
                        child.transform.localScale = Vector3.one;
                    }
                }
                else
                {
                    child.transform.localRotation = Quaternion.Euler(0,0,this.getAngle());
                }
            }
            else
            {
                child.SetActive(false);
            }
        }
    }
    private Quaternion _rotation;
    /// <summary>
    /// Splits the circle into eight 45-degree sectors, so sector i spans -22.5+45i to 22.5+45i and
    /// maps to i+1. Examples: 10 degrees gives 1, 90 gives 3, 180 gives 5 (mirrored). Angles from
    /// 337.5 up to 360 fall in no sector and reach the final return 1.
    /// </summary>
    private int getAvatarDir()
    {
        float angle = this.getAngle();
        // getAngle yields -180..180, so only the adding branch can run; -90 becomes 270 and maps
        // to dir 7.
        if(angle<0)
        {
            angle += 360;
        }
        else if (angle > 360)
        {
            angle -= 360;
        }
        
        float offset = 360f/16;
        for (int i = 0; i < 8; i++)
        {
            
            float begin = -offset + i * 2 * offset;
            float end = begin + 2 * offset;
            if (angle>=begin  && angle <=end)
            {
               return i+1;
            }
        }
        return 1;
    }
    private float getAngle()
    {
        // Both ends are projected through Camera.main so the angle matches the screen: 0 degrees
        // points right and positive angles turn toward screen up.
        var endPos = Camera.main.WorldToScreenPoint(_endPos);
        var startPos = Camera.main.WorldToScreenPoint(_startPos);
        float angle = Mathf.Atan2(endPos.y - startPos.y, endPos.x - startPos.x);
        angle = angle * Mathf.Rad2Deg;
        return angle;
    }
    private string avatarName
    {
        // Types 12 and 13 share hero_march, and any unlisted type falls back to army_march.
        get
        {
            if(this.data.type == 7)
            {
                return "mass_march";
            }
            else if (this.data.type == 10)//nuke
            {
                return "nuke";
            }
            else if (this.data.type == 9)//missile
            {
                return "missile";
            }
            else if(this.data.type == 12 || this.data.type == 13)
            {
                return "hero_march";
            }
            else if(this.data.type == 3)//驻扎
            {
                return "connect";
            }
            else if (this.data.type == 8)//transport
            {
                return "transport";
            }
            else if (this.data.type == 1)//侦查
            {
                return "spy";
            }
            else if (this.data.type == 11)//hero_release
            {
                return "hero_release";
            }

            return "army_march";
        }
    }
    public bool followedByCam
    {
        get
        {
            return _followedByCam;
        }
        set
        {
            // Changing the follow state forces a redraw, so the line switches between stubs and
            // the complete line.
            this._followedByCam = value;
            this._invalidate = true;
        }
    }
    private bool needShowCompleteLine
    {
        // Own armies, alliance members and the camera-followed army show the full route; other
        // long routes are drawn as stubs.
        get
        {
            if (this.followedByCam)
                return true;
            if (LoginService.Instance.userID == this.data.id)
                return true;
            return AllianceCreateAndJoinService.instance.getIsAllianceMember(this.data.id);
        }
    }
    /// <summary>
    /// Example: begin_time 100, total_time 50 and serverTime 125 give a rate of 0.5, the midpoint;
    /// before begin_time the clamp keeps the marker at the start.
    /// </summary>
    private void initPos()
    {
        var serverTime = LoginService.Instance.serverTime;
        int deltaTime = serverTime - this.data.begin_time;
        float rate = deltaTime * 1f / this.data.total_time;
        rate = Mathf.Clamp(rate, 0, 1);
        this._nowPos = Vector3.Lerp(_startPos,_endPos, rate);
        this.transform.position = _nowPos;
        this._rotation = Quaternion.LookRotation(this._endPos - this._startPos, Vector3.up);
        this._oldData = this.data;
        this._arrived = false;
    }

    private Vector3 getGlobalISOPos(int k,int x,int y)
    {
        // Adds half a tile on x and z to move from the tile corner to its centre; a tileSize of 4
        // adds 2 to each.
        var size = SetTileSize.instance.tileSize;
        var pos = BattleMapUtil.getGlobalISOPos(k, x, y, size);
        pos.x += size / 2f;
        pos.z += size / 2f;
        return pos;
    }

    private void OnDestroy()
    {
        // Frees the per-renderer material instances created through the material getters.
        if (this._lineRenderMat != null)
            GameObject.Destroy(this._lineRenderMat);
        if (this._lineRenderStartMat != null)
            GameObject.Destroy(this._lineRenderStartMat);
        if (this._lineRenderEndMat!= null)
            GameObject.Destroy(this._lineRenderEndMat);
        _lineRenderMat = null;
        _lineRenderStartMat = null;
        _lineRenderEndMat = null;
    }
    /// <summary>
    /// Both click paths open the army info view for data.index; the parameterless one also turns
    /// off the view's open sound.
    /// </summary>
    public override void onTouchClick(TileVOWithK vo)
    {
        BattleArmyInfoView view = BattleArmyInfoView.create();
        view.armyIndex = this.data.index;
    }
    public void onTouchClick()
    {
        BattleArmyInfoView view = BattleArmyInfoView.create();
        view.armyIndex = this.data.index;
        view.GetComponent<BaseCanvas>().enableOpenSound = false;
    }
    private void checkForAtkAni()
    {
        if (this.data == null)
            return;
        // Hides the army while any atkList entry starts at this army's from position, and shows it
        // again when none does. The _visible checks mean the setter only runs on a change, not
        // every frame.
        var typeList = BattleService.Instance.atkList;
        int count = typeList.Count;
        bool isPlayingAtk = false;
        for (int i = 0; i < count; i++)
        {
            AtkAniData vo = typeList[i];
            if(PositionUtil.isPositionTheSame( vo.startPos ,this.data.from))
            {
                isPlayingAtk = true;
                break;
            }
        }
        if(isPlayingAtk)
        {
            if(this._visible)
            {
                this.visible = false;
            }
        }
        else
        {
            if (!this._visible)
            {
                this.visible = true;
            }
        }
    }
}
