/*
 * Shows a map's central miracle node. The sprite is loaded per kingdom from "battle/miracle/<k>"
 * and tinted by whether that kingdom is the user's. A label with the owning alliance's name and
 * emblem is filled in when the alliance info arrives. Setting data also redraws at once, and that
 * redraw clears the dirty flag. refreshKing requests the alliance info and listens for
 * ON_GET_ALLIANCE_SIMPLE_INFO. onGetUnionInfo unsubscribes once a reply for the current alliance
 * arrives, and OnDestroy removes the listener otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BattleObjectMiracle : ISOObject
{
	private data.MapCenterNode _data;
	private bool _invalidate;
	private SpriteRenderer _sprite;
	public Color selfColor;
	public Color friendColor;
	public Color enemeyColor;
	public Color kingColor;
	/// <summary>
	/// -1 forces a sprite load on the first redraw that has data.
	/// </summary>
	private int _lastK = -1;
	
	public BattleObjectMiracle ()
	{
	}

	public data.MapCenterNode data {
		set {
			if (value != _data) {
				_data = value;
				_invalidate = true;
				refreshView ();
			}
		}
		get {
			return _data;
		}
	}

	void Start ()
	{
		transform.Find ("container").GetComponent<SpriteRenderer> ().enabled = false;
	}


	private SpriteRenderer sprite {
		get {
			if (_sprite == null) {
				_sprite = transform.Find ("container/sprite").GetComponent<SpriteRenderer> ();
			}
			return _sprite;
		}
	}

	void OnEnable ()
	{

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

	private GameObject view {
		get {
			return transform.Find ("Canvas").GetComponent<GlobalCanvasDelegate> ().view;
		}
	}

	private void refreshView ()
	{
		_invalidate = false;
		if (this.data == null) {
			return;
		}
		// Reloads only when the kingdom changed or no sprite is loaded yet.
		if (_lastK != _data.position.k || sprite.sprite == null) {
			Sprite miracleSprite = TResources.loadSprite ("battle/miracle/" + _data.position.k, "png");
			if (miracleSprite != null) {
				sprite.sprite = miracleSprite;				
			} else {
				sprite.sprite = null;
			}
			_lastK = _data.position.k;
			float org = sprite.bounds.max.y - sprite.bounds.min.y;
			// The sprite and its collider get the same offset, so clicks line up with the image.
			sprite.transform.localPosition = new Vector3 (0, 1, 0);
			transform.Find ("container/collider").transform.localPosition = sprite.transform.localPosition;
			// A fixed depth of 999, which setDepth turns into sortingOrder 1018.
			setDepth (999);
		}
		
		refreshIsSelfKingdom ();
		refreshKing ();
	}

	

	private void refreshKing ()
	{		
		// A non-zero union_id shows the label once the alliance info arrives. 0 hides the label,
		// icon and background.
		if (this.data.union_id != 0) {
			AllianceCreateAndJoinService.instance.reqAllianceSimpleInfo(new System.Collections.Generic.List<int>(){this.data.union_id});
			AllianceCreateAndJoinService.instance.addEventListener("ON_GET_ALLIANCE_SIMPLE_INFO", onGetUnionInfo);
		} else {
			Text kingTxt = view.transform.Find ("nameTxt").GetComponent<Text> ();
			Image icon = view.transform.Find ("icon").GetComponent<Image> ();
			Image bg = view.transform.Find ("BG").GetComponent<Image> ();
			kingTxt.enabled = false;
			icon.enabled = false;
			bg.enabled = false;
		}

	}

	void onGetUnionInfo (TEvent e)
	{
		System.Collections.Generic.List<data.UnionSimpleInfo> unionList = e.data as System.Collections.Generic.List<data.UnionSimpleInfo>;
		// Ignores empty replies and replies for another alliance. Only the first entry is checked.
		if (unionList.Count > 0 && this.data != null && unionList [0].union_id == this.data.union_id && this.data.union_id != 0) {
			AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_ALLIANCE_SIMPLE_INFO", onGetUnionInfo);
			Text kingTxt = view.transform.Find ("nameTxt").GetComponent<Text> ();
			Image icon = view.transform.Find ("icon").GetComponent<Image> ();
			Image bg = view.transform.Find ("BG").GetComponent<Image> ();
			kingTxt.text = unionList [0].union_nick;
			kingTxt.color = getColor ();
			icon.sprite = TResources.loadSprite ("icon/alliance/slogan/" + unionList [0].union_pic, "png");
			kingTxt.enabled = true;
			icon.enabled = true;
			bg.enabled = true;
		}
	}
	
	public void refreshIsSelfKingdom ()
	{
		if (this.data == null) {
			return;
		}
		bool isSelfKingdom = LoginService.Instance.userPosition.k == this.data.position.k;
		sprite.color = isSelfKingdom ? Color.white : Color.gray;
	}
	
	public override void setDepth (int depth)
	{
		// Adds 19 to the given depth. For example, depth 5 gives sortingOrder 24.
		sprite.sortingOrder = depth + 19;
		_sprite.sortingOrder = depth + 19;
	}
	
	public override void onTouchClick (TileVOWithK vo)
	{
		if (this.data == null) {
			return;
		}
		// Clicks do nothing while no sprite is loaded.
		if (sprite.sprite == null) {
			return;
		}
		BattleMiracleView.create().data = this.data;
	}

	private Color getColor ()
	{
		if (this.data == null) {
			return Color.white;
		}
		// Color depends on the owner's user_id: self, alliance member, or enemy.
		if (this.data.user_id == LoginService.Instance.userID) {
			return selfColor;
		} else if (AllianceCreateAndJoinService.instance.getIsAllianceMember (this.data.user_id)) {
			return friendColor;
		} else {
			return enemeyColor;
		}
	}

	void OnDestroy()
	{
		if (AllianceCreateAndJoinService.hasIntance ()) {
			AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_ALLIANCE_SIMPLE_INFO", onGetUnionInfo);
		}
	}
	
}
