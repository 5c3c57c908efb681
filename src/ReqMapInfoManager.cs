using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// On the battle map ("GlobalWorld"): keeps the server told which map zones are in view. Every
/// 0.5 s it collects the zones of the visible tiles of the kingdoms shown (children
/// "Kingdom0".."Kingdom3") and, when that set changed or foreceReq is set, sends the whole set
/// with BattleService.reqMapInfo; the reply arrives as ON_MAP_INFO_CHANGE.
/// </summary>
public class ReqMapInfoManager : MonoBehaviour
{
	/// <summary>
	/// A zone is a square of ZONE_SIZE by ZONE_SIZE tiles; a 512-tile kingdom holds 16 by 16 zones,
	/// numbered row by row like the kingdoms of the world grid: zoneID = (y / 32) * 16 + x / 32.
	/// </summary>
	private const int ZONE_SIZE = 32;
	private const int ZONES_PER_ROW = 512 / ZONE_SIZE;

	/// <summary>
	/// Set to send the visible zones again at the next check even if they did not change.
	/// </summary>
	public bool foreceReq;

	private string _lastKey;

	void Start()
	{
		StartCoroutine(check());
	}

	IEnumerator check()
	{
		while (true)
		{
			yield return new WaitForSeconds(0.5f);

			List<ZoneVO> zones = getVisibleZones();
			string key = string.Empty;
			for (int i = 0; i < zones.Count; i++)
			{
				key += zones[i].k + ":" + zones[i].zoneID + ",";
			}
			if (foreceReq || key != _lastKey)
			{
				foreceReq = false;
				_lastKey = key;
				BattleService.Instance.reqMapInfo(zones);
			}
		}
	}

	List<ZoneVO> getVisibleZones()
	{
		List<ZoneVO> zones = new List<ZoneVO>();
		for (int i = 0; i < 4; i++)
		{
			Transform kingdom = transform.Find("Kingdom" + i);
			if (kingdom == null || !kingdom.gameObject.activeSelf)
			{
				continue;
			}
			int k = kingdom.GetComponent<ISOObject>().tileIndex;
			if (k < 0)
			{
				continue;
			}
			List<int> ids = new List<int>();
			List<TileVO> tiles = kingdom.GetComponent<TileManager>().tileListInISORect;
			for (int j = 0; j < tiles.Count; j++)
			{
				int zoneID = (tiles[j].indexY / ZONE_SIZE) * ZONES_PER_ROW + tiles[j].indexX / ZONE_SIZE;
				if (ids.IndexOf(zoneID) == -1)
				{
					ids.Add(zoneID);
				}
			}
			ids.Sort();
			for (int j = 0; j < ids.Count; j++)
			{
				zones.Add(new ZoneVO() { zoneID = ids[j], k = k });
			}
		}
		return zones;
	}
}
