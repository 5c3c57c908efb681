/*
 * Plays a short scripted fight between the hero and a city monster from one attack response. The
 * monster's attack animation and sound start at once, and damage numbers float up for the hero's
 * lost troops and the monster's lost HP. After three seconds the monster switches to its death
 * animation if its remaining HP is zero or less. The caller gets the object from create and must
 * set data and depth before Start, since every step reads the response. The object destroys itself
 * five seconds after Start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CityMonsterFight : MonoBehaviour
{
	public int depth;
	public data.CmdRspMonsterInsideAttack data;
	public AudioClip atkSound;
	public AudioClip dieSound;
	public GameObject bloodWordPrefab;

	public static CityMonsterFight instance;


	private float beginTime;
	/// <summary>
	/// Fight phase read by checkPlayDieAni: it is 1 while the attack plays and becomes 2 once three
	/// seconds have passed.
	/// </summary>
	private int _state = 1;//1攻击进行中 2荒兽死亡ani 3荒兽不死，攻击结束

	private int monsterLoseLife;



	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Start has not run yet when this returns, so the caller can still assign data and depth.
	/// </summary>
	public static CityMonsterFight create()
	{
		GameObject prefab = Resources.Load<GameObject> ("city/CityMonsterFight");
		GameObject obj = GameObject.Instantiate (prefab) as GameObject;
		CityMonsterFight view = obj.GetComponent<CityMonsterFight> ();
		return view;
	}

	void Start()
	{
		GetComponent<SpriteRenderer> ().enabled = false;
		refreshView ();
		// Fixed lifetime that outlasts the last damage number, which appears at 3.5 seconds.
		Invoke ("removeSelf", 5f);

		StartCoroutine(showHeroLife());
		StartCoroutine(showMonsterLife());
	}

	protected virtual void refreshView()
	{
		beginTime = Time.time;

		MonsterVO mVO = MonsterProxy.instance.getMonsterVOByID (data.inside_monster_info.monster_id);

		RuntimeAni ani = transform.Find ("monster/ani").GetComponent<RuntimeAni> ();
		ani.init (mVO.atkSprite, mVO.aniVO.numW_atk, mVO.aniVO.numH_atk, mVO.aniVO.totalNum_atk, mVO.aniVO.duration_atk/1000f);

		DebugUtil.Log ("play monster atk ani");

		//SoundManager 停掉旧的声音
		AudioSource source = SoundManager.instance.playingSoundList.Find (p => p.clip == atkSound);
		if (source != null) {
			source.volume = 0;
		}

		SoundManager.playSound (atkSound, 0f);


		SpriteRenderer[] renderers = GetComponentsInChildren<SpriteRenderer> ();
		foreach(SpriteRenderer tmpRenderer in renderers)
		{
			// Adds the layer offset to each child sprite. For example, depth 2 turns an order of 3
			// into 13, so fights with a larger depth draw above those with a smaller one.
			tmpRenderer.sortingOrder = depth * 5 + tmpRenderer.sortingOrder;
		}
	}

	public virtual void removeSelf()
	{
		GameObject.Destroy (gameObject);
	}

	
	// Update is called once per frame
	void Update () 
	{
		checkPlayDieAni ();
	}

	protected virtual void checkPlayDieAni()
	{
		float passTime = Time.time - beginTime;

		// Only the first frame past three seconds does any work, because _state leaves 1 there and
		// is never set back. A surviving monster simply keeps its attack animation.
		if (_state == 1) 
		{
			if(passTime >= 3f)
			{
				//怪物的死亡ani order 3
				_state = 2;
				if(data.inside_monster_info.left_hp <= 0)
				{
					MonsterVO mVO = MonsterProxy.instance.getMonsterVOByID (data.inside_monster_info.monster_id);
					RuntimeAni ani = transform.Find ("monster/ani").GetComponent<RuntimeAni> ();
					ani.loop = false;
					ani.init (mVO.dieSprite, mVO.aniVO.numW_die, mVO.aniVO.numH_die, mVO.aniVO.totalNum_die, mVO.aniVO.duration_die/1000f);

					DebugUtil.Log ("play monster die ani");

					//hero ani
					Animator heroAni = transform.Find ("hero/ani").GetComponent<Animator> ();
					heroAni.SetTrigger ("atk_end");


					AudioSource source = SoundManager.instance.playingSoundList.Find (p => p.clip == atkSound);
					if (source != null) {
						source.volume = 0;
					}
					
					SoundManager.playSound (dieSound, 0f);
				}


			}
		}
	}


	void OnDestroy()
	{
		if (SoundManager.instance == null) {
			return;
		}
		AudioSource source = SoundManager.instance.playingSoundList.Find (p => p.clip == atkSound);
		if (source != null) {
			source.volume = 0;
		}

		instance = null;
	}


	IEnumerator showHeroLife()
	{
		List<data.ArmyResult> army_result = new List<data.ArmyResult>();
		data.army_result.ForEach(p =>{
			if(p.armylose > 0)
				army_result.Add(p);
		});


		// Spreads the numbers over 3.5 seconds if the monster survives and 2.5 if it dies. For
		// example, two losing unit types with a surviving monster show numbers at 1.75 and 3.5
		// seconds.
		float time = data.inside_monster_info.left_hp > 0 ? 3.5f : 2.5f;

		float interval = time / army_result.Count;

		for(int i=0; i<army_result.Count; i++ )
		{
			yield return new WaitForSeconds(interval);

			int lose = army_result[i].armylose;
			string icon = BattleUnitProxy.instance.getUnitVOByID(army_result[i].type).smallIcon;

			GameObject obj = GameObject.Instantiate(bloodWordPrefab) as GameObject;
			obj.transform.SetParent(transform.Find("Canvas/Panel"), false);
			obj.transform.localPosition = transform.Find("Canvas/Panel/playerLifePos").localPosition;
			obj.GetComponent<BloodWords>().text = "-" + lose;
			obj.GetComponent<BloodWords>().unitIcon.sprite = TResources.loadSprite(icon, "png");
		}

	}


	IEnumerator showMonsterLife()
	{
		float time = data.inside_monster_info.left_hp > 0 ? 3.2f : 2.2f;
		int loseLife = data.inside_monster_info.loss_hp;

		// Both branches give one number, so the whole loss shows at once. The Min keeps num no
		// larger than the lost HP.
		int num = data.inside_monster_info.left_hp > 0 ? 1 : 1;

		num = Mathf.Min(num, loseLife);

		float interval = time / num;



		for(int i=0; i < num;i++)
		{
			yield return new WaitForSeconds(interval);


			// Splits the loss evenly across the numbers, with at least 1 each. For example, a loss
			// of 250 with num 1 shows "-250" after 3.2 seconds if the monster survives.
			ulong lose = (ulong)(loseLife/num);
			if(lose <= 0)
				lose = 1;

			GameObject obj = GameObject.Instantiate(bloodWordPrefab) as GameObject;
			obj.transform.SetParent(transform.Find("Canvas/Panel"), false);
			obj.transform.localPosition = transform.Find("Canvas/Panel/monsterLifePos").localPosition;
			obj.GetComponent<BloodWords>().text = "-" + GetFormated(lose);
			obj.GetComponent<BloodWords>().unitIcon.gameObject.SetActive(false);
		}
	}

	public static string GetFormated(ulong uValue)
	{
		return uValue.ToString();
	}

	
}
