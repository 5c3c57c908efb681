/*
 * A background variant that draws on its own SpriteRenderer. bgID is 1-based: bgID 1 shows
 * bgSprites[0], and no kingdom tint is applied.
 */
using UnityEngine;

public class BattleObjectMountain : BattleObjectBg {

	public BattleObjectMountain () : base() {
	}

	void Awake ()
	{
		_sprite = GetComponent<SpriteRenderer> ();
	}
	
	public override void refreshView ()
	{
		
		_invalidate = false;
		Sprite spr = bgSprites [this.data.bgID-1];
		_sprite.sprite = spr;
		
	}

}
