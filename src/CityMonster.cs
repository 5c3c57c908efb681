using UnityEngine;

/// <summary>
/// A city monster on a building plot (child "monster" of a BuildingArea, which counts the plot as
/// taken while this object exists). It plays the monster's idle animation and is disabled (taps
/// ignored) while the zone of its group is still locked or while a fight against it plays. When an
/// attack on its plot comes back it plays the fight (CityMonsterFight) in its place, and once the
/// monster is killed it removes itself.
/// </summary>
public class CityMonster : MonoBehaviour
{
	/// <summary>
	/// How long CityMonsterFight plays before removing itself.
	/// </summary>
	private const float FIGHT_TIME = 5f;

	private BuildingArea _area;
	private CityMonsterVO _vo;
	private bool _fighting;

	public bool isDisabled
	{
		get
		{
			return _fighting || (_vo != null && !CityMonsterService.instance.getGroupUnlocked(_vo.group));
		}
	}

	void Start()
	{
		_area = transform.parent.GetComponent<BuildingArea>();
		_vo = CityMonsterProxy.instance.getMonsterVOByPos(_area.placeID);
		// A plot without a monster in the config, or whose monster is already killed, keeps none.
		if (_vo == null || CityMonsterService.instance.getIsDone(_area.placeID))
		{
			Destroy(gameObject);
			return;
		}
		MonsterVO mvo = MonsterProxy.instance.getMonsterVOByID(_vo.monsterID);
		RuntimeAni ani = transform.Find("ani").GetComponent<RuntimeAni>();
		ani.init(mvo.idelSprite, mvo.aniVO.numW_idel, mvo.aniVO.numH_idel, mvo.aniVO.totalNum_idel, mvo.aniVO.duration_idel / 1000f);
		CityMonsterService.instance.addEventListener(CityMonsterService.ON_FIGHT_CITY_MONSTER, onFight);
	}

	private void onFight(TEvent e)
	{
		data.CmdRspMonsterInsideAttack rsp = e.data as data.CmdRspMonsterInsideAttack;
		if (rsp.inside_monster_info.pos != _area.placeID)
		{
			return;
		}
		_fighting = true;
		setVisible(false);

		CityMonsterFight fight = CityMonsterFight.create();
		fight.data = rsp;
		fight.depth = _area.depth;
		fight.transform.SetParent(_area.transform, false);
		fight.transform.localPosition = transform.localPosition;
		Invoke("onFightEnd", FIGHT_TIME);
	}

	private void onFightEnd()
	{
		_fighting = false;
		if (CityMonsterService.instance.getIsDone(_area.placeID))
		{
			Destroy(gameObject);
		}
		else
		{
			setVisible(true);
		}
	}

	private void setVisible(bool value)
	{
		SpriteRenderer[] renders = GetComponentsInChildren<SpriteRenderer>();
		for (int i = 0; i < renders.Length; i++)
		{
			renders[i].enabled = value;
		}
	}

	void OnDestroy()
	{
		if (CityMonsterService.hasInstance())
		{
			CityMonsterService.instance.removeEventListener(CityMonsterService.ON_FIGHT_CITY_MONSTER, onFight);
		}
	}
}
