/*
 * Shows a camp node on the map. Its sprite is white when the camp's kingdom matches the user's and
 * gray otherwise. Enabling marks the view dirty, and Update redraws on the next frame. Disabling
 * clears the flag, so a hidden camp never redraws. Clicking a camp that has data opens
 * BattleCampView.
 */
using UnityEngine;

public class BattleObjectCamp : ISOObject
{
	private SpriteRenderer _sprite;
	private data.MapCampNode _data;
	private bool _invalidate;
	private bool _visible;
	public BattleObjectCamp ()
	{
	}

	public data.MapCampNode data {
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

	void Awake ()
	{
	}

	void Start ()
	{
		refreshView ();
	}

	/// <summary>
	/// Looks up the "sprite" child on first use, because Awake caches nothing.
	/// </summary>
	private SpriteRenderer sprite {
		get {
			if (_sprite == null) {
				_sprite = transform.Find ("sprite").GetComponent<SpriteRenderer> ();
			}
			return _sprite;
		}	
	}

	void OnEnable ()
	{
		// Forces a redraw on the next Update, even when data was not reassigned.
		_invalidate = true;
	}

	void OnDisable ()
	{
		_invalidate = false;
	}

	void Update ()
	{
		if (_invalidate) {
			refreshView ();
		}
	}

	void refreshView ()
	{
		_invalidate = false;
		refreshIsSelfKingdom ();
	}
	
	public void refreshIsSelfKingdom ()
	{
		if (this.data == null) {
			return;
		}
		// Compares against the kingdom in the camp's position.
		bool isSelf = LoginService.Instance.userPosition.k == this.data.position.k;
		sprite.color = isSelf ? Color.white : Color.gray;
	}

	public override void setDepth (int depth )
	{
		this.sprite.sortingOrder = depth;
		this._sprite.sortingOrder = depth;
	}

	public override void onTouchClick (TileVOWithK vo)
	{
		if (this.data == null) {
			return;
		}
		data.MapCampNode c = this.data;
		BattleCampView.create().data = c;
	}
	
	private bool visible {
		set {
		}
	}
}
