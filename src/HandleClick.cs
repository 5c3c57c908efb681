/*
 * Routes a tile click to the object in that tile, picking the kingdom child whose ISOObject
 * tileIndex equals vo.k. The object manager is asked first and the background manager only if the
 * tile has no object, so foreground objects take the click.
 */
using UnityEngine;

public class HandleClick : MonoBehaviour
{
    public void OnTouchClick(TileVOWithK vo)
    {
        GameObject transData = null;
        for (int i = 0; i < 4; ++i)
        {
            transData = (transform.Find("Kingdom" + i)).gameObject;
            if (transData.GetComponent<ISOObject>().tileIndex == vo.k)
            {
                break;
            }
        }
        if (transData == null)
        {
            return;
        }

        // getTileByXY turns the clicked x and y into the index that both managers use as a key.
        int pos = (transData.GetComponent<TileManager>()).getTileByXY(vo.x, vo.y).index;
        // 判断点中的是否是背景
        GameObject objInTile = transData.GetComponent<RefreshISOObjectManager>().getISOObjectInTile(pos);
        if (objInTile == null)
        {
            objInTile = transData.GetComponent<RefreshBgManager>().getISOObjectInTile(pos);
        }

        if (objInTile != null)
        {
            objInTile.GetComponent<ISOObject>().onTouchClick(vo);
        }
        else
        {
            // Reached when neither manager holds anything in the clicked tile.
            DebugUtil.LogWarning("null objInTile");
        }
    }

}
