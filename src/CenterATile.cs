using UnityEngine;
using data;

/// <summary>
/// On the battle map ("GlobalWorld"): moves the map camera so that a kingdom tile sits in the
/// middle of the view.
/// </summary>
public class CenterATile : MonoBehaviour
{
	/// <summary>
	/// Tiles along one side of a kingdom, as in BattleMapUtil.
	/// </summary>
	const int KINGDOM_SIZE = 512;

	TileManager _tileManager;

	public bool center(Position pos)
	{
		if (pos == null)
		{
			return false;
		}
		return center(pos.k, pos.x, pos.y);
	}

	public bool center(TileVOWithK vo)
	{
		if (vo == null)
		{
			return false;
		}
		return center(vo.k, vo.x, vo.y);
	}

	/// <summary>
	/// False, with the camera left where it is, when k is not a tile of the world grid or x, y lie
	/// outside the kingdom.
	/// </summary>
	bool center(int k, int x, int y)
	{
		if (_tileManager == null)
		{
			_tileManager = GetComponent<TileManager>();
		}
		if (_tileManager.getTileByIndex(k) == null)
		{
			return false;
		}
		if (x < 0 || y < 0 || x >= KINGDOM_SIZE || y >= KINGDOM_SIZE)
		{
			return false;
		}

		// Aims at the middle of the tile, half a tile past its corner.
		float size = SetTileSize.instance.tileSize;
		Vector3 isoPos = BattleMapUtil.getGlobalISOPos(k, x, y, size);
		isoPos.x += size / 2f;
		isoPos.z += size / 2f;
		Vector3 target = transform.TransformPoint(ISOUtil.isoToScreen(isoPos));

		// RestrainBoundary keeps the camera inside the map on its next Update.
		Camera cam = _tileManager.isoCamera;
		target.z = cam.transform.position.z;
		cam.transform.position = target;
		return true;
	}
}
