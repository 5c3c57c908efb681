using UnityEngine;

/// <summary>
/// Holds the size of one map tile in the current scene, the value passed to
/// BattleMapUtil.getGlobalISOPos. It matches the kingdom TileManager's tileSize (1 on the battle
/// map).
/// </summary>
public class SetTileSize : MonoBehaviour
{
	public static SetTileSize instance;

	public float tileSize = 1f;

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}
}
