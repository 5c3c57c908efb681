/*
 * Sends a tile click on this object's grid to the object RefreshKingdomManager holds in that tile,
 * logging a warning when the tile is empty.
 */
using UnityEngine;

public class HandleWorldClick : MonoBehaviour
{
    public void OnTouchClick(TileVOWithK vo)
    {
      
        int pos = (GetComponent<TileManager>()).getTileByXY(vo.x, vo.y).index;
        // 判断点中的是否是背景
        GameObject objInTile = GetComponent<RefreshKingdomManager>().getISOObjectInTile(pos);
      
        if (objInTile != null)
        {
            objInTile.GetComponent<ISOObject>().onTouchClick(vo);
        }
        else
        {
            DebugUtil.LogWarning("null objInTile");
        }
    }

}
