using UnityEngine;
using data;

/// <summary>
/// Beside RefreshISOObjectManager on each kingdom of the battle map: shows the kingdom's miracle
/// (the MapCenterNode at the map centre position) as a pooled BattleObjectMiracle and keeps it
/// in step with the kingdom shown (ISOObject.tileIndex) and with ON_MAP_INFO_CHANGE.
/// </summary>
public class RefreshMiracleManager : MonoBehaviour
{
	TileManager _tileManager;
	ISOObject _isoObject;
	GameObject _miracle;
	int _miracleTileIndex = -1;
	int _lastK = -1;
	bool _invalidate;

	void Start()
	{
		_tileManager = GetComponent<TileManager>();
		_isoObject = GetComponent<ISOObject>();
	}

	void OnEnable()
	{
		BattleService.Instance.addEventListener(BattleService.ON_MAP_INFO_CHANGE, onMapInfoChange);
		_invalidate = true;
	}

	void OnDisable()
	{
		if (BattleService.hasInstance())
		{
			BattleService.Instance.removeEventListener(BattleService.ON_MAP_INFO_CHANGE, onMapInfoChange);
		}
	}

	void Update()
	{
		if (_isoObject.tileIndex != _lastK)
		{
			_lastK = _isoObject.tileIndex;
			_invalidate = true;
		}
		if (_invalidate)
		{
			refresh();
		}
	}

	/// <summary>
	/// The miracle object when it stands on tileIndex of this kingdom, else null.
	/// </summary>
	public GameObject getMiracleInTile(int tileIndex)
	{
		if (tileIndex == _miracleTileIndex)
		{
			return _miracle;
		}
		return null;
	}

	void onMapInfoChange(TEvent e)
	{
		_invalidate = true;
	}

	void refresh()
	{
		_invalidate = false;
		MapCenterNode node = null;
		TileVO tile = null;
		if (_lastK >= 0)
		{
			Position center = BattleService.Instance.getMapCenterPos();
			BattleMapInfoVO vo = BattleService.Instance.getBattleMapInfo(_lastK, center.x, center.y);
			if (vo != null)
			{
				node = vo.miracleNode;
			}
			tile = _tileManager.getTileByXY(center.x, center.y);
		}
		if (node == null || tile == null)
		{
			removeMiracle();
			return;
		}

		if (_miracle == null)
		{
			_miracle = ObjectPool.instance.getObject("BattleObjectMiracle");
			_miracle.SetActive(true);
			_miracle.transform.parent = transform;
		}
		_miracle.transform.localPosition = tile.wroldPos;
		_miracle.GetComponent<ISOObject>().tileIndex = tile.index;
		_miracle.GetComponent<BattleObjectMiracle>().data = node;
		_miracleTileIndex = tile.index;
	}

	void removeMiracle()
	{
		if (_miracle != null)
		{
			ObjectPool.instance.recycleObject(_miracle, true);
		}
		_miracle = null;
		_miracleTileIndex = -1;
	}
}
