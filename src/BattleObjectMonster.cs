/*
 * Displays a monster on the map with an animated idle sprite, a name, a countdown to disappearance
 * and a life bar. The countdown and life bar take turns every 2.5 seconds. Assigning data marks
 * the view dirty. Update then redraws, which restarts both coroutines, re-initialises the
 * animation only when the monster resource changes, and sets the life bar. On other frames, Update
 * hides the monster while any attack animation starts from its position and shows it again once
 * none does. Clicking opens HeroTroopView unless canClick is false.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

public class BattleObjectMonster : ISOObject
{
	private data.MapMonsterNode _data;
	private Text _nameTxt;
	private Text _timeTxt;
	private MonsterLifeBar _lifeBar;
	private bool _invalidate;
	private SpriteRenderer _sprite;
	/// <summary>
	/// Resource id whose animation was last set up. It is reset to 0 on disable, so the next redraw
	/// re-initialises the animation.
	/// </summary>
	private int _lastMonsterID;
	private Coroutine _cor1;
	private Coroutine _cor2;
	private bool _visible = true;
	public bool canClick = true;

	public BattleObjectMonster ()
	{
	}

	public data.MapMonsterNode data {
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

	private GameObject view {
		get {
			return transform.Find ("Canvas").GetComponent<GlobalCanvasDelegate> ().view;
		}
	}

	void Awake ()
	{
		_nameTxt = view.transform.Find ("nameTxt").GetComponent<Text> ();
		_timeTxt = view.transform.Find ("timeTxt").GetComponent<Text> ();
		_lifeBar = transform.Find ("lifeBar").GetComponent<MonsterLifeBar> ();
		// The root renderer is hidden, and the visible art comes from the "sprite" child.
		GetComponent<SpriteRenderer> ().enabled = false;
	}

	void Start ()
	{
		refreshView ();
	}

	private SpriteRenderer  sprite {
		get {
			if (_sprite == null) {
				_sprite = transform.Find ("sprite").GetComponent<SpriteRenderer> ();
			}
			return _sprite;
		}	
	}

	private bool visible {
		set {
			_visible = value;
			sprite.enabled = value;
			_nameTxt.enabled = value;
			_timeTxt.enabled = value;
			_lifeBar.gameObject.SetActive (value);
		}
	}

	void OnEnable ()
	{
		_invalidate = true;
		// Starts hidden. checkForAtkAni, called at the end of refreshView, shows the monster when
		// no attack starts from it.
		visible = false;
	}

	void OnDisable ()
	{
		canClick = true;
		_lastMonsterID = 0;
		_invalidate = false;
	}

	void Update ()
	{
		if (_invalidate) {
			refreshView ();
		} else {
			checkForAtkAni ();
		}
	}
	
	private void refreshView ()
	{
		_invalidate = false;
		
		if (data == null) {
			return;
		}
		// Both coroutines are stopped before restarting, so only one of each runs.
		if (_cor1 != null) {
			StopCoroutine (_cor1);
		}
		
		if (_cor2 != null) {
			StopCoroutine (_cor2);
		}
		_cor1 = StartCoroutine (switchShow ());
		_cor2 = StartCoroutine (tick ());
		MonsterVO mvo = MonsterProxy.instance.getMonsterVOByID (data.res_id);
		_nameTxt.text = mvo.name;
		if (_lastMonsterID != mvo.resID) {
			_lastMonsterID = mvo.resID;
			RuntimeAni ra = sprite.GetComponent<RuntimeAni>();
			// duration_idel is in milliseconds. For example, 800 becomes 0.8 seconds.
			ra.init(mvo.idelSprite, mvo.aniVO.numW_idel, mvo.aniVO.numH_idel, mvo.aniVO.totalNum_idel, mvo.aniVO.duration_idel/1000f);
		}		
		updateLife ();
		checkForAtkAni ();
	}

	private IEnumerator switchShow ()
	{
		CanvasGroup timeCanvas = _timeTxt.GetComponent<CanvasGroup> ();
		MonsterLifeBar lifeBar = _lifeBar;
		while (true) {
			// The life bar shows for 2.5 seconds, then the countdown shows for 2.5 seconds, in a
			// loop.
			timeCanvas.alpha = 0;
			lifeBar.visible = true;
			yield return new WaitForSeconds (2.5f);
			lifeBar.visible  = false;
			timeCanvas.alpha = 1;
			yield return new WaitForSeconds (2.5f);
		}
	}
	
	private IEnumerator fadeOut (CanvasGroup c)
	{
		int totalFrame = 30;
		// Alpha drops linearly over 30 frames. For example, frame 15 gives 0.5 and frame 30 gives
		// 0.
		for (int i = 1; i <= totalFrame; ++i) {
			c.alpha = 1 - i * 1.0f / totalFrame;
			yield return null;
		}
	}
	
	private IEnumerator fadeIn (CanvasGroup c)
	{
		int totalFrame = 60;
		for (int i = 1; i <= totalFrame; ++i) {
			// Lerps from the current alpha toward 1, with the step reaching 1 on frame 60.
			c.alpha = Mathf.Lerp (c.alpha, 1, i * 1.0f / totalFrame);
			yield return null;
		}
	}

	private IEnumerator tick ()
	{
		while (true) {
			if (LoginService.hasInstance && LoginService.Instance.loginInfo != null) {
				// Seconds left until dispear_time, clamped at 0. The label only updates when login
				// info exists.
				int time = (int)data.dispear_time - LoginService.Instance.serverTime;
				if (time <= 0) {
					time = 0;
				}
				_timeTxt.text = DateUtil.getTimeStr (time);
			}
			yield return new WaitForSeconds (1);
		}
	}
	
	private void updateLife ()
	{
		MonsterVO mvo = MonsterProxy.instance.getMonsterVOByID (data.res_id);
		if (mvo != null) {
			_lifeBar.setLife (data.lefthp, mvo.hp);
		} else {
			// An unknown monster shows a full bar.
			_lifeBar.setLife (1, 1);
		}
	}

	public override void setDepth (int depth)
	{
		this.sprite.sortingOrder = depth;
		this._sprite.sortingOrder = depth;
	}

	public override void onTouchClick (TileVOWithK vo)
	{
		if (!canClick) {
			return;
		}
		if (data == null) {
			return;
		}
		HeroTroopView.create().data = data;
	}

	private void checkForAtkAni ()
	{
		if (data == null) {
			return;
		}
		// 这里为了节省资源，不判断攻击动画的目标城池，只要出兵方位是这个驻军点，就让他消失
		List<AtkAniData> list = BattleService.Instance.atkList;
		int len = list.Count;

		bool hasChanged = false;
		for (int i = 0; i < len; ++i) {
			AtkAniData aa = list [i];
			if (PositionUtil.isPositionTheSame (aa.startPos, data.position)) {
				hasChanged = true;
				break;
			}
		}
		// Visibility is only set when it differs from the current state.
		if (hasChanged) {
			if (_visible) {
				visible = false;
			}
		} else if (!_visible) {
			visible = true;
		}
	}



}
