/*
 * Renders a player city on the map. It shows a building sprite chosen by level, a level badge, a
 * name colored by the owner's relation to the user, and status icons for hurt, peace, anti-spy,
 * shield, iron and slave, refreshed by a coroutine every second. Setting data marks the view dirty
 * and Update redraws. Start must run before refreshView because it caches the status and name
 * transforms. OnEnable subscribes to alliance and king events that recolor the name. OnDisable
 * unsubscribes, stops the coroutine, cancels a pending reveal and hides every icon.
 */
using UnityEngine; 
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class BattleObjectCity : ISOObject
{
	private Text _nameTxt;
	private BuildingLV _lvTxt;
	private SpriteRenderer _sprite;
	private Transform _statusTrans;
	public List<Sprite> sprites = new List<Sprite> ();
	private bool _invalidate;
	private data.MapCityNode _data;
	public Color selfColor;
	public Color friendColor;
	public Color enemeyColor;
	public Color kingColor;
	private bool _visible = true;
	/// <summary>
	/// -1 means no hurt state has been applied yet, so the first setCityHurtStatus call always
	/// updates the icons. OnDisable resets it.
	/// </summary>
	private int _cityHurtStatus = -1;
	/// <summary>
	/// Last applied state of each icon. The refresh methods compare against it, so SetActive only
	/// runs when a state changes.
	/// </summary>
	private bool _peaceStatus;
	private bool _antiSpyStatus;
	private bool _shieldStatus;
	private bool _ironStatus;
	private bool _slaveStatus;
	private Coroutine _cor;
	
	public BattleObjectCity ()
	{
	}

	private SpriteRenderer  sprite {
		get {
			if (_sprite == null) {
				_sprite = transform.Find ("sprite").GetComponent<SpriteRenderer> ();
			}
			return _sprite;
		}	
	}

	private GameObject view {
		get {
			// Looked up again on every access through the GlobalCanvasDelegate on the "Canvas"
			// child.
			return transform.Find ("Canvas").GetComponent<GlobalCanvasDelegate> ().view;
		}
	}

	void Awake ()
	{
		_lvTxt = transform.Find ("BuildingLV").GetComponent<BuildingLV> ();
	}

	void Start ()
	{
		_statusTrans = transform.Find ("status").transform;
		_nameTxt = view.transform.Find ("nameTxt").GetComponent<Text> ();
		// Everything stays hidden until refreshView finds data.
		sprite.enabled = false;
		_nameTxt.enabled = false;
		_lvTxt.gameObject.SetActive (false);
		refreshView ();
	}

	void Update ()
	{
		if (_invalidate) {
			refreshView ();
		}

	}

	void OnEnable ()
	{
		AllianceCreateAndJoinService.instance.addEventListener ("ON_CREATE_ALLIANCE", onAllianceChange);
		AllianceCreateAndJoinService.instance.addEventListener ("ON_LEAVE_ALLIANCE", onAllianceChange);
		BattleService.Instance.addEventListener ("ON_GET_KINGS", onKnightChange);
		_invalidate = true;
		// Undoes any hiding left by setVisibleAfter. The setter uses _lvTxt, which Awake has
		// already set because Awake runs before OnEnable.
		visible = true;
	}

	void OnDisable ()
	{
		_invalidate = false;
		if (_cor != null) {
			StopCoroutine (_cor);
		}
		_cor = null;
		CancelInvoke ("becomeVisible");
		// _statusTrans is still null if Start never ran, so there are no icons to hide.
		if (_statusTrans != null) {
			_statusTrans.Find ("peace").gameObject.SetActive (false);
			_statusTrans.Find ("hurt1").gameObject.SetActive (false);
			_statusTrans.Find ("hurt2").gameObject.SetActive (false);
			_statusTrans.Find ("hurt3").gameObject.SetActive (false);
			_statusTrans.Find ("antiSpy").gameObject.SetActive (false);
			_statusTrans.Find ("shield").gameObject.SetActive (false);
			_statusTrans.Find ("iron").gameObject.SetActive (false);
			_statusTrans.Find ("slave").gameObject.SetActive (false);
			_cityHurtStatus = -1;
		}
		if (AllianceCreateAndJoinService.hasIntance ()) {
			AllianceCreateAndJoinService.instance.removeEventListener ("ON_CREATE_ALLIANCE", onAllianceChange);
			AllianceCreateAndJoinService.instance.removeEventListener ("ON_LEAVE_ALLIANCE", onAllianceChange);
		}
		if (BattleService.hasInstance ()) {
			BattleService.Instance.removeEventListener ("ON_GET_KINGS", onKnightChange);
		}
		
	}

	private void onAllianceChange (TEvent e)
	{
		refreshName ();
	}

	private void onKnightChange (TEvent e)
	{
		refreshName ();
	}


	public data.MapCityNode data {
		set {
			if (value != _data) {
				_data = value;
				_invalidate = true;
			}
		}
		get {
			return _data;
		}
	}

	public void refreshView ()
	{
		// Cleared first so the next Update does not redraw again.
		_invalidate = false;
		if (this.data == null) {
			sprite.enabled = false;
			_nameTxt.enabled = false;
			_lvTxt.gameObject.SetActive (false);
			return;
		} else {

			sprite.enabled = true;
			_nameTxt.enabled = true;
			refreshName ();
			_lvTxt.gameObject.SetActive (true);
	
			_lvTxt.setLevel (data.level);
	
			// getSpriteByLevel's result is clamped to the sprite list. For example, level 12 gives
			// index 1, and level 20 with only two sprites gives 2, clamped to 1.
			int spriteIndex = Mathf.Clamp (getSpriteByLevel (data.level), 0, sprites.Count - 1);
			if (BattleService.Instance.fightingK == data.base_k && this.data.base_k != LoginService.Instance.userPosition.k) {
				sprite.sprite = sprites [spriteIndex];
			} else {
				sprite.sprite = sprites [spriteIndex];
			}
			refreshIsSelfKingdom ();
			// Stops the previous status coroutine so only one runs per city.
			if (_cor != null) {
				StopCoroutine (_cor);
			}
			_cor = StartCoroutine (refreshStatus ());
		}
	}

	private void refreshName ()
	{
		if (this.data != null && _nameTxt != null) {
			// A union_id of 0 means no alliance. Otherwise the alliance name is shown in
			// parentheses before the city name, as in "(U)City".
			if (this.data.union_id != 0) {
				_nameTxt.text = "(" + this.data.unionname + ")" + this.data.name;
			} else {
				_nameTxt.text = this.data.name;  
			}
			_nameTxt.color = getNameColor ();
		}	
	}
	
	private int getSpriteByLevel (int level)
	{
		// Below 10 gives 0, 10 to 14 gives 1, and 15 and above gives 2.
		if (level < 10) {
			return 0;
		} else if (level < 15) {
			return 1;
		} else {
			return 2;
		}
	}

	public void refreshIsSelfKingdom ()
	{
		if (this.data == null) {
			return;
		}
		bool isSelfKingdom = LoginService.Instance.userPosition.k == this.data.position.k;
		// The city is also white when its id equals the user's id, even in another kingdom.
		bool isSelfCity = LoginService.Instance.userID == this.data.id;
		sprite.color = (isSelfKingdom || isSelfCity) ? Color.white : Color.gray;
	}

	private IEnumerator refreshStatus ()
	{
		// Without attack_status the coroutine ends at once and the icons are left as they are.
		if (this.data == null ||  this.data.attack_status == null) {
			yield break;
		}

		// Each flag is set to true and then false is requested, which forces the change check to
		// pass, so every icon is explicitly hidden at the start.
		_peaceStatus = true;
		refreshPeaceStatus (false);
		
		_antiSpyStatus = true;
		refreshAntiSpyStatus (false);
		
		_ironStatus = true;
		refreshIronStatus (false);
		
		_shieldStatus = true;
		refreshShieldStatus (false);
		
		_slaveStatus = true;
		refreshSlaveStatus (false);
		
		while (true) {
			int nowTime = LoginService.Instance.serverTime;
			// 城市被不同的方法攻击, 这里是联盟城战显示用

			if (data.attack_status.type == 1 || nowTime >= (int)data.attack_status.end_time) {
				setCityHurtStatus (0);
			} else {
				setCityHurtStatus (data.attack_status.type);
			} 

			
			int len = data.status.Count;
			bool hasPeace = false;
			bool hasAntiSpy = false;
			bool hasShield = false;
			bool hasIron = false;
			
			// First pass: records which of status types 5 to 8 still have time left.
			for (int i = 0; i < len; ++i) {
				data.MapCityStatus cityStatus = data.status [i];
				int leftTime = (int)cityStatus.end_time - nowTime;
				
				
				if (leftTime > 0) {
					if (cityStatus.type == 5) {
						hasPeace = true;
					}
					if (cityStatus.type == 6) {
						hasAntiSpy = true;
					}
					if (cityStatus.type == 7) {
						hasShield = true;
					}
					if (cityStatus.type == 8) {
						hasIron = true;
					}
				}
			}
			
			// Second pass applies precedence: peace hides shield, iron and anti-spy, and iron also
			// hides anti-spy. An icon's refresh runs only when its type appears in the list.
			for (int i = 0; i < len; ++i) {
				data.MapCityStatus cityStatus = data.status [i];
				
				if (cityStatus.type == 5) {
					refreshPeaceStatus (hasPeace);
				} else if (cityStatus.type == 6) {
					refreshAntiSpyStatus (hasAntiSpy && !hasPeace && !hasIron);
				} else if (cityStatus.type == 7) {
					refreshShieldStatus (hasShield & !hasPeace);
				} else if (cityStatus.type == 8) {
					refreshIronStatus (hasIron && !hasPeace);
				}
			}

			
			// The slave icon shows while prison_hero has any entries.
			refreshSlaveStatus (data.prison_hero != null && (data.prison_hero.Count) > 0);
			
			yield return new WaitForSeconds (1);
		}
	}
	
	private void setCityHurtStatus (int status)
	{
		if (status == _cityHurtStatus) {
			return;
		}
		_cityHurtStatus = status;
		
		_statusTrans.Find ("hurt1").gameObject.SetActive (false);
		_statusTrans.Find ("hurt2").gameObject.SetActive (false);
		_statusTrans.Find ("hurt3").gameObject.SetActive (false);
		// Status 2, 3 or 4 shows hurt1, hurt2 or hurt3. Status 0 or 1 leaves all three hidden.
		if (status > 1) {
			_statusTrans.Find ("hurt" + (status - 1)).gameObject.SetActive (true);
		}
	}

	private void refreshPeaceStatus (bool on)
	{
		if (on == _peaceStatus) {
			return;
		}
		_peaceStatus = on;

		_statusTrans.Find ("peace").gameObject.SetActive (on);
	}

	private void refreshAntiSpyStatus (bool on)
	{
		if (on == _antiSpyStatus) {
			return;
		}
		_antiSpyStatus = on;
		
		_statusTrans.Find ("antiSpy").gameObject.SetActive (on);
	}

	private void refreshShieldStatus (bool on)
	{
		if (on == _shieldStatus) {
			return;
		}
		_shieldStatus = on;
		
		_statusTrans.Find ("shield").gameObject.SetActive (on);
	}

	private void refreshIronStatus (bool on)
	{
		if (on == _ironStatus) {
			return;
		}
		_ironStatus = on;
		
		_statusTrans.Find ("iron").gameObject.SetActive (on);
	}

	private void refreshSlaveStatus (bool on)
	{
		if (on == _slaveStatus) {
			return;
		}
		_slaveStatus = on;
		
		_statusTrans.Find ("slave").gameObject.SetActive (on);
	}

	

	public override void setDepth (int depth)
	{
		this.sprite.sortingOrder = depth;
	}

	public override void onTouchClick (TileVOWithK vo)
	{
		BattleCityView.create().data = this.data;
	}
	
	public bool visible {
		get {
			return _visible;
		}
		// Toggles the sprite, Canvas and status children and the level badge, including the
		// badge's own SpriteRenderer.
		set {
			_visible = value;
			_lvTxt.gameObject.SetActive (value);
			transform.Find ("sprite").gameObject.SetActive (value);
			transform.Find ("Canvas").gameObject.SetActive (value);
			transform.Find ("status").gameObject.SetActive (value);
			_lvTxt.GetComponent<SpriteRenderer> ().enabled = value;
		}
	}

	public void setVisibleAfter (float time)
	{
		// Hides the city now and shows it again after time seconds. A repeated call cancels the
		// earlier pending reveal.
		visible = false;
		CancelInvoke ("becomeVisible");
		Invoke ("becomeVisible", time);
	}

	void becomeVisible ()
	{
		this.visible = true;
	}

	Color getNameColor ()
	{
		// Precedence: king color first, then self, then alliance member, and enemy otherwise.
		if (this.data == null) {
			return Color.white;
		}
		if (BattleService.Instance.getIsKing (this.data.id)) {
			return kingColor;
		} else if (this.data.id == LoginService.Instance.userID) {
			return selfColor;
		} else if (AllianceCreateAndJoinService.instance.getIsAllianceMember (this.data.id)) {
			return friendColor;
		} else {
			return enemeyColor;
		}
	}
}
