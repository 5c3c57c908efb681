/*
 * Shows a map background tile. The tile's sprite is picked from bgSprites by the data's bgID, and
 * it is tinted gray unless the tile's kingdom is the user's. Setting data only marks the view
 * dirty. The redraw runs in OnEnable, which Start also calls, so a new value shows on the next
 * enable. Clicking opens BattleBgView with the same data.
 */
using UnityEngine; 
using System.Collections.Generic;

public class BattleObjectBg : ISOObject
{
	protected SpriteRenderer _sprite;
	public List<Sprite> bgSprites = new List<Sprite> ();
	/// <summary>
	/// Set by the data setter and cleared by refreshView.
	/// </summary>
	protected bool _invalidate;
	private ISOBgVO _data;
	public BattleObjectBg ()
	{
	}

	public SpriteRenderer spriteRender
	{
		get{ return _sprite;}
	}

	void Awake ()
	{
		_sprite = transform.Find ("bg").GetComponent<SpriteRenderer> ();
	}

	public ISOBgVO data {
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

	void Start ()
	{
		OnEnable ();
	}

	void OnEnable ()
	{
		if (_invalidate) {
			refreshView ();
		}	
	}
	
	public virtual void refreshView ()
	{

		_invalidate = false;
		// Needs data to be set; refreshIsSelfKingdom is the only step here that checks for null.
		int bgid = this.data.bgID;
	
		int len = bgSprites.Count;
		// An out-of-range bgID falls back to sprite 0. For example, bgID 5 with 3 sprites shows
		// bgSprites[0].
		if (bgid >= len) {
			bgid = 0;
		}
		Sprite spr = bgSprites [bgid];
		_sprite.sprite = spr;
		refreshIsSelfKingdom ();
	
	}

	public void refreshIsSelfKingdom ()
	{
		if (this.data == null) {
			return;
		}
		bool isSelf = LoginService.Instance.userPosition.k == this.data.k;
		_sprite.color = isSelf ? Color.white : Color.gray;
	}

	public override void setDepth (int depth) {
		_sprite.sortingOrder = depth;
	}

	public override void onTouchClick (TileVOWithK vo)
	{
		BattleBgView.create ().data = this.data;
	}

}
