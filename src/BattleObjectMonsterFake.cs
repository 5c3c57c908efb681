/*
 * Uses the same monster lookup and idle animation setup as the visible map monster. After every
 * redraw, the sprite is tinted fully transparent and the labels and life bar are hidden. The
 * redraw runs once per data change or enable, through the dirty flag checked in Update. There is
 * no countdown, coroutine or click handling.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Battle object monster fake.
/// 这个monster显示为透明的，完全用来插旗子
/// 实际测试了，显示太多旗子的话，会引起客户端的crash，所以必须控制数量）
/// </summary>
public class BattleObjectMonsterFake : ISOObject
{
	private data.MapMonsterNode _data;
	private Text _nameTxt;
	private Text _timeTxt;
	private MonsterLifeBar _lifeBar;
	private bool _invalidate;
	private SpriteRenderer _sprite;
	private int _lastMonsterID;
	private bool _visible = true;

	public BattleObjectMonsterFake ()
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

	/// <summary>
	/// Leaves the sprite alone. Its transparency comes from the zero-alpha color set in
	/// refreshView.
	/// </summary>
	private bool visible {
		set {
			_visible = value;
			_nameTxt.enabled = value;
			_timeTxt.enabled = value;
			_lifeBar.gameObject.SetActive (value);
		}
	}

	void OnEnable ()
	{
		_invalidate = true;
		visible = false;
	}

	void OnDisable ()
	{
		// Reset so the next enable re-initialises the animation.
		_lastMonsterID = 0;
		_invalidate = false;
	}

	void Update ()
	{
		if (_invalidate) {
			refreshView ();
		}
	}
	
	private void refreshView ()
	{
		_invalidate = false;
		
		if (data == null) {
			return;
		}
		
		MonsterVO mvo = MonsterProxy.instance.getMonsterVOByID (data.res_id);
		// Assumes MonsterProxy knows data.res_id, because mvo is used without a null check.
		_nameTxt.text = mvo.name;
		if (_lastMonsterID != mvo.resID) {
			_lastMonsterID = mvo.resID;
			RuntimeAni ra = sprite.GetComponent<RuntimeAni>();
			ra.init(mvo.idelSprite, mvo.aniVO.numW_idel, mvo.aniVO.numH_idel, mvo.aniVO.totalNum_idel, mvo.aniVO.duration_idel/1000f);
		}		
		
		// Alpha 0 keeps the animation running but invisible.
		sprite.color = new Color(0, 0, 0, 0);
		visible = false;
	}

}
