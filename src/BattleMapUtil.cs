using UnityEngine;

public class BattleMapUtil {
	public BattleMapUtil () {
	}
    
    /// <summary>
    /// 获取全局地图位置
    /// </summary>
    /// <param name="k">地图索引</param>
    /// <param name="x">地图局部点x</param>
    /// <param name="y">地图局部点y</param>
    /// <param name="tileSize">地图每个点大小</param>
    /// <returns>全局地图位置</returns>
    public static Vector3 getGlobalISOPos (int k, int x, int y, float tileSize = 1f) {
		// Map index k is laid out 16 blocks per row, each block 512 tiles: k = 17 is row 1, column
		// 1, so the tile origin is (512, 512).
		int xidx = k / 16;
		int yidx = k - xidx * 16;

		int mx = yidx * 512 + x;
		int my = xidx * 512 + y;

		// Map y goes into the z axis; y stays 0.
		return new Vector3 () { x = mx * tileSize, z = my * tileSize };
	}

    /// <summary>
    /// 获得世界坐标
    /// </summary>
    /// <returns>世界坐标</returns>
    /// <param name="k">地图索引</param>
    /// <param name="x">地图局部点x</param>
    /// <param name="y">地图局部点y</param>
    /// <param name="tileSize">地图每个点大小</param>
    public static Vector3 getWorldPos (int k, int x, int y, float tileSize) {
		return ISOUtil.isoToScreen (getGlobalISOPos (k, x, y, tileSize));
	}

    /// <summary>
    /// 获得世界坐标
    /// </summary>
    /// <returns>世界坐标</returns>
    /// <param name="p">位置信息</param>
    /// <param name="tileSize">地图每个点大小</param>
    public static Vector3 getWorldPos (data.Position p, float tileSize = 1f) {
		return ISOUtil.isoToScreen (getGlobalISOPos (p.k, p.x, p.y, tileSize));
	}
    
    /// <summary>
    /// 获取局部坐标
    /// </summary>
    /// <returns>局部坐标位置信息</returns>
    /// <param name="x">世界坐标x</param>
    /// <param name="y">世界坐标y</param>
    /// <param name="tileSize">地图每个点大小</param>
    public static data.Position getLocalPosition (float x, float y, float tileSize = 1f) {
		// Inverse of getGlobalISOPos: the block comes from dividing by 512 tiles, then the tile
		// offset inside that block.
		int xidx = (int)(x / (512f * tileSize));
		int yidx = (int)(y / (512f * tileSize));

		int k = xidx + yidx * 16;
		int _x = (int)((x - xidx * 512 * tileSize) / tileSize);
		int _y = (int)((y - yidx * 512 * tileSize) / tileSize);

		data.Position p = new data.Position ();
		p.x = _x;
		p.y = _y;
		p.k = k;
		return p;
	}

}
