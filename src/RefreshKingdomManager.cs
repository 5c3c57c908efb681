using System.Collections.Generic;
using UnityEngine;
using data;

/// <summary>
/// World-map counterpart of RefreshISOObjectManager, on "World": asks for the world map
/// (BattleService.reqWorldMapInfo) and puts one pooled WorldKingdom on the tile of every open
/// kingdom (tile index = kingdom id), updated on ON_WORLD_MAP_CHANGE. Each WorldKingdom loads its
/// own sprite only while in view.
/// </summary>
public class RefreshKingdomManager : MonoBehaviour
{
	TileManager _tileManager;
	Dictionary<int, GameObject> _dic = new Dictionary<int, GameObject>();

	void Start()
	{
		_tileManager = GetComponent<TileManager>();
		BattleService.Instance.addEventListener(BattleService.ON_WORLD_MAP_CHANGE, onWorldMapChange);
		refreshKingdoms();
		BattleService.Instance.reqWorldMapInfo();
	}

	public GameObject getISOObjectInTile(int tileIndex)
	{
		GameObject go;
		_dic.TryGetValue(tileIndex, out go);
		return go;
	}

	void onWorldMapChange(TEvent e)
	{
		refreshKingdoms();
	}

	void refreshKingdoms()
	{
		List<BigMapInfo> list = BattleService.Instance.worldMapInfo.openmap;

		// Kingdoms that are no longer open go back to the pool.
		List<int> closed = new List<int>();
		foreach (int k in _dic.Keys)
		{
			if (list.Find(p => p.open_k == k) == null)
			{
				closed.Add(k);
			}
		}
		for (int i = 0; i < closed.Count; i++)
		{
			ObjectPool.instance.recycleObject(_dic[closed[i]], true);
			_dic.Remove(closed[i]);
		}

		for (int i = 0; i < list.Count; i++)
		{
			TileVO tile = _tileManager.getTileByIndex(list[i].open_k);
			if (tile == null)
			{
				continue;
			}
			GameObject obj;
			if (!_dic.TryGetValue(tile.index, out obj))
			{
				obj = ObjectPool.instance.getObject("WorldKingdom");
				obj.SetActive(true);
				obj.transform.parent = transform;
				obj.transform.localPosition = tile.wroldPos;
				obj.GetComponent<ISOObject>().tileIndex = tile.index;
				_dic[tile.index] = obj;
			}
			obj.GetComponent<WorldKingdom>().data = list[i];
		}
	}

	void OnDestroy()
	{
		if (BattleService.hasInstance())
		{
			BattleService.Instance.removeEventListener(BattleService.ON_WORLD_MAP_CHANGE, onWorldMapChange);
		}
	}
}
